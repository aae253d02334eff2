// Game start and the Runner (PlayerMovement).
using UnityEngine;
using Xunit;

public class StartTests : SceneTest
{
    [Fact]
    public void GameControllerHandsCharacterAndDogToTheManagersBeforeAnyStart()
    {
        // Loaded with no frame run: MetroScript's Start has not hidden Grand yet.
        Assert.True(Get("Grand").activeSelf);
        // The managers already hold these objects right after loading.
        Assert.Same(Get("Character"), PlayerManager.GetPlayer());
        Assert.Same(Get("Dog"), DogManager.GetDog());

        DogManager.PlayBark();
        // The bark sets the dog's follow distance to 1 and the eat sets it to 4.
        Assert.Equal(1, Get("Dog").GetComponent<FollowingCharacter>().minFollowDistance);
        DogManager.PlayEat();
        Assert.Equal(4, Get("Dog").GetComponent<FollowingCharacter>().minFollowDistance);
    }

    [Fact]
    public void RunnerWalksWhileTheAxisIsHeldAndIdlesAtRest()
    {
        float start = Position("Runner").x;
        Hold(1, 1);
        // About 7.5 to 8.2 units in one second of holding right.
        Assert.InRange(Position("Runner").x - start, 7.5f, 8.2f);
        // Unlike the Character's, the Runner's flipX is on while moving right.
        Assert.True(Get("Runner").GetComponent<SpriteRenderer>().flipX);
        int walk = Printed.IndexOf("Runner: PlayerWalkAnimation");

        Engine.Run(1);
        Assert.InRange(Position("Runner").x - start, 7.5f, 8.2f);
        // The walk animation must print before the last idle animation, which the second at rest
        // brings.
        Assert.InRange(walk, 0, Printed.LastIndexOf("Runner: PlayerIdleAnimation") - 1);
    }

    [Fact]
    public void RunnerIsLeftAloneWithMoveOnOff()
    {
        // With moveOn off, the held axis neither moves the Runner nor prints anything for it.
        Get("Runner").GetComponent<PlayerMovement>().moveOn = false;
        Hold(1, 1);
        Assert.Equal(0, Position("Runner").x);
        Assert.DoesNotContain("Runner:", Printed);
    }
}
