// The host's part, as the Unity scenes and player would do it: builds the start screen and the Kitchen in code,
// steps the frames and turns typed lines into the player's keys and clicks.
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

var game = new Game();
// Reads until the input ends. An exception from a line is printed as its message and the loop goes
// on with the next line: an unknown command, a missing object, a number that does not parse or a
// missing argument.
for (string line; (line = Console.ReadLine()) != null;)
{
    try { game.Run(line); }
    catch (Exception e) { Console.WriteLine(e.Message); }
}

public class Game
{
    /// <summary>
    /// The object that got the last down command, kept so that up sends OnMouseUp to that same
    /// object.
    /// </summary>
    GameObject held;

    public Game()
    {
        Engine.scenes["Start"] = () => new GameObject("button").AddComponent<nextScene>();
        Engine.scenes["Kitchen"] = Kitchen;
        SceneManager.LoadScene("Start");
    }

    /// <summary>
    /// Every object stands at height 1. The position is set before the parent, and setting the
    /// parent keeps the world position, so the object stays at (x, 1, z) wherever the parent is.
    /// </summary>
    static GameObject Make(string name, float x, float z, GameObject parent = null)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, 1, z);
        g.transform.parent = parent?.transform;
        return g;
    }

    static void Kitchen()
    {
        var player = Make("player", 0, 0);
        var camera = Make("camera", 0, 0);
        // The guide starts at world (0, 1, 1.5) while the camera is at (0, 1, 0). As the camera's
        // child it keeps a local offset of 1.5 along the camera's facing and turns with it.
        var guide = Make("guide", 0, 1.5f, camera).transform;
        var movement = player.AddComponent<PlayerMovement>();
        movement.speed = 5;
        movement.cameras = camera.transform;
        camera.AddComponent<CameraFollow>().player = player.transform;
        var year = Make("year", 0, 8).AddComponent<TextMeshPro>();
        year.text = "2000";
        var machine = Make("timemachine", 0, -5);
        machine.AddComponent<Collider>();
        var prompt = Make("prompt", 0, -4);
        machine.AddComponent<TimeMachine>().prompt = prompt.AddComponent<Canvas>();
        // The button and the input field are children of the prompt, so hiding the prompt at the
        // end makes them inactive in hierarchy too.
        var skip = Make("yearbutton", 0, -4, prompt).AddComponent<TimeSkip>();
        skip.text = year;
        skip.inptxt = Make("yearinput", 0, -4, prompt).AddComponent<TMP_InputField>();
        prompt.SetActive(false);
        var foods = new GameObject[6];
        for (int i = 0; i < foods.Length; i++)
        {
            var food = foods[i] = new GameObject("item" + i);
            // The constructor listed the object in Engine.objects, and this removes it. So the
            // prefab gets no frames and no trigger checks, and Find cannot reach it; only copies
            // made by Instantiate join the scene.
            Engine.objects.Remove(food); // a prefab, out of the scene
            food.AddComponent<Ingredients>().id = i;
            food.AddComponent<Rigidbody>();
            food.AddComponent<Collider>();
            food.AddComponent<Locomotion>();
            food.AddComponent<ForceFix>();
        }
        void Appliance<T>(string name, float x) where T : Component, new()
        {
            var g = Make(name, x, 5);
            var box = g.AddComponent<Collider>();
            box.isTrigger = true;
            box.size = new Vector3(2, 2, 2);
            dynamic script = g.AddComponent<T>();
            script.foods = foods;
            script.guide = guide;
            script.Text = year;
        }
        Appliance<DefrosterScript>("defroster", -4);
        Appliance<StoveScript>("stove", 0);
        Appliance<OvenScript>("oven", 4);
        for (int i = 0; i < 3; i++)
        {
            var item = GameObject.Instantiate(foods[i], new Vector3(2 * i - 2, 1, -2), Quaternion.identity);
            // Instantiate names a copy item0(Clone) and so on. The first three are renamed item0
            // to item2 so that commands can address them; copies named by Instantiate alone keep
            // the suffix.
            item.name = foods[i].name;
            item.GetComponent<Locomotion>().guide = guide;
        }
    }

    static GameObject Find(string name) => Engine.objects.Find(g => g.name == name) ?? throw new ArgumentException("no object " + name);

    public void Run(string line)
    {
        // Empty entries are dropped, so a blank line gives no words and reaches the null case,
        // which does nothing.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "start":
                Find("button").SendMessage("Next");
                break;
            case "keys":
                // The set is replaced, not added to, so keys alone releases every key. Keys stay
                // held across frames until the next keys command.
                Input.keys = words.Skip(1).ToHashSet();
                break;
            case "turn":
                Find("camera").transform.rotation = Quaternion.Euler(0, float.Parse(words[1]), 0);
                break;
            case "frames":
                for (int i = int.Parse(words[1]); i > 0; i--) Engine.Frame(0.02f);
                break;
            case "down":
                held = Find(words[1]);
                held.SendMessage("OnMouseDown");
                break;
            case "up":
                // The implicit bool check skips an object destroyed since it was clicked, and held
                // is cleared either way.
                if (held) held.SendMessage("OnMouseUp");
                held = null;
                break;
            case "year":
                if (!Find("prompt").activeInHierarchy) throw new InvalidOperationException("the prompt is hidden");
                // The words after year are joined, so year alone puts empty text in the field
                // before YearChange is sent.
                Find("yearinput").GetComponent<TMP_InputField>().text = string.Join(" ", words.Skip(1));
                Find("yearbutton").SendMessage("YearChange");
                break;
            case "show":
                if (Engine.objects.Find(g => g.name == "year") is GameObject year)
                    Console.WriteLine($"year {year.GetComponent<TextMeshPro>().text}, prompt {(Find("prompt").activeInHierarchy ? "shown" : "hidden")}");
                foreach (var g in Engine.objects) Console.WriteLine($"{g.name} {g.transform.position}");
                break;
            default:
                throw new ArgumentException("unknown command " + words[0]);
        }
    }
}
