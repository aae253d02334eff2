/*
 * Places the camera at the target plus offset plus a vertical shift that slides between
 * startTopPosY and stopBottomPos at speedMoveCamera units per second. Sliding down ends by showing
 * the main menu once, while sliding up cancels a descent and stops just past the top value. A
 * separate flag moves the background diagonally until it drops below moveBackgroundDownY. The
 * camera position only updates while a move flag is set.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public bool cameraMoveUp;
    public bool cameraMoveDown;
    public bool moveBackground;
    public float moveBackgroundDownY;
    public GameObject backgroundDayNight;

    public Transform target;
    public Vector3 offset;
    public Vector3 changePosition;
    public float startTopPosY;
    public float stopBottomPos;
    public float speedMoveCamera;
    private float currentPositionCameraY;
    public GameObject mainMenu;
    private bool menuShow;
    private Transform transfBG;

    void Start()
    {
        changePosition = new Vector3(0,startTopPosY,0);
        currentPositionCameraY = startTopPosY;
        transfBG = backgroundDayNight.GetComponent<Transform>();
        // The menu starts fully transparent, before it is activated at the bottom of the descent.
        mainMenu.GetComponent<CanvasGroup>().alpha = 0f;
    }

    void LateUpdate() {
        if (cameraMoveDown)        
            MoveCameraDown(); 
        if (cameraMoveUp)
            MoveCameraUp();
        if (moveBackground)
            MoveBackground();
    }

    void MoveBackground() {
        if(transfBG.position.y >= moveBackgroundDownY)
            transfBG.position = new Vector3(transfBG.position.x + speedMoveCamera * Time.deltaTime, transfBG.position.y - speedMoveCamera * Time.deltaTime, transfBG.position.z);
        else
            moveBackground = false;
    }

    void MoveCameraDown()
    {
        transform.position = target.position + offset + changePosition;
        // Example: sliding from 10 down to 0 at speed 5 takes about two seconds.
        if(currentPositionCameraY > stopBottomPos)
        {
            currentPositionCameraY -= speedMoveCamera * Time.deltaTime;
            changePosition = new Vector3(0, currentPositionCameraY, 0);
        }
        else if (!menuShow)
        {
            // menuShow makes activation and FadeIn happen once, although this branch is reached
            // every frame afterward.
            menuShow = true;
            mainMenu.SetActive(menuShow);
            mainMenu.GetComponent<MainMenu>().FadeIn();
        }

    }

    void MoveCameraUp()
    {
        cameraMoveDown = false;
        transform.position = target.position + offset + changePosition;
        // Uses <=, so one more step is taken after reaching startTopPosY before the flag clears.
        if (currentPositionCameraY <= startTopPosY)
        {
            currentPositionCameraY += speedMoveCamera * Time.deltaTime;
            changePosition = new Vector3(0, currentPositionCameraY, 0);
        }
        else
            cameraMoveUp = false;
    }

}
