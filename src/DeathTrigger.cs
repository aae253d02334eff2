/*
 * Runs a one-shot sequence when a Player-tagged collider enters while isEnabled is set. The player
 * plays Death and the dog closes in and plays Eat, then the sniff and whine sounds play and the
 * camera rises. The END_LINE sound follows, and finally the text under "The End" is enabled. Each
 * step waits its delay, so with the defaults the whole sequence takes 20.6 seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class DeathTrigger : MonoBehaviour
{
    public bool isEnabled;
    public float sniffDelay = 3;
    /// <summary>
    /// 3f/30 is 0.1 seconds.
    /// </summary>
    public float sniffSoundDelay = 3f/30;
    public float whineSoundDelay = 1.5f;
    public float cameraDelay = 3;
    public float narratorDelay = 3;
    public float theEndDelay = 10;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (isEnabled && other.tag.Equals(Tags.PLAYER))
        {
            // Cleared before starting, so repeated entries can't start a second coroutine.
            isEnabled = false;
            StartCoroutine(Play());
        }
    }

    private IEnumerator Play()
    {
        PlayerManager.PlayDeath();
        // Shrinks the dog's follow distance so it walks up close; PlayEat later restores the
        // default.
        DogManager.SetFollowingDistance(0.1f);
        yield return new WaitForSeconds(sniffDelay);
        DogManager.PlayEat();
        yield return new WaitForSeconds(sniffSoundDelay);

        AudioManager.instance.Play(Sounds.DOG_SNIFFING);
        yield return new WaitForSeconds(whineSoundDelay);

        AudioManager.instance.Play(Sounds.DOG_WHINE);

        CameraFollow script = GameObject.Find(ObjectNames.MAIN_CAMERA).GetComponent<CameraFollow>();
        yield return new WaitForSeconds(cameraDelay);
        script.speedMoveCamera = 25;
        script.cameraMoveUp = true;
        yield return new WaitForSeconds(narratorDelay);
        AudioManager.instance.Play(Sounds.END_LINE);
        yield return new WaitForSeconds(theEndDelay);
        var text = GameObject.Find("The End").GetComponentInChildren<Text>();
        text.enabled = true;
        
    }

    

}
