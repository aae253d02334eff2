/*
 * Plays five named sounds through the AudioManager in order once the component starts, each after
 * its own configurable delay. The delays add up, so with the defaults of 0 and then 15 seconds
 * each, the fifth phrase plays 60 seconds after Start.
 */
using UnityEngine;

public class Plot : MonoBehaviour
{
    public AudioManager manager;
    public float Phrase1;
    public float Phrase2 = 15f;
    public float Phrase3 = 15f;
    public float Phrase4 = 15f;
    public float Phrase5 = 15f;

    void Start()
    {
        manager = FindObjectOfType<AudioManager>();
        StartCoroutine(PlayPhrases());
    }

    System.Collections.IEnumerator PlayPhrases()
    {
        yield return new WaitForSeconds(Phrase1);
        manager.Play("Phrase1");

        yield return new WaitForSeconds(Phrase2);
        manager.Play("Phrase2");

        yield return new WaitForSeconds(Phrase3);
        manager.Play("Phrase3");

        yield return new WaitForSeconds(Phrase4);
        manager.Play("Phrase4");

        yield return new WaitForSeconds(Phrase5);
        manager.Play("Phrase5");
    }

    void Update()
    {

    }
}
