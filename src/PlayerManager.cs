/*
 * Gives static access to the player object and its Animator, set by Init. Movement is switched by
 * toggling the ControlledCharacter and FollowingCharacter components on the player. The Play
 * methods jump the animator to a state, and because ControlledCharacter reads input only in Idle
 * or Walk, these states also block walking.
 */
using UnityEngine;


public static class PlayerManager {

    private static GameObject player;
    public static Animator animator;

    public static void Init(GameObject _player) {
        player = _player;
        animator = player.GetComponentInChildren<Animator>();
    }

    public static GameObject GetPlayer() {
        return player;
    }

    public static Animator GetAnimator() {
        return animator;
    }

    public static void StartFollowingMovement(Transform target) {
        player.GetComponent<ControlledCharacter>().enabled = false;
        FollowingCharacter followingScript = player.GetComponent<FollowingCharacter>();
        followingScript.enabled = true;
        followingScript.target = target;
    }

    public static void StartControlledMovement() {
        player.GetComponent<ControlledCharacter>().enabled = true;
        player.GetComponent<FollowingCharacter>().enabled = false;
    }

    public static void StopMovement()
    {
        // A null target makes FollowingCharacter return zero horizontal velocity, while gravity
        // still applies.
        StartFollowingMovement(null);
    }

    public static void StartSearching()
    {
        // Sets the IsSearching bool parameter; StopSearching clears it.
        animator.SetBool(AnimatorParameters.IS_SEARCHING, true);
    }

    public static void StopSearching()
    {
        animator.SetBool(AnimatorParameters.IS_SEARCHING, false);
    }

    public static void PlayPain()
    {
        animator.Play(AnimatorParameters.PAIN_STATE);
    }

    public static void PlayFounding()
    {
        animator.Play(AnimatorParameters.FOUNDING_STATE);
    }

    public static void PlayDeath()
    {
        animator.Play(AnimatorParameters.DEATH_STATE);
    }

}
