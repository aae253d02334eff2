// The opening and the main menu: CameraFollow, BgParalax and MainMenu.
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    /// <summary>
    /// Vertical gap from character to camera: near 22 when the glide begins and near 2 once it has
    /// settled.
    /// </summary>
    private static float CameraHeight => Position("MainCamera").y - Position("Character").y;

    private static float Alpha => Get("MainMenu").GetComponent<CanvasGroup>().alpha;

    [Fact]
    public void CameraGlidesDownThenTheMenuFadesInOnce()
    {
        Engine.Frame();
        Assert.InRange(CameraHeight, 21.8f, 22);
        Engine.Run(4);
        Assert.Equal(2, CameraHeight, 1);
        Engine.Run(1.9f);
        // The fade begins near 5.9 s and takes about two seconds, with half by 6.9 s and full by
        // 8.1 s.
        Assert.Equal(0, Alpha);
        Engine.Run(1);
        Assert.InRange(Alpha, 0.4f, 0.6f);
        Engine.Run(1.2f);
        Assert.Equal(1, Alpha);
        // An alpha set by hand after the fade stays put, which shows that the fade runs only once.
        Get("MainMenu").GetComponent<CanvasGroup>().alpha = 0.5f;
        Engine.Run(3);
        Assert.Equal(0.5f, Alpha);

        // While the character walks, the camera keeps its x and the settled height.
        Hold(1, 1);
        Assert.Equal(Position("Character").x, Position("MainCamera").x);
        Assert.Equal(2, CameraHeight, 1);
    }

    [Fact]
    public void BackgroundsFollowTheCamera()
    {
        Engine.Run(1);
        Assert.Equal(5, Position("BackgroundDayNight").x, 2);
        Assert.Equal(-5, Position("BackgroundDayNight").y, 2);
        Engine.Run(5);
        Assert.InRange(Position("BackgroundDayNight").y, -20.2f, -20);
        Vector3 stopped = Position("BackgroundDayNight");
        // Once the glide is over, two seconds of walking right leave BackgroundDayNight where it
        // stopped.
        Hold(1, 2);
        Assert.Equal(stopped, Position("BackgroundDayNight"));
        Assert.Equal(7, Position("Background").x, 2);
    }

    [Fact]
    public void PlayFadesTheMenuOutAtOnceAndEndsTheSearching()
    {
        Engine.Run(8.2f);
        PlayerManager.StartSearching();
        // Play clears the searching flag at once, before any frame runs.
        Get("MainMenu").GetComponent<MainMenu>().Play();
        Assert.False(Get("Character").GetComponent<Animator>().GetBool(AnimatorParameters.IS_SEARCHING));
        Engine.Run(1);
        Assert.InRange(Alpha, 0.4f, 0.6f);
        Engine.Run(1.1f);
        Assert.Equal(0, Alpha);
        Assert.False(Get("MainMenu").activeSelf);
    }

    [Fact]
    public void CameraMovedUpRisesBackToTheTopAndStaysThere()
    {
        Engine.Run(5);
        CameraFollow camera = Get("MainCamera").GetComponent<CameraFollow>();
        // The camera is down after 5 s; moving it up brings it back near 22, and cameraMoveDown
        // stays off, so it does not glide down again.
        camera.cameraMoveUp = true;
        Engine.Run(5);
        Assert.InRange(CameraHeight, 22, 22.2f);
        Engine.Run(2);
        Assert.InRange(CameraHeight, 22, 22.2f);
        Assert.False(camera.cameraMoveDown);
    }
}
