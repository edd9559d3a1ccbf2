/*
 * Plays the kitchen's jobs through Game.Run with the example's text commands and checks positions,
 * texts and which objects exist. xUnit makes a new JobTests for each fact, so each one gets a new
 * Game. Its constructor loads the Start scene, destroying whatever an earlier fact left in the
 * shared Engine.objects. The Find here returns null instead of throwing, so a fact can assert that
 * an object is gone. Carry and Travel bundle the walking and time-machine clicks that the
 * appliance facts repeat.
 */
using System;
using TMPro;
using UnityEngine;
using Xunit;

// The jobs of shared/JOBS.md, played with the example's commands.
public class JobTests
{
    readonly Game game = new Game();

    /// <summary>
    /// Input.keys is static, so an empty keys command first releases any keys an earlier fact left
    /// held.
    /// </summary>
    public JobTests() => Play("keys");

    void Play(params string[] lines) => Array.ForEach(lines, game.Run);
    static GameObject Find(string name) => Engine.objects.Find(g => g.name == name);
    static Vector3 At(string name) => Find(name).transform.position;
    static string Year => Find("year").GetComponent<TextMeshPro>().text;

    /// <summary>
    /// Sums the absolute differences on the three axes and passes below 0.001, so rounding from
    /// rotations still matches.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) =>
        Assert.True(Math.Abs(expected.x - actual.x) + Math.Abs(expected.y - actual.y) + Math.Abs(expected.z - actual.z) < 1e-3, $"{expected} != {actual}");

    // Picks the item up, walks back to z 0, across to x and forward to the appliances' row (0.1 a frame), drops it.
    void Carry(string item, float x)
    {
        var p = At("player");
        Play("down " + item, "keys s", $"frames {Math.Round(p.z * 10)}", x > p.x ? "keys d" : "keys a",
            $"frames {Math.Round(Math.Abs(x - p.x) * 10)}", "keys w", "frames 35", "keys", "up", "frames 1");
    }

    void Travel(int years) => Play("down timemachine", "year " + years, "down timemachine", "frames 1");

    [Fact]
    public void StartLoadsTheKitchenInPlaceOfTheStartScreen()
    {
        Play("start");
        Assert.Null(Find("button"));
        Assert.NotNull(Find("player"));
    }

    [Fact]
    public void WalkMovesSpeedTimesFrameTimeAlongTheCameraYaw()
    {
        // Speed 5 for 0.02 s moves 0.1 a frame, so 10 frames go 1 unit. After a 90 degree turn, w
        // points along world x, taking x from 1 to 2.
        Play("start", "keys right", "frames 10");
        Near(new Vector3(1, 1, 0), At("player"));
        Play("turn 90", "keys w", "frames 10");
        Near(new Vector3(2, 1, 0), At("player"));
    }

    [Fact]
    public void CameraStandsOnThePlayerAndKeepsItsRotation()
    {
        Play("start", "turn 30", "keys w a", "frames 7");
        Assert.Equal(At("player"), At("camera"));
        Assert.Equal(30, Find("camera").transform.rotation.eulerAngles.y, 3);
    }

    [Fact]
    public void CarriedItemMovesWithTheGuideAndIsDroppedThere()
    {
        // One frame first, so every active script in the kitchen has had Start before the click.
        Play("start", "frames 1", "down item1", "keys a", "frames 5");
        var body = Find("item1").GetComponent<Rigidbody>();
        Assert.True(body.isKinematic);
        Assert.False(body.useGravity);
        var dropped = At("guide");
        Near(dropped, At("item1"));
        Play("up", "keys d", "frames 5");
        Assert.False(body.isKinematic);
        Assert.True(body.useGravity);
        Assert.Null(Find("item1").transform.parent);
        Near(dropped, At("item1"));
    }

    [Fact]
    public void TimeMachineClickTogglesThePrompt()
    {
        Play("start", "down timemachine");
        Assert.True(Find("prompt").activeInHierarchy);
        Play("down timemachine");
        Assert.False(Find("prompt").activeInHierarchy);
    }

    [Fact]
    public void TimeTravelAddsTheTypedYearsAndNothingForBlankOrText()
    {
        Play("start", "down timemachine", "year -5");
        Assert.Equal("1995", Year);
        // A blank year and a word that is not a number both leave 1995, which came from 2000 - 5.
        Play("year", "year soon");
        Assert.Equal("1995", Year);
    }

    [Fact]
    public void DefrosterTurnsItem0IntoFood3GoingBackFiveYears()
    {
        Play("start", "frames 1");
        Carry("item0", -4);
        Travel(-5);
        Assert.Null(Find("item0"));
        Near(new Vector3(-4, 1, 3), At("item3(Clone)"));
        Play("frames 1", "down item3(Clone)");
        Near(At("guide"), At("item3(Clone)"));
    }

    [Fact]
    public void DefrosterCooksNothingOnAnotherChangeOrForAnItemCarriedOut()
    {
        Play("start", "frames 1");
        Carry("item0", -4);
        Travel(-6);
        Assert.NotNull(Find("item0"));
        Play("down item0", "keys s", "frames 35", "keys");
        Travel(1);
        Assert.NotNull(Find("item0"));
        Assert.Null(Find("item3(Clone)"));
    }

    [Fact]
    public void StoveTurnsItems1And2IntoFood4AndDestroysWhatElseIsInside()
    {
        Play("start", "frames 1");
        // A plain collider placed at the stove after Start. Assert.False uses the implicit bool,
        // which is false once the object is destroyed.
        var stranger = new GameObject("stranger");
        stranger.AddComponent<Collider>();
        stranger.transform.position = At("stove");
        Carry("item1", 0);
        Carry("item2", 0);
        Travel(3);
        Assert.False(stranger);
        Assert.Null(Find("item1"));
        Assert.Null(Find("item2"));
        Near(new Vector3(0, 1, 3), At("item4(Clone)"));
    }

    [Fact]
    public void OvenTurnsItems3And4IntoFood5GoingForwardFourYears()
    {
        Play("start", "frames 1");
        Carry("item0", -4);
        Travel(-5);
        Carry("item1", 0);
        Carry("item2", 0);
        Travel(3);
        Carry("item3(Clone)", 4);
        Carry("item4(Clone)", 4);
        Travel(4);
        Assert.Null(Find("item3(Clone)"));
        Assert.Null(Find("item4(Clone)"));
        Near(new Vector3(4, 1, 3), At("item5(Clone)"));
    }
}
