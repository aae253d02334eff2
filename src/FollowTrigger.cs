/*
 * When the player enters this trigger, the player starts following target, and target gains an
 * UnFollowTrigger to end it.
 */
using UnityEngine;

public class FollowTrigger : MonoBehaviour
{
    public Transform target;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag.Equals(Tags.PLAYER))
        {
            PlayerManager.StartFollowingMovement(target);
            target.gameObject.AddComponent<UnFollowTrigger>();
        }

    }
}
