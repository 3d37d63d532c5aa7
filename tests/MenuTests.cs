/*
 * Drives the main menu (scene 1) by keys and checks the [focused] marks in the screen dump and the
 * printed scene lines. S and W or the arrows move focus along a vertical list that wraps at both
 * ends, A moves to the gender choice and Return activates the focused entry. The entry order
 * Start, level select, Editor, Credits, Quit follows from how many S presses each test uses.
 */
using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{
    [Fact]
    public void Job01_Navigate()
    {
        var shown = Run(1, "key S", "key S", "screen");
        Assert.Contains("style EditorStyle [focused]", shown);
        // From Editor, three up presses pass Start and wrap to Quit.
        Assert.Contains("style QuitStyle [focused]", Then("key W", "key W", "key UpArrow", "screen"));
        shown = Then("key A", "screen");
        Assert.Contains("style FemaleIcon [focused]", shown);
        // Choosing the female icon also starts the right billboard animation and stops the left
        // one.
        Assert.Contains("[anim] RightBB play", shown);
        Assert.Contains("[anim] LeftBB stop", shown);
    }

    [Fact]
    public void Job02_Start()
    {
        Assert.Contains("[scene] 2", Run(1, "key Return", "wait 0.1"));
        Assert.Equal("Assets/Levels/levelOne.txt", StaticManager.mapName);
        // Return on Start plays level one, whose last block is GoalBlock: 104.
        Assert.NotNull(GameObject.Find("GoalBlock: 104"));
    }

    [Fact]
    public void Job03_LevelSelect()
    {
        // Only unlocked levels are listed; with two unlocked, S then Return picks level two.
        StaticManager.maxUnlockedLevel = 2;
        var shown = Run(1, "key S", "key Return", "screen");
        Assert.Contains("style Level2Style", shown);
        Assert.DoesNotContain("style Level3Style", shown);
        Assert.Contains("[scene] 2", Then("key S", "key Return"));
        Assert.Equal("Assets/Levels/levelTwo.txt", StaticManager.mapName);
    }

    [Fact]
    public void Job04_Credits()
    {
        Assert.Contains("style CreditText", Run(1, "key S", "key S", "key S", "key Return", "screen"));
        // Backspace closes the credits and leaves focus on the Credits entry.
        var shown = Then("key Backspace", "screen");
        Assert.DoesNotContain("CreditText", shown);
        Assert.Contains("style CreditsStyle [focused]", shown);
    }

    [Fact]
    public void Job05_Editor()
    {
        Assert.Contains("[scene] 3", Run(1, "key S", "key S", "key Return"));
        Assert.NotNull(GameObject.Find("Master"));
    }

    [Fact]
    public void Job06_Quit()
    {
        // W from Start wraps to Quit.
        Assert.Contains("[app] Quit", Run(1, "key W", "key Return"));
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void Job07_Gender()
    {
        Run(1, "key A", "key Return");
        Assert.Equal("Female", StaticManager.gender);
        Assert.NotNull(GameObject.Find("FemaleModel"));
        Assert.Null(GameObject.Find("MaleModel"));
        // The gender chosen on the menu carries into the game's player mesh.
        Then("key Return", "wait 0.1");
        Assert.NotNull(GameObject.Find("Player"));
        Assert.NotNull(GameObject.Find("FemaleMesh"));
        Assert.Null(GameObject.Find("MaleMesh"));
    }

    [Fact]
    public void LevelSelect_WrapsWithinUnlockedLevels()
    {
        StaticManager.maxUnlockedLevel = 3;
        // The level list wraps within the unlocked levels: W from level 1 goes to level 3 and S
        // goes back.
        Assert.Contains("style Level3Style [focused]", Run(1, "key S", "key Return", "key W", "screen"));
        Assert.Contains("style Level1Style [focused]", Then("key S", "screen"));
    }
}
