/*
 * Plays a one-time scripted scene when the player first enters: the player searches, finds
 * something, then the dog barks and eats with matching sounds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GarbageTrigger : MonoBehaviour
{
    bool wasPlayed = false;
    public float searchingDelay = 5f;
    public float stopSearchingDelay = 1f;
    public float barkDelay = 7f;
    public float barkSoundDelay = 0.1f;
    public float eatDelay = 9f;
    public float eatSoundDelay = 0.7f;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (!wasPlayed && other.tag.Equals(Tags.PLAYER))
        {
            // Set before the coroutines start, so later entries cannot replay the scene.
            wasPlayed = true;
            // All three coroutines run at once, timed from this entry; with default delays,
            // searching stops at 5s, founding plays at 6s, the bark at 7s (sound 7.1s), and eating
            // at 9s (chewing 9.7s).
            StartCoroutine(PlayGarbageSearch());
            StartCoroutine(PlayDogBark());
            StartCoroutine(PlayDogEat());
        }
    }

    IEnumerator PlayGarbageSearch()
    {
        PlayerManager.StartSearching();
        yield return new WaitForSeconds(searchingDelay);
        PlayerManager.StopSearching();
        yield return new WaitForSeconds(stopSearchingDelay);
        PlayerManager.PlayFounding();
    }

    IEnumerator PlayDogBark()
    {
        yield return new WaitForSeconds(barkDelay);
        DogManager.PlayBark();
        yield return new WaitForSeconds(barkSoundDelay);
        AudioManager.instance.Play(Sounds.DOG_BARK);
    }

    IEnumerator PlayDogEat()
    {
        yield return new WaitForSeconds(eatDelay);
        DogManager.PlayEat();
        yield return new WaitForSeconds(eatSoundDelay);
        AudioManager.instance.Play(Sounds.DOG_CHEW);
    }
}
