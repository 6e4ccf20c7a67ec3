/*
 * Plays the game through text commands sent to Host and checks the UI by object name through
 * Scenes.Find: stat texts, sprite names, panel images, the button's state and the effect markers.
 * Each test starts the host and usually enters Scene1 with "play". It then lets time pass with
 * "wait" or answers the current panel with "+" or "-". WaitUntil and Drive poll in 0.125-second
 * steps up to a cap, so a state that never comes fails an assertion instead of looping forever.
 * Several tests write the static Balance and PlayerStats instances directly before acting.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The scripts keep static instances, so one scene runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs and the rules they rest on, played through play/'s scenes and commands.
/// </summary>
public class GameTests
{
    // Jobs

    [Fact]
    public void PlayLoadsScene1()
    {
        Host.Start();
        // Host.Start leaves the splash scene active, and a command that succeeds returns null.
        Assert.Equal("SplashScreen", SceneManager.GetActiveScene().name);
        Assert.Null(Host.Execute("play"));
        Assert.Equal("Scene1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SceneStartsWithTheStatsDayOneAndTheDayWorld()
    {
        Play();
        Assert.Equal("10 0/10 5/10 5/10 1", $"{Text("TextMoney")} {Text("TextFatigue")} {Text("TextFun")} {Text("TextLove")} {Text("TextDay")}");
        Assert.Equal("house-day bar-day shop-day", $"{SpriteName("Building0")} {SpriteName("Building1")} {SpriteName("Building2")}");
        Assert.Equal("ana", SpriteName("Character0"));
        Assert.Equal("sun cloud", $"{SpriteName("SunOrMoon")} {SpriteName("CloudOrStars")}");
        Assert.Equal(Color.white, Scenes.Find<SpriteRenderer>("Background").color);
        // A plain "wait" lets time run, and the cloud's z rotation must change across it.
        float cloud = Scenes.Find<Transform>("CloudOrStars").eulerAngles.z;
        Host.Execute("wait");
        Assert.NotEqual(cloud, Scenes.Find<Transform>("CloudOrStars").eulerAngles.z);
    }

    [Fact]
    public void EachBandOfTheRoadShowsItsPanel()
    {
        Play();
        Assert.Equal("ana", Scenes.Find<Image>("InteractionImage").sprite.name);
        // The greeting's answer is one of two texts, so either is accepted.
        Assert.Contains(Text("PlayerAnswer0"), new[] { "Hello!", "Hi there!" });
        Assert.True(Clickable());
        // Declining the greeting moves on to the bar. Its panel shows before the button can be
        // clicked.
        Host.Execute("-");
        WaitUntil(() => Scenes.Find<Image>("InteractionImage").sprite.name == "bar-day");
        Assert.Equal("The bar is open.", Text("InteractionText"));
        Assert.False(Clickable());
    }

    [Fact]
    public void AnAcceptedGreetingAsksAQuestionAndTheAnswerCounts()
    {
        Play();
        Host.Execute("+");
        WaitUntil(Clickable);
        Assert.Equal("Are you new in town?", Text("InteractionText"));
        float angle = PlayerAngle();
        Host.Execute("+");
        // Love and fun each rise by one or two. Money goes 10→9, fatigue 0→1, and the first
        // character's interaction count goes 0→1.
        Assert.Contains(Text("TextLove"), new[] { "6/10", "7/10" });
        Assert.Contains(Text("TextFun"), new[] { "6/10", "7/10" });
        Assert.Equal("9 1/10", $"{Text("TextMoney")} {Text("TextFatigue")}");
        Assert.Equal(1, Balance._balanceClass.CharacterBalanceList[0].NumbersInteractions);
        Assert.NotEqual(angle, PlayerAngle());
    }

    [Fact]
    public void ABuildingsPlusAppliesItsEffects()
    {
        Play();
        // Declining skips to the bar, whose "+" gives money 10→8, fatigue 0→1, fun 5→7 and love
        // 5→6.
        Host.Execute("-");
        WaitUntil(Clickable);
        Host.Execute("+");
        Assert.Equal("8 1/10 7/10 6/10", $"{Text("TextMoney")} {Text("TextFatigue")} {Text("TextFun")} {Text("TextLove")}");
    }

    [Fact]
    public void TheHouseAddsADayOrTurnsDayIntoNightAndBack()
    {
        Play();
        DriveToTheHouse();
        // The first house visit, answered "+", moves the day from 1 to 2.
        Host.Execute("+");
        Assert.Equal("2", Text("TextDay"));

        DriveToTheHouse();
        Host.Execute("-");
        // A quarter second into the "-" answer, the fade is still partly opaque, yet the
        // background and sprites have already switched to night.
        Host.Execute("wait 0.25");
        Assert.True(Scenes.Find<Image>("Fade").color.a > 0f);
        Assert.Equal(Color.black, Scenes.Find<SpriteRenderer>("Background").color);
        Assert.Equal("moon stars house-night bar-night shop-night", $"{SpriteName("SunOrMoon")} {SpriteName("CloudOrStars")} {SpriteName("Building0")} {SpriteName("Building1")} {SpriteName("Building2")}");
        // The night character only shows once the fade is fully clear.
        WaitUntil(() => Scenes.Find<Image>("InteractionImage").sprite.name == "dario");
        Assert.Equal(0f, Scenes.Find<Image>("Fade").color.a);
        Drive("-", "-", "-", () => Scenes.Find<Image>("InteractionImage").sprite.name == "bar-night");

        DriveToTheHouse();
        // A third visit at night shows the night house. "-" then switches back to day at once,
        // with no wait.
        Assert.Equal("house-night", Scenes.Find<Image>("InteractionImage").sprite.name);
        Host.Execute("-");
        Assert.Equal("sun cloud house-day", $"{SpriteName("SunOrMoon")} {SpriteName("CloudOrStars")} {SpriteName("Building0")}");
    }

    [Fact]
    public void AChangeShowsItsEffectsForTwoSeconds()
    {
        Play();
        Host.Execute("-");
        WaitUntil(Clickable);
        Host.Execute("+");
        // "text 8" is the content of TextEffect next to the three active markers.
        Assert.Equal("FunEffect LoveEffect MoneyEffect text 8", Effects());
        Host.Execute("wait 1.5");
        Assert.Equal("FunEffect LoveEffect MoneyEffect text 8", Effects());
        Host.Execute("wait 0.5");
        // The markers are still shown after 1.5 s and gone by 2 s in total.
        Assert.Equal(string.Empty, Effects());
    }

    [Fact]
    public void BadAnswersEndOnTheDiedCanvasAndRestartStartsAfresh()
    {
        Play();
        // Accepts each greeting and answers questions and buildings with "-" until the died canvas
        // shows, here still on day 1.
        Drive("+", "-", "-", () => Scenes.Find<Text>("DiedDay").gameObject.activeInHierarchy);
        Assert.Equal("1", Text("DiedDay"));
        float angle = PlayerAngle();
        // After death the player no longer turns.
        Host.Execute("wait");
        Assert.Equal(angle, PlayerAngle());

        // "restart" hides the died canvas and puts the stats back to their starting values.
        Assert.Null(Host.Execute("restart"));
        Assert.False(Scenes.Find<Transform>("CanvasDied").gameObject.activeSelf);
        Assert.Equal("10 5/10 5/10 1", $"{Text("TextMoney")} {Text("TextFun")} {Text("TextLove")} {Text("TextDay")}");
    }

    // Rules the jobs rest on

    [Theory]
    [InlineData(0, "Are you new in town?")]
    [InlineData(1, "Coffee tomorrow?")]
    [InlineData(2, "Dinner tonight, just us?")]
    public void TheInteractionCountPicksTheStageOfTheQuestion(int interactions, string question)
    {
        Play();
        // Set before accepting, the count picks the question's stage: 0, 1 and 2 map to the three
        // texts below.
        Balance._balanceClass.CharacterBalanceList[0].NumbersInteractions = interactions;
        Host.Execute("+");
        WaitUntil(Clickable);
        Assert.Equal(question, Text("InteractionText"));
    }

    [Fact]
    public void LoveFunAndFatigueStopAtTen()
    {
        Play();
        // Starting from 9.5, a rise of one or two would pass ten, yet each text must read 10/10.
        PlayerStats._playerStats.Love = 9.5f;
        PlayerStats._playerStats.Fun = 9.5f;
        PlayerStats._playerStats.Fatigue = 9.5f;
        Host.Execute("+");
        WaitUntil(Clickable);
        Host.Execute("+");
        Assert.Equal("10/10 10/10 10/10", $"{Text("TextLove")} {Text("TextFun")} {Text("TextFatigue")}");
    }

    [Theory]
    [InlineData("Fun", 0.5f, "-", true)]
    [InlineData("Love", 0.5f, "-", true)]
    [InlineData("Money", 1f, "+", true)]
    [InlineData("Fatigue", -5f, "+", false)]
    public void FunLoveOrMoneyAtZeroEndTheGameAndFatigueDoesNot(string stat, float value, string answer, bool dies)
    {
        Play();
        // Reflection sets the property of that name on the instance, so each stat string must
        // match a PlayerStats property. Money 1 with "+" reaches 0, since an accepted answer costs
        // one, as the 10→9 check shows.
        typeof(PlayerStats).GetProperty(stat).SetValue(PlayerStats._playerStats, value);
        Host.Execute("+");
        WaitUntil(Clickable);
        Host.Execute(answer);
        Assert.Equal(dies, Scenes.Find<Transform>("CanvasDied").gameObject.activeSelf);
    }

    [Fact]
    public void AClickBeforeTheMotorHasStoppedChangesNothing()
    {
        Play();
        WaitUntil(() => Scenes.Find<Image>("InteractionImage").sprite.name == "bar-day");
        float angle = PlayerAngle();
        // A refused click returns a message instead of null, and it changes neither money nor
        // fatigue.
        Assert.Equal("the + button can't be clicked now", Host.Execute("+"));
        Assert.Equal("10 0/10", $"{Text("TextMoney")} {Text("TextFatigue")}");
        Host.Execute("wait 0.25");
        // The player keeps turning after the refused click.
        Assert.NotEqual(angle, PlayerAngle());
    }

    [Fact]
    public void ADeclinedGreetingOpensNoQuestionAtTheTrigger()
    {
        Play();
        Host.Execute("-");
        Host.Execute("wait 1.5");
        // By now the player's angle must be below 330 degrees, yet no question text appears.
        Assert.True(PlayerAngle() < 330f);
        Assert.Equal(string.Empty, Text("InteractionText"));
        Assert.False(Clickable());
    }

    [Fact]
    public void ACharacterThatDoesNotAppearLeavesNothingToClick()
    {
        Host.Start();
        // Scene1 is loaded directly, and the flag is cleared before any time passes.
        SceneManager.LoadScene("Scene1");
        Balance._balanceClass.CharacterBalanceList[0].IsAppear = false;
        Host.Execute("wait 0.125");
        Assert.False(Scenes.Find<Image>("InteractionImage").enabled);
        Assert.False(Clickable());
    }

    private static void Play()
    {
        Host.Start();
        Host.Execute("play");
    }

    private static string Text(string name) => Scenes.Find<Text>(name).text;

    private static string SpriteName(string name) => Scenes.Find<SpriteRenderer>(name).sprite.name;

    private static float PlayerAngle() => Scenes.Find<Transform>("Player").eulerAngles.z;

    private static bool Clickable() => Scenes.Find<Button>("Button0").interactable;

    private static string Effects()
    {
        string effects = string.Empty;
        foreach (string effect in new[] { "FunEffect", "LoveEffect", "MoneyEffect" })
        {
            // Each active marker adds its name and a space. The final Trim makes the result empty
            // when nothing shows.
            effects += Scenes.Find<Transform>(effect).gameObject.activeSelf ? effect + " " : string.Empty;
        }
        return (effects + (Scenes.Find<Text>("TextEffect").gameObject.activeSelf ? "text " + Text("TextEffect") : string.Empty)).Trim();
    }

    private static void WaitUntil(Func<bool> condition)
    {
        // 400 steps of 0.125 s give up to 50 seconds of game time.
        for (int step = 0; step < 400 && !condition(); step++)
        {
            Host.Execute("wait 0.125");
        }
        // Checking again makes a timeout fail here rather than pass silently.
        Assert.True(condition());
    }

    /// <summary>
    /// Lets time run and, at each panel that can be clicked, gives the greeting's, the question's
    /// or the building's answer, until the condition holds.
    /// </summary>
    private static void Drive(string greeting, string question, string building, Func<bool> until)
    {
        // Only the waits advance time, so the 2000-step cap allows at most 250 seconds.
        for (int step = 0; step < 2000 && !until(); step++)
        {
            if (!Clickable())
            {
                // While the button is disabled, nothing can be answered, so time runs on.
                Host.Execute("wait 0.125");
            }
            else if (Scenes.Find<Image>("InteractionHidden").enabled)
            {
                // An enabled InteractionHidden image marks the panel as a greeting.
                Host.Execute(greeting);
            }
            else
            {
                // A first answer of "Go in" marks a building panel, and any other text marks a
                // question.
                Host.Execute(Text("PlayerAnswer0") == "Go in" ? building : question);
            }
        }
        Assert.True(until());
    }

    private static void DriveToTheHouse()
    {
        // Stops as soon as the house panel is clickable, so the caller's next command answers the
        // house.
        Drive("-", "-", "-", () => Clickable() && Scenes.Find<Image>("InteractionImage").sprite.name.StartsWith("house"));
    }
}
