using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests run one at a time because the engine state is static (objects, held keys, time, level) and
/// is shared by every test.
/// </summary>
public class GameTests
{
    /// <summary>
    /// A death sets timeScale to 0 and leaves it there, which would make every later frame last 0
    /// s.
    /// </summary>
    public GameTests() => Time.timeScale = 1;

    static void Run(params string[] lines)
    {
        foreach (var line in lines) Play.Step(line);
    }

    static void Hold(string line, int frames) => Run(Enumerable.Repeat(line, frames).ToArray());
    static bool Shown(string name) => Play.Find(name).activeSelf;
    static Vector2 Velocity => Play.Find("Player").GetComponent<Rigidbody2D>().velocity;

    [Fact]
    public void MenuClampsTheSelectionAndStartsTheStory()
    {
        Play.Load("Menu");
        Run("DownArrow", "DownArrow", "DownArrow", "");
        Assert.True(Shown("Quit") && !Shown("Start"));
        Run("UpArrow", "UpArrow", "UpArrow", "");
        Assert.True(Shown("Start") && !Shown("Quit"));
        // Story loads only on the fourth frame after Space, so the Animator value is read while
        // Menu is still loaded.
        Run("Space", "", "");
        Assert.Equal(1, Play.Find("Menu").GetComponent<Animator>().integers["Play"]);
        Assert.Equal("Menu", Application.level);
        Run("");
        Assert.Equal("Story", Application.level);
    }

    [Fact]
    public void SpaceOnQuitQuits()
    {
        Play.Load("Menu");
        Run("DownArrow", "Space", "", "", "");
        Assert.True(Application.quit);
    }

    [Fact]
    public void StoryShowsEachSentenceThenLoadsLevel1()
    {
        Play.Load("Story");
        // The first frame runs Start, which shows Sentence1.
        Run("");
        for (var i = 1; i < 8; i++)
        {
            Assert.True(Shown("Sentence" + i));
            Run("click");
            Assert.True(!Shown("Sentence" + i) && Shown("Sentence" + (i + 1)));
        }
        Run("click");
        Assert.Equal("Level1", Application.level);
    }

    [Fact]
    public void PlayerRunsJumpsOnlyWhenGroundedBoostsAndReloads()
    {
        Play.Load("Level1");
        var player = Play.Find("Player");
        var movement = player.GetComponent<MovementScript>();
        Run("+Ground", "D");
        Assert.Equal(100, Velocity.x);
        Run("A W", "");
        // 300 equals jumpPower 1500 times the 0.2 s frame, since AddForce scales by deltaTime.
        Assert.Equal((0f, 300f), (Velocity.x, Velocity.y));
        Assert.True(Shown("DefaultReverse") && !Shown("Default"));
        // Ground is still being touched, so the OnTriggerStay2D it gets every frame should set
        // grounded again.
        movement.grounded = false;
        Run("");
        Assert.True(movement.grounded);
        Run("-Ground", "W S D", "");
        Assert.Equal((100f, 280f), (Velocity.x, Velocity.y));
        Assert.True(Shown("Jump") && !Shown("JumpReverse") && !Shown("DefaultReverse"));
        Hold("LeftShift", 3);
        // Each boosted frame adds 500 × 0.2 = 100, so 280 + 3 × 100 = 580.
        Assert.Equal(580, Velocity.y);
        var slider = Play.Find("Boost").GetComponent<Slider>();
        var drained = slider.value;
        Assert.True(drained < 5);
        Hold("", 3);
        Assert.True(slider.value > drained);
        Run("R");
        // R reloads Level1, which builds new objects, so Find returns a different Player.
        Assert.NotSame(player, Play.Find("Player"));
    }

    [Fact]
    public void BoostBarTurnsOrangeThenRed()
    {
        Play.Load("Level1");
        var fill = Play.Find("Fill").GetComponent<Image>();
        Run("");
        Assert.Equal((0, 255, 0), (fill.color.r, fill.color.g, fill.color.b));
        Hold("LeftShift", 20);
        Assert.Equal((244, 185, 66), (fill.color.r, fill.color.g, fill.color.b));
        Hold("LeftShift", 20);
        Assert.Equal((255, 0, 0), (fill.color.r, fill.color.g, fill.color.b));
    }

    [Fact]
    public void SpikeKillsAndReloadRevives()
    {
        Play.Load("Level1");
        Run("+Spike", "D");
        Assert.True(Shown("Restart"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Play.Find("Player").GetComponent<Rigidbody2D>().isKinematic);
        Assert.Equal(0, Velocity.x);
        Run("R", "");
        Assert.False(Shown("Restart"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TimerCountsDownAddsTimeAndKillsAtZero()
    {
        Play.Load("Level1");
        var text = Play.Find("TimeLeft").GetComponent<Text>();
        Run("");
        Assert.Equal("Time Left: 29", text.text);
        Hold("", 5);
        Assert.Equal("Time Left: 28", text.text);
        Run("+Timer");
        Assert.False(Shown("Timer"));
        Hold("", 5);
        Assert.Equal("Time Left: 32", text.text);
        // 160 frames are 32 s of play.
        Hold("", 160);
        Assert.False(Shown("Restart"));
        Hold("", 5);
        Assert.True(Shown("Restart"));
    }

    [Fact]
    public void DialogueHidesAfterTwoAndAHalfSeconds()
    {
        Play.Load("Level1");
        // At 0.2 s a frame, 13 frames are 2.6 s.
        Hold("", 13);
        Assert.True(Shown("Sentence"));
        Run("");
        Assert.False(Shown("Sentence"));
    }

    [Fact]
    public void ExitLoadsItsLevelForThePlayerOnly()
    {
        Play.Load("Level1");
        Play.Find("Player").tag = "Untagged";
        // Both touches come from a Player that is not tagged, so the level must stay the same.
        Run("+Exit", "-Exit");
        Assert.Equal("Level1", Application.level);
        Play.Find("Player").tag = "Player";
        Run("+Exit");
        Assert.Equal("Finish", Application.level);
    }

    [Fact]
    public void TheEndLoadsFinish()
    {
        Play.Load("Level1");
        Run("+TheEnd");
        Assert.Equal("Finish", Application.level);
    }

    [Fact]
    public void BackGoesToMenu()
    {
        Play.Load("Finish");
        Run("click");
        Assert.Equal("Menu", Application.level);
    }

    [Fact]
    public void MusicSurvivesLevelLoads()
    {
        Play.Load("Menu");
        // Music objects kept from earlier Menu loads stay in the list, so the last one is the one
        // this load made.
        var music = Engine.objects.FindLast(o => o.name == "Music");
        var menu = Play.Find("Menu");
        Play.Load("Story");
        Assert.Contains(music, Engine.objects);
        Assert.DoesNotContain(menu, Engine.objects);
    }
}
