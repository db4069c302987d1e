// The host's part: builds the game's scene in code, as the Unity project holds it, and plays it
// from typed input: each line is one frame of one second, its words the keys held in it.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds level 0 as a list of game objects and plays it one typed line at a time. Begin maps the
/// "load" button to the b key, registers Level0 as level 0 and loads it. Level0 creates seven
/// hinged hand parts tagged Hand, a spawner holding two food prefabs, a mouth, a ten-second timer,
/// three texts and a reload object. Step turns the words "hit" and "fall" into the contact messages
/// that physics would send, runs a one-second frame with every word held as a key, and reports the
/// hinges, things, shown texts and timer as one line. Main runs Step on each line of standard input
/// until it ends.
/// </summary>
public static class Program
{
    // Level 0: the hand, the food and its spawner, the mouth, the timer, the texts and the reload.
    public static void Level0()
    {
        foreach (var flipper in new[] { typeof(ArmFlipper), typeof(HandFlipper), typeof(ThumbFlipper), typeof(IndexFingerFlipper),
                                        typeof(MidFingerFlipper), typeof(RingFingerFlipper), typeof(LittleFingerFlipper) })
        {
            // Each part is named after its flipper type without the word Flipper, so HandFlipper
            // gives the object "Hand" that Step's hit uses; Rigidbody and HingeJoint come first so
            // they already exist when the flipper is added and sent Awake.
            var part = new GameObject(flipper.Name.Replace("Flipper", "")) { tag = "Hand" };
            part.AddComponent(typeof(Rigidbody));
            part.AddComponent(typeof(HingeJoint));
            part.AddComponent(flipper);
        }
        var spawner = (Spawner)new GameObject("Spawner").AddComponent(typeof(Spawner));
        spawner.transform.position = new Vector3(0, 5, 0);
        spawner.eatThing = new[] { Food("Apple"), Food("Cheese") };
        new GameObject("Mouth").AddComponent(typeof(DestroyTrigger));
        var timer = new GameObject("Timer");
        timer.AddComponent(typeof(TextMesh));
        ((GUITimer)timer.AddComponent(typeof(GUITimer))).countDownSeconds = 10;

        var instructions = (TextRendererOffButton)Text("Instructions", "space: arm and food, a: hand, t: thumb, h j k l: fingers; click", true)
            .AddComponent(typeof(TextRendererOffButton));
        // The engine fills no fields by itself, so each text component is handed its own
        // MeshRenderer here.
        instructions.tMeshRenderer = (MeshRenderer)instructions.GetComponent(typeof(MeshRenderer));
        var message = (TextRendererOffButton)Text("Message", "feed the mouth before 00:00", false).AddComponent(typeof(TextRendererOffButton));
        message.tMeshRenderer = (MeshRenderer)message.GetComponent(typeof(MeshRenderer));
        message.RenderMesh = false;
        var title = (TextRendererOn)Text("Title", "Hand to Mouth", false).AddComponent(typeof(TextRendererOn));
        title.tMeshRenderer = (MeshRenderer)title.GetComponent(typeof(MeshRenderer));
        title.RenderMesh = true;
        new GameObject("Reload").AddComponent(typeof(Reload));
    }

    // A food prefab: kept out of the scene, copied in by the spawner.
    static GameObject Food(string name)
    {
        var food = new GameObject(name) { tag = "Thing" };
        foreach (var type in new[] { typeof(Rigidbody), typeof(Collider), typeof(AudioSource), typeof(AudioPlayer), typeof(Sticky) })
            food.AddComponent(type);
        // The GameObject constructor puts every new object in the scene; removing the prefab keeps
        // frames from starting or updating its components, and searches for the tag Thing find
        // only spawned copies.
        Engine.scene.Remove(food);
        return food;
    }

    static GameObject Text(string name, string text, bool shown)
    {
        var o = new GameObject(name);
        ((TextMesh)o.AddComponent(typeof(TextMesh))).text = text;
        ((MeshRenderer)o.AddComponent(typeof(MeshRenderer))).enabled = shown;
        return o;
    }

    public static void Begin()
    {
        // Input.GetButtonDown reads this table by indexer, so the mapping has to exist before any
        // frame asks for it.
        Input.buttons["load"] = "b";
        // Engine.Load and every later reload run this same method on an emptied scene, so a reload
        // rebuilds every object afresh.
        Engine.levels[0] = Level0;
        Engine.Load(0);
    }

    // One frame: the contacts that Unity's physics would send ("hit", "fall"), then the keys held.
    public static string Step(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Copies are appended as they spawn, so FindLast gives the newest; with none, hit and fall
        // do nothing.
        var thing = Engine.scene.FindLast(o => o.tag == "Thing");
        if (thing != null && words.Contains("hit"))
            thing.SendMessage("OnCollisionEnter", new Collision { gameObject = Find("Hand") });
        if (thing != null && words.Contains("fall"))
            Find("Mouth").SendMessage("OnTriggerEnter", thing.GetComponent(typeof(Collider)));
        // The contacts are sent before the frame so that its Update calls already see them; hit
        // and fall also stay among the held keys.
        Engine.Frame(1, words);

        var parts = Engine.scene.Where(o => o.tag == "Hand")
            .Select(o => o.name + " " + ((HingeJoint)o.GetComponent(typeof(HingeJoint))).spring.targetPosition);
        var things = Engine.scene.Where(o => o.tag == "Thing").Select(o =>
        {
            var joint = (FixedJoint)o.GetComponent(typeof(FixedJoint));
            return o.name + (joint == null ? " loose" : " stuck to " + joint.connectedBody.gameObject.name)
                + (((AudioSource)o.GetComponent(typeof(AudioSource))).played ? " sounded" : "");
        });
        var shown = Engine.scene.Select(o => (MeshRenderer)o.GetComponent(typeof(MeshRenderer))).Where(r => r != null && r.enabled)
            .Select(r => "\"" + ((TextMesh)r.GetComponent(typeof(TextMesh))).text + "\"");
        // A timer that has set no text yet shows the loaded level number instead.
        var timer = ((TextMesh)Find("Timer").GetComponent(typeof(TextMesh))).text ?? "level " + Application.loadedLevel;
        return timer + (Time.timeScale == 0 ? " frozen" : "")
            + " | " + string.Join(", ", parts) + " | things: " + string.Join(", ", things) + " | shown: " + string.Join(", ", shown);
    }

    static GameObject Find(string name) => Engine.scene.Find(o => o.name == name);

    static void Main()
    {
        Begin();
        string line;
        while ((line = Console.ReadLine()) != null) Console.WriteLine(Step(line));
    }
}
