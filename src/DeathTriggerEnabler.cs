/*
 * Arms the DeathTrigger, found by object name in Start, the first time a Player-tagged collider
 * enters; later entries do nothing.
 */
using UnityEngine;

public class DeathTriggerEnabler : MonoBehaviour
{

    private bool wasPlayed;
    private DeathTrigger deathTrigger;

    void Start()
    {
        deathTrigger = GameObject.Find(ObjectNames.DEATH_TRIGGER).GetComponent<DeathTrigger>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (!wasPlayed && other.tag.Equals(Tags.PLAYER))
        {
            wasPlayed = true;
            deathTrigger.isEnabled = true;
        }
    }

}
