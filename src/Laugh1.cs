/*
 * Plays one sound through the scene's AudioManager the first time a player-tagged collider enters
 * this trigger; later entries do nothing.
 */
using UnityEngine;

public class Laugh1 : MonoBehaviour
{
    private bool wasActivated = false;

    void OnTriggerEnter2D (Collider2D other)
    {
        if (other.tag.Equals(Tags.PLAYER)) {
            if (!wasActivated) {
                FindObjectOfType<AudioManager>().Play("Lough1");
                wasActivated = true;
            }

        }
    }
}
