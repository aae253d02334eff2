// Walking, following, the garbage bin and the Jumper, with the casts and trigger contacts they rest on.
using System;
using UnityEngine;
using Xunit;

public class MovementTests : SceneTest
{
    /// <summary>
    /// Counts trigger enters and exits whose other collider is tagged as the player, so each
    /// contact with the bin is seen once.
    /// </summary>
    private class PlayerContacts : MonoBehaviour
    {
        public int enters;
        public int exits;

        private void OnTriggerEnter2D(Collider2D other) => enters += other.tag == Tags.PLAYER ? 1 : 0;
        private void OnTriggerExit2D(Collider2D other) => exits += other.tag == Tags.PLAYER ? 1 : 0;
    }

    [Fact]
    public void CharacterLandsAndWalksAlongTheGroundPastTheDogUpToTheWall()
    {
        Engine.Run(1);
        // At rest one shell radius above the ground's top, y -231.
        Assert.Equal(-229.99f, Position("Character").y, 3);
        Hold(1, 2);
        // Two seconds at 7 units per second from x 0 gives 14.
        Assert.Equal(14, Position("Character").x, 1);
        Assert.False(Get("Character").GetComponent<SpriteRenderer>().flipX);
        Assert.Equal(7, Get("Character").GetComponent<Animator>().GetFloat(AnimatorParameters.VELOCITY_X));
        Hold(-1, 1);
        Assert.Equal(7, Position("Character").x, 1);
        // flipX turns on when the character faces left.
        Assert.True(Get("Character").GetComponent<SpriteRenderer>().flipX);
        // Dog shares the character layer, which ignores itself, so only the wall stops the walk.
        Hold(-1, 60);
        Assert.Equal(-49.49f, Position("Character").x, 2);
        Assert.Equal(-229.99f, Position("Character").y, 3);
    }

    [Fact]
    public void InputMovesTheCharacterAgainOnlyOnceAOneShotStateIsOver()
    {
        Engine.Run(1);
        PlayerManager.PlayPain();
        // During pain the held axis moves nothing; x of 2 to 3 at 7 per second means control came
        // back about 1.0 to 1.1 s after the pain began.
        Hold(1, 0.9f);
        Assert.Equal(0, Position("Character").x, 2);
        Hold(1, 0.5f);
        Assert.InRange(Position("Character").x, 2, 3);
    }

    [Fact]
    public void FollowerWaitsThenClosesInFasterTheFartherItIsAndStandsStillWithNoTarget()
    {
        Engine.Run(1);
        Transform target = Get("AllieTarget").transform;
        target.position = new Vector3(150, target.position.y);
        Engine.Run(0.4f);
        // Allie has not moved 0.4 s after the target jumped, so following starts only after a
        // delay.
        Assert.Equal(120, Position("Allie").x, 2);
        Engine.Run(0.2f);
        float far = Position("Allie").x;
        Engine.Run(0.1f);
        float farStep = Position("Allie").x - far;
        Engine.Run(2);
        float near = Position("Allie").x;
        Engine.Run(0.1f);
        // The 0.1 s step near the target must be at least 0.01 smaller than the step taken far
        // away.
        Assert.InRange(Position("Allie").x - near, 0.01f, farStep - 0.01f);
        Engine.Run(6);
        Assert.InRange(150 - Position("Allie").x, 0, 0.5f);

        // Moving the target before clearing it shows that with no target Allie stands still rather
        // than heading for x 100.
        target.position = new Vector3(100, target.position.y);
        Get("Allie").GetComponent<FollowingCharacter>().target = null;
        near = Position("Allie").x;
        Engine.Run(1);
        Assert.Equal(near, Position("Allie").x);
    }

    [Fact]
    public void CharacterIsAtTheGarbageBinWhileInItsTriggerEnteringAndLeavingOnce()
    {
        ControlledCharacter character = Get("Character").GetComponent<ControlledCharacter>();
        PlayerContacts contacts = Get("GarbageBin").AddComponent<PlayerContacts>();
        Engine.Run(1);
        // 19/7 s at 7 units per second walks 19 units, into the bin's trigger.
        Hold(1, 19 / 7f);
        Assert.True(character.HasGarbageBinCollision());
        Hold(1, 1);
        Assert.False(character.HasGarbageBinCollision());
        // One more second carries the character out, with exactly one enter and one exit counted.
        Assert.Equal((1, 1), (contacts.enters, contacts.exits));
    }

    [Fact]
    public void JumperJumpsOnlyFromTheGroundAndLowerOnAShortPress()
    {
        // Jump pressed while still falling to the ground lifts nothing.
        Input.SetButton("Jump", true);
        Engine.Run(1);
        Input.SetButton("Jump", false);
        Engine.Run(0.1f);
        Assert.Equal(-298.99f, Position("Jumper").y, 3);
        Animator animator = Get("Jumper").GetComponent<Animator>();
        Assert.True(animator.GetBool("grounded"));

        Hold(1, 1);
        Assert.Equal(7, Position("Jumper").x, 1);
        // The animator gets velocityX 1 although the Jumper covered 7 units in the second.
        Assert.Equal(1, animator.GetFloat("velocityX"));
        // Jump(0.1f) runs first; the short press must rise at least 0.5 and at least 0.5 less than
        // the long one.
        Assert.InRange(Jump(0.1f), 0.5f, Jump(0.5f) - 0.5f);
        Assert.True(animator.GetBool("grounded"));
    }

    /// <summary>
    /// Holds Jump for the given seconds and gives the height the Jumper reaches in two seconds.
    /// </summary>
    private static float Jump(float seconds)
    {
        // The height is measured from the y at the call, so the Jumper must be grounded when it
        // starts.
        float ground = Position("Jumper").y;
        float peak = ground;
        for (int frame = 0; frame < 100; frame++)
        {
            // Jump stays held while the elapsed frame time is under the given seconds; at 0.02 s a
            // frame, 0.1 s holds frames 0 to 4.
            Input.SetButton("Jump", frame * Time.deltaTime < seconds);
            Engine.Frame();
            peak = Math.Max(peak, Position("Jumper").y);
            // Ten frames in, the Jumper must be airborne, so every press does leave the ground.
            Assert.True(frame != 10 || !Get("Jumper").GetComponent<Animator>().GetBool("grounded"));
        }
        return peak - ground;
    }
}
