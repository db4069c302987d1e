/*
 * Drives the game through Program.Step, one frame per call, and checks what the scene holds
 * afterwards: hinge springs, spawned copies, joints, sounds, destroyed objects, timer text, time
 * scale and shown texts. The constructor resets the shared static state that an earlier test may
 * have changed, then reloads level 0 through Program.Begin.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// One class: the engine's scene and time are static. Each test starts on a fresh level 0.
public class GameTests
{
    public GameTests()
    {
        // An earlier test may end at time-up with the scale at 0, under which Time.time never
        // advances.
        Time.timeScale = 1;
        Engine.Frame(0); // lets go of the keys that the last test held
        Program.Begin();
    }

    static GameObject Find(string name) => Engine.scene.Find(o => o.name == name);
    static string Text(string name) => ((TextMesh)Find(name).GetComponent(typeof(TextMesh))).text;
    static MeshRenderer Renderer(string name) => (MeshRenderer)Find(name).GetComponent(typeof(MeshRenderer));
    /// <summary>
    /// Spawned copies are appended to the scene, so the last Thing is the newest; null when none is
    /// left.
    /// </summary>
    static GameObject NewestThing() => Engine.scene.FindLast(o => o.tag == "Thing");

    [Fact]
    public void EachFlipperKeyBendsOnlyItsOwnHinge()
    {
        var keys = new Dictionary<string, string> { ["Arm"] = "space", ["Hand"] = "a", ["Thumb"] = "t",
            ["IndexFinger"] = "h", ["MidFinger"] = "j", ["RingFinger"] = "k", ["LittleFinger"] = "l" };
        foreach (var (part, key) in keys)
        {
            Program.Step(key);
            foreach (var other in keys.Keys)
            {
                var spring = ((HingeJoint)Find(other).GetComponent(typeof(HingeJoint))).spring;
                Assert.Equal(other == part ? -45f : 0f, spring.targetPosition);
                Assert.Equal(10f, spring.spring);
                Assert.Equal(1f, spring.damper);
            }
            // A line with no words releases every key, so this checks that the hinge returns to 0
            // on release.
            Program.Step("");
            Assert.Equal(0f, ((HingeJoint)Find(part).GetComponent(typeof(HingeJoint))).spring.targetPosition);
        }
    }

    [Fact]
    public void EachPressOfSpaceSpawnsOneCopyOfAPrefabAtTheSpawner()
    {
        Program.Step("space");
        // GetKeyDown is true only when a key is held now and was not held the frame before, so
        // holding space for a second frame is no new press, while pressing it again after an empty
        // line is.
        Program.Step("space");
        Assert.Single(Engine.scene.FindAll(o => o.tag == "Thing"));
        Program.Step("");
        Program.Step("space");
        var things = Engine.scene.FindAll(o => o.tag == "Thing");
        Assert.Equal(2, things.Count);
        foreach (var thing in things)
        {
            Assert.Contains(thing.name, new[] { "Apple(Clone)", "Cheese(Clone)" });
            Assert.Equal(Find("Spawner").transform.position, thing.transform.position);
        }
    }

    [Fact]
    public void FoodThatHitsTheHandSticksToItAndSounds()
    {
        Program.Step("space");
        Program.Step("hit");
        var joint = (FixedJoint)NewestThing().GetComponent(typeof(FixedJoint));
        Assert.Same(Find("Hand").GetComponent(typeof(Rigidbody)), joint.connectedBody);
        Assert.Equal(10f, joint.breakForce);
        Assert.Equal(10f, joint.breakTorque);
        Assert.True(((AudioSource)NewestThing().GetComponent(typeof(AudioSource))).played);

        Program.Step("space");
        // Sent directly so that this thing meets the Mouth rather than the Hand, which is expected
        // to leave it without a joint.
        NewestThing().SendMessage("OnCollisionEnter", new Collision { gameObject = Find("Mouth") });
        Assert.Null(NewestThing().GetComponent(typeof(FixedJoint)));
    }

    [Fact]
    public void OnlyThingsThatFallInTheMouthAreDestroyed()
    {
        Program.Step("space");
        Program.Step("fall");
        Assert.Null(NewestThing());

        // An untagged object, unlike a Thing, is expected to survive the mouth's trigger.
        var rock = new GameObject("Rock");
        Find("Mouth").SendMessage("OnTriggerEnter", rock.AddComponent(typeof(Collider)));
        Assert.Contains(rock, Engine.scene);
    }

    [Fact]
    public void TimerCountsDownFreezesAtZeroAndBReloads()
    {
        Program.Step("");
        Assert.Equal("00:10", Text("Timer"));
        for (int i = 0; i < 10; i++) Program.Step("");
        Assert.Equal("00:00", Text("Timer"));
        Assert.Equal(0f, Time.timeScale);
        var time = Time.time;
        Program.Step("");
        // With the scale at 0, Frame adds 1 × 0 seconds, so the time stays put.
        Assert.Equal(time, Time.time);

        var timer = Find("Timer");
        Program.Step("b");
        // A reload runs at the end of the frame in which b is pressed and rebuilds level 0, so the
        // Timer found afterwards is a new object.
        Assert.NotSame(timer, Find("Timer"));
        Assert.Equal(1f, Time.timeScale);
        Program.Step("");
        Program.Step("");
        Assert.Equal("00:09", Text("Timer"));
    }

    [Fact]
    public void BBeforeTimeUpReloadsOncePerPress()
    {
        Program.Step("space");
        Program.Step("");
        Program.Step("b");
        Assert.Null(NewestThing());
        // b is still held from the frame before, so these two frames hold it without pressing it
        // again.
        Program.Step("b");
        Program.Step("b");
        Assert.Equal("00:09", Text("Timer"));
    }

    [Fact]
    public void ClickHidesInstructionsAndShowsTheMessageThatAsksForBAtTimeUp()
    {
        Assert.False(Renderer("Message").enabled);
        // Input.GetMouseButtonDown(0) reads the key named mouse0.
        Program.Step("mouse0");
        Assert.False(Renderer("Instructions").enabled);
        Assert.True(Renderer("Message").enabled);
        for (int i = 0; i < 10; i++) Program.Step("");
        Assert.Equal("hit b to reload", Text("Message"));
    }

    [Fact]
    public void SpaceShowsTheTitle()
    {
        Assert.False(Renderer("Title").enabled);
        Program.Step("space");
        Assert.True(Renderer("Title").enabled);
    }
}
