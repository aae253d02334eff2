/*
 * Gives static access to the dog's Animator and FollowingCharacter, set by Init; every other
 * method needs Init to have run. Init saves the starting follow distance so that PlayEat can
 * restore it, while PlayBark sets it to 1.
 */
using UnityEngine;

public static class DogManager {

    private static GameObject dog;
    private static Animator animator;
    private static float defaultFollowDistance;
    private static FollowingCharacter movementScript;

    public static void Init(GameObject _dog) {
        dog = _dog;
        animator = dog.GetComponentInChildren<Animator>();
        movementScript = dog.GetComponent<FollowingCharacter>();
        defaultFollowDistance = movementScript.minFollowDistance;
    }

    public static GameObject GetDog() {
        return dog;
    }

    public static Animator GetAnimator() {
        return animator;
    }

    public static void PlayEat() {
        animator.Play(AnimatorParameters.EAT_STATE);
        SetFollowingDistance(defaultFollowDistance);
    }

    public static void PlayBark() {
        animator.Play(AnimatorParameters.BARK_STATE);
        SetFollowingDistance(1f);
    }

    public static void SetFollowingDistance(float distance) {
        // Writes straight to the movement script, so it takes effect on the dog's next Update.
        movementScript.minFollowDistance = distance;
    }
 
}
