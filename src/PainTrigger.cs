/*
 * On the player's first entry only, triggers the player's pain reaction and plays the "Hungry"
 * sound through the AudioManager.
 */
using UnityEngine;

public class PainTrigger : MonoBehaviour 
{
    bool wasActivated = false;
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag.Equals(Tags.PLAYER) && !wasActivated)
        {
            PlayerManager.PlayPain();

            FindObjectOfType<AudioManager>().Play("Hungry");
            wasActivated = true;
        }
    }
}
