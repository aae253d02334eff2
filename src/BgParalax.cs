/*
 * Shifts this object horizontally by the camera's horizontal movement since the last frame, scaled
 * by paralaxSpeed, after Update has run.
 */
using UnityEngine;

public class BgParalax : MonoBehaviour {

    public bool paralax;
    public float paralaxSpeed;
    private float lastCameraX;
    private Transform cameraTransform;

    public GameObject mainCamera;

    void Start() {
        cameraTransform = mainCamera.GetComponent<Transform>();
        lastCameraX = cameraTransform.position.x;
    }

    private void LateUpdate()
    {
        if (paralax)
        {
            float deltaX = cameraTransform.position.x - lastCameraX;
            // Example: the camera moves 2 units at speed 0.5, so this object moves 1.
            transform.position += Vector3.right * (deltaX * paralaxSpeed);
            lastCameraX = cameraTransform.position.x;
        }
    }
}
