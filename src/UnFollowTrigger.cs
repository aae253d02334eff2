/*
 * Returns the player to controlled movement whenever the player enters this trigger.
 */
using UnityEngine;

public class UnFollowTrigger : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag.Equals(Tags.PLAYER))
        {
            PlayerManager.StartControlledMovement();
        }
    }
}
