// Plays the Unity engine's part for the game's scripts: builds each level's objects and wires the
// scripts' fields as its scene would, runs the frames, feeds the keys typed and prints what is shown.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Play
{
    static Action click;

    /// <summary>
    /// The order of this list fixes the indices that LoadLevel(int) and loadedLevel use: Menu 0,
    /// Story 1, Level1 2, Finish 3. It has to be set before the first Load.
    /// </summary>
    static Play()
    {
        Application.levels = new[] { "Menu", "Story", "Level1", "Finish" };
        Application.build = Build;
    }

    public static void Main()
    {
        Load("Menu");
        string line;
        // Stops at the end of input, or once a script has called Application.Quit.
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            Step(line);
            Console.WriteLine(Show());
        }
    }

    internal static void Load(string level) => Application.LoadLevel(level);

    internal static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

    // One frame of 0.2 s from a line: keys held, "click", "+Name" / "-Name" for the player's touches.
    internal static void Step(string line)
    {
        // A key counts as held only on the line that names it, so it has to be repeated on every
        // line to stay down.
        Input.held.Clear();
        // Key names are case-sensitive, and one that KeyCode lacks makes Enum.Parse throw
        // ArgumentException.
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // A "click" does nothing in a level whose Build left click null.
            if (word == "click") click?.Invoke();
            else if (word[0] == '+' || word[0] == '-') Engine.Touch(Find("Player"), Find(word.Substring(1)), word[0] == '+');
            else Input.held.Add(Enum.Parse<KeyCode>(word));
        }
        // The touches queued above are delivered inside this frame, before Update runs.
        Engine.Frame(0.2f);
    }

    /// <summary>
    /// Only active objects are listed, and the first component matched decides the form, e.g.
    /// "Player(100,0)" or "Boost=5.0".
    /// </summary>
    internal static string Show() => Application.level + ": " + string.Join(" ", Engine.objects.Where(o => o.activeSelf).Select(o =>
        o.GetComponent<Rigidbody2D>() is Rigidbody2D body ? o.name + body.velocity
        : o.GetComponent<Slider>() is Slider slider ? $"{o.name}={slider.value:0.0}"
        : o.GetComponent<Image>() is Image image ? $"{o.name}=({image.color.r},{image.color.g},{image.color.b})"
        : o.GetComponent<Text>() is Text text ? text.text
        : o.name));

    /// <summary>
    /// The GameObject constructor registers the object in Engine.objects, so Build needs no other
    /// step to make it take part in frames.
    /// </summary>
    static GameObject Make(string name, bool active = true, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        made.SetActive(active);
        return made;
    }

    static void Build(string level)
    {
        // Clears the handler so a click can't reach a script from the level that has just been
        // unloaded.
        click = null;
        switch (level)
        {
            case "Menu":
                Make("Music").AddComponent<DontDestroyOnLoad>();
                var menu = Make("Menu").AddComponent<QuitGame>();
                menu.anim = menu.gameObject.AddComponent<Animator>();
                menu.up = Make("Start");
                menu.down = Make("Quit");
                break;
            case "Story":
                var story = Make("Story").AddComponent<Story>();
                // All eight start hidden, and the Story script shows them one at a time.
                story.dialogue = Enumerable.Range(1, 8).Select(i => Make("Sentence" + i, false)).ToArray();
                click = story.Next;
                break;
            case "Level1":
                // The tag matters because the exit only reacts to an object tagged Player.
                var player = Make("Player", tag: "Player");
                var body = player.AddComponent<Rigidbody2D>();
                // Trigger passes the other object's Collider2D with each message, so every object
                // that can be touched needs one.
                player.AddComponent<Collider2D>();
                var movement = player.AddComponent<MovementScript>();
                var death = player.AddComponent<Death>();
                var timer = player.AddComponent<Timer>();
                player.AddComponent<TheEnd>();
                movement.rb2d = body;
                movement.speed = 10;
                movement.jumpPower = 1500;
                movement.boostPower = 500;
                movement.boostAmount = 5;
                movement.Default = Make("Default");
                movement.DefaultReverse = Make("DefaultReverse", false);
                movement.Jump = Make("Jump", false);
                movement.JumpReverse = Make("JumpReverse", false);
                death.player = movement;
                death.rb2d = body;
                death.restart = Make("Restart", false);
                timer.death = death;
                timer.time = 30;
                timer.timeLeft = Make("TimeLeft").AddComponent<Text>();
                var boost = Make("Boost").AddComponent<Slider>();
                movement.boostSlider = boost;
                var color = boost.gameObject.AddComponent<Color>();
                color.boost = boost;
                color.Fill = Make("Fill").AddComponent<Image>();
                var dialogue = Make("Dialogue").AddComponent<Dialogue>();
                dialogue.player = movement;
                dialogue.PLAYER = player;
                dialogue.Sentence = Make("Sentence", false);
                var exit = Make("Exit");
                exit.AddComponent<Collider2D>();
                exit.AddComponent<End>().Level = "Finish";
                // Each tag equals its name, so a script can tell by tag which object it touched.
                foreach (var name in new[] { "Ground", "Spike", "Timer", "TheEnd" })
                    Make(name, tag: name).AddComponent<Collider2D>();
                break;
            case "Finish":
                click = Make("Back").AddComponent<QuitGame1>().Quit;
                break;
        }
    }
}
