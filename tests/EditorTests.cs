/*
 * Drives the level editor scene (scene 3) through HostTest's Run and Then, which start the host
 * and feed it typed commands, and checks the printed lines, listed objects and map files under
 * Assets/Levels/Editor. Blocks are identified by their listed position, and the checks show column
 * c of row r at (c - 2, 0, r), so a click or an expected position names one block. Maps are
 * tab-separated rows of five tokens. Each test gets a fresh copy of the levels folder, so files
 * written or deleted here do not carry into other tests.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class EditorTests : HostTest
{
    /// <summary>
    /// Default save target; the save tests read it back and compare the exact text, one line per
    /// row.
    /// </summary>
    const string Saved = "Assets/Levels/Editor/DefaultMap.txt";

    /// <summary>
    /// Counts entries such as "x (0, 0, 3)"; requiring a space and parenthesis right after the type
    /// keeps out longer names that merely begin with the same letters.
    /// </summary>
    static int Blocks(string type) => Engine.List(type).Count(o => o.StartsWith(type + " ("));

    [Fact]
    public void Job23_NewLevel()
    {
        // Typing 10 into field 0 and generating is expected to give ten rows of five plain blocks,
        // hence 50.
        Run(3, "type 0 10", "button Generate");
        Assert.Equal(50, Blocks("x"));
        Assert.Contains("box \"Block Manager\"", Then("wait 0.1", "screen"));
    }

    [Fact]
    public void Job24_LoadExisting()
    {
        // Two rows: five spawn blocks, then x, d, x, h, g.
        File.WriteAllText("Assets/Levels/Editor/mine.txt", "s\ts\ts\ts\ts\nx\td\tx\th\tg\n");
        var shown = Run(3, "button Load", "button mine.txt", "screen");
        Assert.Contains("label \"Mapname: \\nmine.txt\"", shown);
        Assert.Contains("button \"Test\"", shown);
        Then("button Load");
        Assert.Equal(5, Blocks("s"));
        // The d is column 1 of row 1, so x = 1 - 2 = -1 and z = 1.
        Assert.Contains("d (-1, 0, 1)", Then("objects d"));
        // Reopens the list, picks mine.txt and deletes it; the file must be gone from disk.
        Then("button Load level", "button mine.txt", "button Delete");
        Assert.False(File.Exists("Assets/Levels/Editor/mine.txt"));
        // A CRLF line ending must still let the final g load as a goal block.
        File.WriteAllText("Assets/Levels/Editor/crlf.txt", "x\tx\tx\tx\tg\r\n");
        Then("button crlf.txt", "button Load");
        Assert.Equal(1, Blocks("g"));
    }

    [Fact]
    public void Job25_Select()
    {
        // "click x z" selects the block at that position; it is printed with a halo and field 2 is
        // expected to show 3.
        var shown = Run(3, "type 0 10", "button Generate", "click 0 3", "objects x", "screen");
        Assert.Contains("x (0, 0, 3) halo", shown);
        Assert.Contains("field 2 \"3\"", shown);
        // The first control-click replaces the plain-click selection, since (0, 0, 3) loses its
        // halo, and the second adds to it.
        shown = Then("ctrl-click 1 4", "ctrl-click 2 4", "objects x");
        Assert.DoesNotContain("x (0, 0, 3) halo", shown);
        Assert.Contains("x (1, 0, 4) halo", shown);
        Assert.Contains("x (2, 0, 4) halo", shown);
        Assert.DoesNotContain("halo", Then("button Deselect", "objects x"));
    }

    [Fact]
    public void Job26_ChangeType()
    {
        // Button D turns the selected block into a d block.
        Run(3, "type 0 10", "button Generate", "click 0 3", "button D");
        Assert.Contains("d (0, 0, 3)", Then("objects d"));
        // A type button changes every selected block at once.
        Then("ctrl-click 1 4", "ctrl-click 2 4", "button J");
        var shown = Then("objects j");
        Assert.Contains("j (1, 0, 4)", shown);
        Assert.Contains("j (2, 0, 4)", shown);
        // 50 blocks minus the three changed ones leaves 47 plain blocks.
        Assert.Equal(47, Blocks("x"));
    }

    [Fact]
    public void Job27_Rows()
    {
        // Button 1 adds one row of five (50 to 55) and the new eleventh row sits at z = 10; the
        // second button with a given label removes that many rows: 105 - 50 = 55, then 55 - 5 =
        // 50.
        Assert.Contains("[log] 55", Run(3, "type 0 10", "button Generate", "button 1", "button BlockList"));
        Assert.Contains("x (2, 0, 10)", Then("objects x"));
        Assert.Contains("[log] 105", Then("button 10", "button BlockList"));
        Assert.Contains("[log] 55", Then("button 10 2", "button BlockList"));
        Assert.Contains("[log] 50", Then("button 1 2", "button BlockList"));
    }

    [Fact]
    public void Job28_Save()
    {
        // Two rows; clicking (-2, 1) picks column 0 of row 1 and G makes it a goal, which becomes
        // the first token of the second saved line.
        var shown = Run(3, "type 0 2", "button Generate", "click -2 1", "button G", "button Save level", "button Save", "screen");
        Assert.Contains("label \"Save Complete\"", shown);
        Assert.Equal("x\tx\tx\tx\tx\ng\tx\tx\tx\tx\n", File.ReadAllText(Saved));
    }

    [Fact]
    public void Job29_Test()
    {
        // Three spawn rows, then a d in the middle of row 3.
        File.WriteAllText("Assets/Levels/Editor/mine.txt", string.Concat(Enumerable.Repeat("s\ts\ts\ts\ts\n", 3)) + "x\tx\td\tx\tx\n");
        // Test is expected to load scene 2 and play the map, hitting the d within eight seconds;
        // the skybox is set but the camera plays no music.
        var shown = Run(3, "button Load", "button mine.txt", "button Test", "wait 8");
        Assert.Contains("[scene] 2", shown);
        Assert.Contains("[skybox] skybox", shown);
        Assert.DoesNotContain("[sound] Camera", shown);
        Assert.Contains("[sound] AudioController crashSFX 1", shown);
        // In a test run the end screen offers Back to Editor after A, and Return goes back to
        // scene 3.
        Assert.Contains("tooltip \"Back to Editor\" style MenuIcon [focused]", Then("key A", "screen"));
        Assert.Contains("[scene] 3", Then("key Return"));
        Assert.False(StaticManager.msgShowing);
        // After returning, msgShowing is cleared and clicking still selects a block.
        Assert.Contains("x (0, 0, 0) halo", Then("type 0 2", "button Generate", "click 0 0", "objects x"));
    }

    [Fact]
    public void Job30_RestartAndMainMenu()
    {
        // Restart reloads scene 3 with no blocks; Main Menu loads scene 1 and clears editorMode.
        Assert.Contains("[scene] 3", Run(3, "type 0 2", "button Generate", "button Restart"));
        Assert.Equal(0, Blocks("x"));
        Assert.Contains("[scene] 1", Then("type 0 2", "button Generate", "button Main Menu"));
        Assert.False(StaticManager.editorMode);
    }

    [Fact]
    public void PauseQuitFromATestRun_LeavesBlocksSelectable()
    {
        File.WriteAllText("Assets/Levels/Editor/mine.txt", string.Concat(Enumerable.Repeat("s\ts\ts\ts\ts\n", 3)));
        // Pausing mid test run and quitting from the pause menu must also return to the editor
        // with selection working.
        Run(3, "button Load", "button mine.txt", "button Test", "wait 6.5", "key Escape", "wait 1");
        Assert.Contains("[scene] 3", Then("key Return"));
        Assert.Contains("x (0, 0, 1) halo", Then("type 0 2", "button Generate", "click 0 1", "objects x"));
    }

    [Fact]
    public void RowsField_CapAndNonNumber()
    {
        // 2501 rows is over the cap: a message is logged, nothing is generated and Generate stays
        // on screen; typing 25000 is shown clamped to 2500.
        var shown = Run(3, "type 0 2501", "button Generate", "screen");
        Assert.Contains("[log] More blocks than the allowed Block cap", shown);
        Assert.Contains("button \"Generate\"", shown);
        Assert.Equal(0, Blocks("x"));
        Assert.Contains("field 0 \"2500\"", Then("type 0 25000", "screen"));
        // A non-number in the rows field generates no blocks.
        Assert.Contains("[log] 0", Then("type 0 ab", "button Generate", "button BlockList"));
    }

    [Fact]
    public void DelRows_KeepsOneRow()
    {
        // Removing 100 rows from ten still leaves one row of five.
        Assert.Contains("[log] 5", Run(3, "type 0 10", "button Generate", "button 100 2", "button BlockList"));
        Assert.Equal(5, Blocks("x"));
    }

    [Fact]
    public void Save_OverwriteAndTwelveMapLimit()
    {
        // One row is saved, then the middle block (0, 0) becomes t.
        Run(3, "type 0 1", "button Generate", "button Save level", "button Save", "button Close", "click 0 0", "button T");
        // Saving to an existing name asks before overwriting; Overwrite writes the t.
        Assert.Contains("Do you wish to overwrite", Then("button Save", "screen"));
        Then("button Overwrite");
        Assert.Equal("x\tx\tt\tx\tx\n", File.ReadAllText(Saved));
        // With eleven more maps written beside it, Save is refused with the limit message and the
        // saved file keeps its contents.
        for (int i = 1; i < 12; i++) File.WriteAllText($"Assets/Levels/Editor/map{i}.txt", "x\tx\tx\tx\tx\n");
        Assert.Contains("exceeded the maximum limit", Then("button Save", "screen"));
        Assert.Equal("x\tx\tt\tx\tx\n", File.ReadAllText(Saved));
    }
}
