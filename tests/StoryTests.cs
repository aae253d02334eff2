// The story scenes: garbage search, laugh, pain, scripted walk, metro, death and ending, narration.
using System;
using UnityEngine;
using Xunit;

public class StoryTests : SceneTest
{
    private static Animator CharacterAnimator => Get("Character").GetComponent<Animator>();

    private static bool InState(string name, string state) => Get(name).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state);

    private static float DogFollowDistance => Get("Dog").GetComponent<FollowingCharacter>().minFollowDistance;

    /// <summary>
    /// Split gives one piece more than the occurrences of the text.
    /// </summary>
    private int Count(string text) => Printed.Split(text).Length - 1;

    /// <summary>
    /// Walks the player right frame by frame until the condition holds: there the entry began.
    /// </summary>
    private static void WalkRightUntil(Func<bool> condition)
    {
        Input.SetAxis("Horizontal", 1);
        // Runs one frame at a time for as long as it takes, so the timings that follow start at
        // the frame the condition first held.
        while (!condition())
        {
            Engine.Frame();
        }
        Input.SetAxis("Horizontal", 0);
    }

    [Fact]
    public void GarbageSearchRunsItsThreeSequencesFromTheFirstEntry()
    {
        Engine.Run(1);
        WalkRightUntil(() => CharacterAnimator.GetBool(AnimatorParameters.IS_SEARCHING));
        // From the entry the search lasts 4.9 to 5.1 s, then the Founding state follows.
        Engine.Run(4.9f);
        Assert.True(CharacterAnimator.GetBool(AnimatorParameters.IS_SEARCHING));
        Engine.Run(0.2f);
        Assert.False(CharacterAnimator.GetBool(AnimatorParameters.IS_SEARCHING));
        Engine.Run(1);
        Assert.True(InState("Character", AnimatorParameters.FOUNDING_STATE));
        // At 7.05 s the dog is in its bark state with distance 1 but silent; the bark sound comes
        // within 0.1 s.
        Engine.Run(0.95f);
        Assert.Equal((true, 1f, 0), (InState("Dog", AnimatorParameters.BARK_STATE), DogFollowDistance, Count("sound: DogBark")));
        Engine.Run(0.1f);
        Assert.Equal(1, Count("sound: DogBark"));
        // At 9.05 s the dog eats with distance 4, and the chew sound follows within 0.7 s.
        Engine.Run(1.9f);
        Assert.Equal((true, 4f, 0), (InState("Dog", AnimatorParameters.EAT_STATE), DogFollowDistance, Count("sound: DogChew")));
        Engine.Run(0.7f);
        Assert.Equal(1, Count("sound: DogChew"));

        // Walking back and through the entry again starts no second search.
        Hold(-1, 1);
        Hold(1, 1.2f);
        Assert.False(CharacterAnimator.GetBool(AnimatorParameters.IS_SEARCHING));
    }

    [Fact]
    public void LaughAndPainPlayOnTheFirstEntryOnly()
    {
        Place(35);
        Hold(1, 2);
        // The laugh sound plays once within two seconds of walking from x 35.
        Assert.Equal(1, Count("sound: Lough1"));
        Hold(1, 2);
        // This is short of the 63 that four seconds of walking from 35 would reach, so a scene
        // held the character.
        Assert.InRange(Position("Character").x, 58.4f, 59);
        Hold(1, 1);
        AssertPrintedInOrder("Character: Pain", "sound: Hungry", "Character: Idle");
        Assert.InRange(Position("Character").x, 61, 65);
        Hold(-1, 4);
        Hold(1, 4);
        // Walking back and forth over the entries replays none of the three.
        Assert.Equal((1, 1, 1), (Count("sound: Lough1"), Count("Character: Pain"), Count("sound: Hungry")));
    }

    [Fact]
    public void FollowTriggerWalksThePlayerToItsTargetThenGivesControlBack()
    {
        Place(75);
        Hold(1, 1);
        float x = Position("Character").x;
        Hold(-1, 0.5f);
        // Holding left still moves the character right, since the trigger walks it, not the input.
        Assert.True(Position("Character").x > x);
        Engine.Run(5);
        Assert.InRange(Position("Character").x, 98, 100);
        x = Position("Character").x;
        Hold(-1, 1);
        // Control is back: one second left moves 7 units.
        Assert.Equal(x - 7, Position("Character").x, 1);
    }

    [Fact]
    public void MetroSeatsThePlayerBringsAllieAndLetsThePlayerOutAtPlayerMetroOut()
    {
        Place(137);
        // MetroScript's Start has hidden Grand during the run in Place.
        Assert.False(Get("Grand").activeSelf);
        Hold(1, 0.4f);
        Engine.Run(4);
        // AllieTarget first stands at 153.81 with Allie past 145; 0.4 s later it moves to 199.55
        // and Grand is shown.
        Assert.Equal((153.81f, -230.8f), (Position("AllieTarget").x, Position("AllieTarget").y));
        Assert.True(Position("Allie").x > 145);
        Engine.Run(0.4f);
        Assert.Equal((199.55f, -230f), (Position("AllieTarget").x, Position("AllieTarget").y));
        Assert.True(Get("Grand").activeSelf);
        Engine.Run(6);
        AssertPrintedInOrder("Character: sit_anim", "sound: Allie", "Character: StandUpAnimation", "Character: Idle");
        Assert.InRange(Position("Character").x, 188, 190);
        // After standing up, the player controls the character again and following is off.
        Assert.True(Get("Character").GetComponent<ControlledCharacter>().enabled);
        Assert.False(Get("Character").GetComponent<FollowingCharacter>().enabled);

        Hold(-1, 7.5f);
        Hold(1, 1);
        Engine.Run(5);
        // Walking back past the metro and returning replays neither the sit nor Allie's sound.
        Assert.Equal((1, 1), (Count("Character: sit_anim"), Count("sound: Allie")));
    }

    [Fact]
    public void DeathTriggerPlaysTheEndingOnceOnlyAfterTheEnablerWasPassed()
    {
        Place(245);
        Hold(1, 1);
        Assert.Equal(0, Count("Character: Death"));
        // The first walk right brought no death; after walking left over the enabler, the walk
        // right ends in the death state.
        Hold(-1, 3.5f);
        WalkRightUntil(() => InState("Character", AnimatorParameters.DEATH_STATE));
        Engine.Run(20.4f);
        // The End is still hidden 20.4 s after the death state began and shows within the next 0.3
        // s.
        Assert.False(Get("The End").GetComponent<UnityEngine.UI.Text>().enabled);
        AssertPrintedInOrder("Dog: Eat", "sound: DogSniffing", "sound: DogWhine", "sound: EndLine");
        // The dog ends within 2 units behind the character, and the camera has risen over 20 above
        // it.
        Assert.InRange(Position("Character").x - Position("Dog").x, 0, 2);
        Assert.True(Position("MainCamera").y - Position("Character").y > 20);
        Engine.Run(0.3f);
        Assert.True(Get("The End").GetComponent<UnityEngine.UI.Text>().enabled);
    }

    [Fact]
    public void NarrationPlaysEachPhraseItsDelayAfterTheOneBefore()
    {
        for (int phrase = 1; phrase <= 5; phrase++)
        {
            // Phrase 1 plays 0.9 to 1.1 s in; each later phrase plays 2.8 to 3.0 s after the check
            // that found the one before.
            Engine.Run(phrase == 1 ? 0.9f : 2.8f);
            Assert.Equal(0, Count("sound: Phrase" + phrase));
            Engine.Run(0.2f);
            Assert.Equal(1, Count("sound: Phrase" + phrase));
        }

        // A second Plot runs its own narration, so Phrase2 plays again within 15.1 s.
        new GameObject("Narrator").AddComponent<Plot>();
        Engine.Run(15.1f);
        Assert.Equal(2, Count("sound: Phrase2"));
    }
}
