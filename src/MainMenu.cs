/*
 * Fades the menu's CanvasGroup out when Play is pressed and back in through FadeIn. The object is
 * deactivated once alpha reaches 0 and activated at 1. Until a fade finishes, fades wait two
 * seconds before starting.
 */
using System.Collections;
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    private CanvasGroup mainMenu;
    private GameObject particleObject;
    private bool allowed = true;

    /// <summary>
    /// mainMenu is cached here, so Play and FadeIn depend on it being set first.
    /// </summary>
    void Start()
    {
        mainMenu = GetComponent<CanvasGroup>();
    }

    public void Play()
    {
        FadeOut();
        PlayerManager.StopSearching();
    }

    public void ExitGame()
    {
        print("Exit");
        Application.Quit();
    }

    void FadeOut()
    {
        StartCoroutine(FadeCanvasGroup(mainMenu, mainMenu.alpha, 0, 2f));
    }

    public void FadeIn()
    {
        StartCoroutine(FadeCanvasGroup(mainMenu, mainMenu.alpha, 1, 2f));
    }

    /// <summary>
    /// Alpha follows elapsed time over lerpTime; with lerpTime 2, alpha is halfway from start to
    /// end after 1 second.
    /// </summary>
    IEnumerator FadeCanvasGroup(CanvasGroup cg, float start, float end, float lerpTime = 2f)
    {
        if (allowed)
        {
            yield return new WaitForSeconds(2f);
        }
        float timeStartedLerping = Time.time;
        float timeSinceStarted = Time.time - timeStartedLerping;
        float percentageComplete = timeSinceStarted / lerpTime;

        while (true)
        {
            timeSinceStarted = Time.time - timeStartedLerping;
            percentageComplete = timeSinceStarted / lerpTime;

            cg.alpha = Mathf.Lerp(start, end, percentageComplete);

            // Mathf.Lerp clamps its factor, so alpha lands exactly on end, letting the 0 and 1
            // checks pick the active state.
            if (percentageComplete >= 1)
            {
                if (cg.alpha >= 1)
                {
                    gameObject.SetActive(true);
                }
                else if (cg.alpha <= 0)
                {
                    gameObject.SetActive(false);
                }
                break;
            }

            yield return new WaitForEndOfFrame();
        }
        // Fades started after this point begin without the two-second wait.
        allowed = false;
    }
}
