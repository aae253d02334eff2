/*
 * Runs a one-time scripted scene when the player first enters this trigger. A coroutine waits the
 * five configurable Phrase delays in turn. Between them it plays player animations through
 * PlayerManager, moves the AllieTarget object, plays the Allie sound and hands player movement to
 * the PlayerMetroOut target. Grand is hidden at Start and shown again only at the end of the
 * sequence.
 */
using UnityEngine;

public class MetroScript : MonoBehaviour
{

    /// <summary>
    /// Kept in a field because GameObject.Find only returns active objects, so Grand could not be
    /// found again once hidden.
    /// </summary>
    private GameObject grand;
    public AudioManager manager;
    public float Phrase1 = 0.5f;
    public float Phrase2 = 1f;
    public float Phrase3 = 1f;
    public float Phrase4 = 1f;
    public float Phrase5 = 1f;
    private bool wasActivated = false;

    void Start()
    {
        grand = GameObject.Find("Grand");
        grand.SetActive(false);
        manager = FindObjectOfType<AudioManager>();
    }

    void OnTriggerEnter2D (Collider2D other) {
        if (other.tag.Equals(Tags.PLAYER) && !wasActivated) {
            // Only the first player entry starts the Plot; later entries do nothing.
            wasActivated = true;
            StartCoroutine(Plot());
        }
    }

    System.Collections.IEnumerator Plot() {

        yield return new WaitForSeconds(Phrase1);
        PlayerManager.animator.Play("sit_anim");
        Transform allieTarget = GameObject.Find("AllieTarget").transform;
        // Keeps the target's current z so that only x and y change.
        allieTarget.position = new Vector3(153.81f, -230.8f, allieTarget.position.z);

        yield return new WaitForSeconds(Phrase2);
        manager.Play("Allie");

        yield return new WaitForSeconds(Phrase3);
        PlayerManager.animator.Play("StandUpAnimation");

        yield return new WaitForSeconds(Phrase4);
        PlayerManager.StartFollowingMovement(GameObject.Find("PlayerMetroOut").transform);
        GameObject.Find("PlayerMetroOut").AddComponent<UnFollowTrigger>();

        yield return new WaitForSeconds(Phrase5);
        allieTarget.position = new Vector3(199.55f, -230f, allieTarget.position.z);
        grand.SetActive(true);
    }
}
