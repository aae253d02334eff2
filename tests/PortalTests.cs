// Portals: PortalController.Create and Portal.Close.
using UnityEngine;
using Xunit;

public class PortalTests : SceneTest
{
    [Fact]
    public void EachCreateOpensAPortalOfItsOwnAtThePosition()
    {
        GameObject first = PortalController.Create(5, -229);
        GameObject second = PortalController.Create(7, -229);
        Assert.Equal((5f, -229f), (first.transform.position.x, first.transform.position.y));
        // Find by the clone name gives the first portal created.
        Assert.Same(first, GameObject.Find("Portal(Clone)"));
        // Each portal has its own Portal and Animator, not shared ones.
        Assert.NotSame(first.GetComponent<Portal>(), second.GetComponent<Portal>());
        Assert.NotSame(first.GetComponent<Animator>(), second.GetComponent<Animator>());
    }

    [Fact]
    public void ClosePlaysCloseAndThePortalIsGoneTwoSecondsLater()
    {
        GameObject portal = PortalController.Create(5, -229);
        Engine.Frame();
        portal.GetComponent<Portal>().Close();
        Assert.Contains("Portal(Clone): Close", Printed);
        // After Close the portal stays 1.9 s and is gone by 2.0 s.
        Engine.Run(1.9f);
        Assert.Same(portal, GameObject.Find("Portal(Clone)"));
        Engine.Run(0.1f);
        Assert.Null(GameObject.Find("Portal(Clone)"));
        // Nothing named Portal is left in the scene either.
        Assert.Null(GameObject.Find("Portal"));
    }
}
