/*
 * Each test builds a named scene with Scenes.Build, then feeds a semicolon-separated script of
 * moves, one move at a time, to Player.Play. It then checks the activity, position, scale, sorting
 * order or collider flags of objects looked up by name, or which scene Engine reports as loaded.
 * Move scripts are built by joining the shared constants, so several tests begin from the same
 * placements. Then continues from whatever state the earlier moves left.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the scenes of shared/SCENES.md through the player's own scene code. The scripts' counters
/// are static and the engine is one per process, so these tests share one class and run in turn.
/// </summary>
public class PlayTests
{
    /// <summary>
    /// Drags each of the four items onto its matching slot, then waits one second. It is the
    /// opening of most scene scripts and of Scene13Bowl.
    /// </summary>
    private const string PlaceFour = "drag Item1 Slot1; drag Item2 Slot2; drag Item3 Slot3; drag Item4 Slot4; wait 1";
    private const string StirOnce = "drag Stirrer Slot1; wait 3; drag Stirrer RequiredThings";
    /// <summary>
    /// Unlike PlaceFour, this leaves out Item2, then drags Slot3 onto Slot1.
    /// </summary>
    private const string Scene6Start = "drag Item1 Slot1; drag Item3 Slot3; drag Item4 Slot4; wait 1; drag Slot3 Slot1";
    private const string Scene6Cut = Scene6Start + "; drag Slot4 Slot1; wait 3.5";
    private const string Scene13Bowl = PlaceFour + "; drag Slot3 Slot5; wait 9; drag Slot4 Slot1";
    private const string TouchBoxToppings = "drag S1 Plate; drag S2 Plate; drag S3 Plate; drag S4 Plate; drag Green1 Plate; drag Green2 Plate; drag Red Plate";
    /// <summary>
    /// Starts with a separator so it can be appended straight after another script, as the three
    /// servings in the TouchBox test are.
    /// </summary>
    private const string Serve = "; drag Spoon Soup; drag Spoon Plate";

    private static void Play(string scene, string moves)
    {
        // The build result is asserted before any move runs, so a failed build stops the test at
        // this line.
        Assert.True(Scenes.Build(scene));
        Then(moves);
    }

    private static void Then(string moves)
    {
        // Splitting on ';' keeps the surrounding spaces, so Player.Play receives moves such as "
        // wait 1" as they stand.
        foreach (string move in moves.Split(';')) Player.Play(move);
    }

    /// <summary>
    /// Tests also use this to show removal: Item1 is expected to be null after the Scene2 pours.
    /// </summary>
    private static GameObject Get(string name) => Player.Named(name);

    private static void AssertAt(string name, float x, float y)
    {
        // Exact float equality with no tolerance, so the expected coordinates must match the
        // engine's values exactly.
        Assert.Equal(x, Get(name).transform.position.x);
        Assert.Equal(y, Get(name).transform.position.y);
    }

    /// <summary>
    /// For example, Rounds(2, "a; b") gives "a; b;a; b", with no separator added at either end.
    /// </summary>
    private static string Rounds(int count, string round) => string.Join(";", System.Linq.Enumerable.Repeat(round, count));

    [Fact]
    public void Scene2PoursUnlockTheButton()
    {
        Play("Scene2", PlaceFour + "; drag Slot3 Slot1; wait 10; drag Slot2 Slot1; wait 10; drag Slot4 Slot1; wait 8");
        Assert.Null(Get("Item1"));
        Assert.Equal(11f, Get("Slot3").transform.position.x);
        Assert.Equal(11f, Get("Slot2").transform.position.x);
        Assert.False(Get("Slot4").activeSelf);
        Assert.Equal(1f, Get("SlatAndSugerSolution").transform.localScale.x);
        Assert.False(Get("vinegerSolution").activeSelf);
        Assert.True(Get("ButtonActive").GetComponent<tk2dButton>().enabled);
    }

    [Fact]
    public void Scene3FourScoopsFillTheBowl()
    {
        // Four scoop-and-pour rounds, each dragging Slot3 onto Slot1 and then onto Slot2.
        Play("Scene3", PlaceFour + ";" + Rounds(4, "drag Slot3 Slot1; drag Slot3 Slot2") + "; wait 3");
        Assert.Equal(0.01f, Get("Slot1Child2").transform.localScale.x);
        Assert.Equal(1f, Get("RiceInBowl").transform.localScale.x);
        AssertAt("NextBtn", 4.374186f, -2.619705f);
    }

    [Theory]
    [InlineData("Scene3", "NextBtn", "Scene4")]
    [InlineData("Scene6", "NextB", "Scene7")]
    [InlineData("Scene14", "NextBtn", "Scene15")]
    public void FridgeDoorOpensAndNextLoads(string scene, string next, string loaded)
    {
        // The rows cover three scenes whose next buttons have different names, NextB in Scene6 and
        // NextBtn elsewhere.
        Play(scene, "tap FridgDoor");
        Assert.False(Get("FridgDoor").activeSelf);
        Assert.True(Get("DoorOpened").activeSelf);
        Then("tap " + next);
        Assert.Equal(loaded, Engine.Scene);
    }

    [Fact]
    public void Scene5CutCucumberInTheBowlBringsNext()
    {
        Play("Scene5", PlaceFour + "; drag Slot3 Slot1; wait 2; drag Slot4 Slot1; wait 6; drag Slot3 Slot2; wait 3");
        Assert.Equal(30, Get("Slot4").GetComponent<tk2dSprite>().SortingOrder);
        Assert.Equal(11f, Get("Slot4").transform.position.x);
        AssertAt("Slot3", 2.353091f, -1.758754f);
        AssertAt("NextBtn", 4.374186f, -2.619705f);
    }

    [Fact]
    public void Scene6TapToRemoveTakesOut()
    {
        Play("Scene6", Scene6Cut + "; wait 2; tap AfterCut2; wait 3");
        Assert.False(Get("Slot3").activeSelf);
        Assert.True(Get("part2without").activeSelf);
        Assert.False(Get("part2").activeSelf);
        AssertAt("NextB", 4.374186f, -2.619705f);
    }

    [Fact]
    public void StirringFiveSecondsInAllBringsNext()
    {
        Play("Scene6", Scene6Start + ";" + StirOnce + ";" + StirOnce + "; wait 2");
        // Two stirring rounds, each dragging the Stirrer in, waiting three seconds and dragging it
        // back to RequiredThings.
        Assert.False(Get("Slot1Child1").GetComponent<tk2dSpriteAnimator>().Playing);
        AssertAt("NextBtn", 4.374186f, -2.619705f);
    }

    [Fact]
    public void Scene13SecondSpoonBringsNext()
    {
        Play("Scene13", Scene13Bowl + "; drag Slot4 Bowl; drag Slot4 Slot1; wait 1");
        Assert.False(Get("OnSpoon2").activeSelf);
        Then("drag Slot4 Slot2; wait 10");
        Assert.True(Get("OnSpoon2").activeSelf);
        Assert.Equal(0.2f, Get("RiceInBowl").transform.localScale.x);
        Assert.False(Get("vinegerSolution").activeSelf);
        Assert.Equal(11f, Get("Slot4").transform.position.x);
        AssertAt("NextBtn", 4.374186f, -2.619705f);
    }

    [Fact]
    public void TouchBoxPiecesToppingsAndServingsBringNext()
    {
        Play("TouchBox", TouchBoxToppings + Serve + Serve + Serve + "; wait 3");
        Assert.True(Get("c3").activeSelf);
        AssertAt("NextBtn", 4.374186f, -2.619705f);
    }

    [Theory]
    [InlineData("Scene2", "Item2", "Slot3")]
    [InlineData("Scene3", "Item2", "Slot3")]
    [InlineData("Scene5", "Item2", "Slot3")]
    [InlineData("Scene6", "Item1", "Slot3")]
    [InlineData("Scene13", "Item2", "Slot3")]
    public void PieceOnTheWrongSlotIsNotCounted(string scene, string piece, string slot)
    {
        Play(scene, "drag " + piece + " " + slot);
        // A piece dropped on the wrong slot still exists, and the slot's collider remains a
        // trigger.
        Assert.NotNull(Get(piece));
        Assert.True(Get(slot).GetComponent<BoxCollider2D>().isTrigger);
    }

    [Fact]
    public void TouchBoxCountsOneStepAPieceAndIgnoresAFourth()
    {
        Play("TouchBox", "drag S1 Plate");
        Assert.True(Get("show1").activeSelf);
        Assert.False(Get("show2").activeSelf);
        Then("drag S2 Plate; drag S3 Plate; drag S4 Plate");
        Assert.True(Get("show3").activeSelf);
        // Only three steps are counted: show3 is active, Green1's collider is enabled and S4 is
        // not removed after the fourth drag.
        Assert.True(Get("Green1").GetComponent<BoxCollider2D>().enabled);
        Assert.NotNull(Get("S4"));
        // CountTouch is read from the class itself, so this count is shared across everything in
        // the process.
        Assert.Equal(3, TouchBox.CountTouch);
    }

    [Fact]
    public void SpoonMustBeEmptiedOrFilledFirst()
    {
        // This test calls Play three times, building Scene3, Scene13 and TouchBox in turn and
        // asserting on each before the next build.
        Play("Scene3", PlaceFour + "; drag Slot3 Slot1; drag Slot3 RequiredThings; drag Slot3 Slot1; wait 1");
        Assert.Equal(0.8f, Get("Slot1Child2").transform.localScale.x);
        Play("Scene13", Scene13Bowl + "; drag Slot4 Slot2; wait 1");
        Assert.False(Get("OnSpoon2").activeSelf);
        Play("TouchBox", TouchBoxToppings + "; drag Spoon Plate");
        Assert.False(Get("c1").activeSelf);
    }

    [Fact]
    public void BowlStaysFullAfterFourDeliveries()
    {
        // Five scoops but only four pours, so the last scoop is still on the spoon when Rice is
        // checked.
        Play("Scene3", PlaceFour + ";" + Rounds(4, "drag Slot3 Slot1; drag Slot3 Slot2") + "; drag Slot3 Slot1");
        Assert.False(Get("Rice").activeSelf);
        Then("drag Slot3 Slot2; wait 2");
        Assert.Equal(1f, Get("RiceInBowl").transform.localScale.x);
    }

    [Fact]
    public void StirringStopsWhileTheToolIsOut()
    {
        Play("Scene6", Scene6Start + ";" + StirOnce + "; wait 5");
        Assert.False(Get("Slot1Child1").GetComponent<tk2dSpriteAnimator>().Playing);
        // While stirring is incomplete, NextBtn stays at x 12 rather than the 4.374186 it reaches
        // when shown.
        Assert.Equal(12f, Get("NextBtn").transform.position.x);
    }

    [Fact]
    public void DisabledButtonSendsNothing()
    {
        // Taps AfterCut2 straight after the cut, without the two-second wait used in
        // Scene6TapToRemoveTakesOut, so part2without stays inactive.
        Play("Scene6", Scene6Cut + "; tap AfterCut2");
        Assert.True(Get("AfterCut2").activeSelf);
        Assert.False(Get("part2without").activeSelf);
    }
}
