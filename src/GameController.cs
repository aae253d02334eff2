/*
 * Initializes the static PlayerManager and DogManager in Awake from scene objects found by name.
 */
using UnityEngine;

public class GameController : MonoBehaviour {
    void Awake() {
        PlayerManager.Init(GameObject.Find(ObjectNames.PLAYER));
        DogManager.Init(GameObject.Find(ObjectNames.DOG));
    }
}
