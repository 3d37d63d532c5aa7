/*
 * Plays maps in the game scene (scene 2), mostly built with Track: three spawn rows, the given
 * rows, sixty plain rows and a goal row. Checks read positions and velocities, printed sound,
 * animation, scene and texture lines, the screen dump and the StaticManager statics. Block names
 * end in a number counted from zero, five per row, and block n sits at column n % 5, so x = n % 5
 * - 2, and at row n / 5, so z = n / 5; CoinBlock : 27 is therefore at (0, 5). Timings rely on the
 * host's fixed frame rate, so waits stand for exact game time.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : HostTest
{
    /// <summary>
    /// Map file the tests write their own tracks to.
    /// </summary>
    const string Custom = "Assets/Levels/track.txt";

    [Fact]
    public void Job08_LevelLoad()
    {
        Run(2, "wait 1");
        // The default map parents its plain blocks under xBlocksHolder.
        Assert.Equal("xBlocksHolder", GameObject.Find("Block: 15").transform.parent.name);
        var coin = At("CoinBlock : 27");
        Assert.Equal((0f, 5f), (coin.x, coin.z));
        Assert.InRange(coin.y, -1.1f, -0.9f);
        // The default map is expected to give 105 named blocks, 21 rows of five.
        Assert.Equal(105, Engine.List("").Count(o => o.Contains(": ")));
        Assert.Equal(5, Engine.List("street").Count(o => o.Contains("(Clone)")));
        // Space-separated tokens with CRLF endings; GoalBlock: 9 is row 1, column 4.
        File.WriteAllText(Custom, "s s s s s\r\nx x x x g\r\n");
        StaticManager.mapName = Custom;
        Run(2, "wait 1");
        Assert.NotNull(GameObject.Find("GoalBlock: 9"));
    }

    [Fact]
    public void Job09_Countdown()
    {
        // Countdown: red light by 2.5 s with the ready sound, yellow a second later, green a
        // second after that, the go sound 1.2 s later, and levelStart set only within the
        // following 0.2 s.
        var shown = Run(2, "wait 2.5", "objects RedLight");
        Assert.Contains("RedLight (-1, 3, 3) halo", shown);
        Assert.Contains("[sound] AudioController rdySFX 1", shown);
        Assert.Contains("YellowLight (0, 3, 3) halo", Then("wait 1", "objects YellowLight"));
        Assert.Contains("GreenLight (1, 3, 3) halo", Then("wait 1", "objects GreenLight"));
        Assert.Contains("[sound] AudioController goSFX 1", Then("wait 1.2"));
        Assert.False(StaticManager.levelStart);
        Then("wait 0.2");
        Assert.True(StaticManager.levelStart);
    }

    [Fact]
    public void Job10_Player()
    {
        Track(Custom);
        // By 6.5 s the player is moving forward past z = 2.
        Run(2, "wait 6.5");
        Assert.True(At("Player").z > 2);
        // A moves one lane left, from x = 0 to -1 within 0.2 s, with sound and left then hover
        // animations.
        var shown = Then("key A", "wait 0.2");
        Assert.Contains("[sound] AudioController turnLeftSFX 1", shown);
        Assert.Contains("[anim] Player play left", shown);
        Assert.Contains("[anim] Player play hover", shown);
        Assert.Equal(-1f, At("Player").x, 2);
        // Two more left presses end in the leftmost lane, x = -2, and play the bump sound.
        Assert.Contains("[sound] AudioController bumpSFX 0.5", Then("key A", "key LeftArrow"));
        Then("wait 0.2");
        Assert.Equal(-2f, At("Player").x, 2);
    }

    [Fact]
    public void Job11_Boost()
    {
        // The boost row is row 3, reached by 6.2 s.
        Track(Custom, "x x b x x");
        Assert.Contains("[sound] AudioController boostSFX 0.5", Run(2, "wait 6.2"));
        var z = At("Player").z;
        Then("wait 0.5");
        // While boosted the player covers 7.5 in 0.5 s, a speed of 15; once the boost ends it
        // covers 5, a speed of 10.
        Assert.Equal(7.5f, At("Player").z - z, 1);
        Then("wait 2.1");
        z = At("Player").z;
        Then("wait 0.5");
        Assert.Equal(5f, At("Player").z - z, 1);
        // Cleared so the second start begins from the same flag value as the first.
        StaticManager.levelStart = false;
        // Pausing and unpausing during the boost brings the speed back to 10.
        Run(2, "wait 6.2", "key Escape", "wait 1", "key Escape", "wait 0.5");
        z = At("Player").z;
        Then("wait 0.5");
        Assert.Equal(5f, At("Player").z - z, 1);
    }

    [Fact]
    public void Job12_Jump()
    {
        Track(Custom, "x x j x x");
        Assert.Contains("[sound] AudioController jumpSFX 0.5", Run(2, "wait 6.2"));
        var velocity = Component<Rigidbody>("Player").velocity;
        // A jump block sets the velocity to exactly (0, 3.1, 0).
        Assert.Equal((0f, 3.1f, 0f), (velocity.x, velocity.y, velocity.z));
    }

    [Fact]
    public void Job13_LPPickup()
    {
        Track(Custom, "x x c x x");
        var shown = Run(2, "wait 6.2", "screen");
        Assert.Contains("[sound] AudioController cdSFX 1", shown);
        // The pickup counter is shown with two digits.
        Assert.Contains("guitext LPCounter \"01\"", shown);
        Assert.Equal(1, StaticManager.lpCounter);
        Assert.Null(GameObject.Find("LP"));
    }

    [Fact]
    public void Job14_Blockade()
    {
        Track(Custom, "x x d x x");
        Assert.Contains("[sound] AudioController crashSFX 1", Run(2, "wait 6.2"));
        var z = At("Player").z;
        var shown = Then("wait 1.5", "screen");
        // After the crash the player no longer moves, and the lose screen, a black cover and
        // quieter music follow.
        Assert.Equal(z, At("Player").z);
        Assert.Contains("guitexture SceneCover blackTexture (0, 0, 0,", shown);
        Assert.Contains("guitexture WinAndLose loseGT", shown);
        Assert.Contains("tooltip \"Try Again\"", shown);
        Assert.Contains("tooltip \"Back to Menu\"", shown);
        Assert.True(Component<AudioSource>("Camera").volume < 0.7f);
    }

    [Fact]
    public void Job15_Hole()
    {
        Track(Custom, "x x x x x", "x x h x x");
        Run(2, "wait 6.2");
        // The player stops at z = 4, row 4, where the hole block lies.
        Assert.Equal(4f, At("Player").z);
        Assert.NotNull(GameObject.Find("HoleBlock : 22"));
        var shown = Then("wait 0.9");
        Assert.Contains("[sound] AudioController fallSFX 0.7", shown);
        // The hole block is removed, the player falls at -10 and the lose screen follows.
        Assert.Null(GameObject.Find("HoleBlock : 22"));
        Assert.Equal(-10f, Component<Rigidbody>("Player").velocity.y);
        Assert.Contains("guitexture WinAndLose loseGT", Then("wait 1.5", "screen"));
    }

    [Fact]
    public void Job16_Goal()
    {
        Track("Assets/Levels/levelFive.txt");
        // levelFive is finished within 14 s: win graphic, white cover, movement off, then scene 1
        // after 3 s with lpCounter and levelStart reset.
        var shown = Run(2, "wait 14", "screen");
        Assert.Contains("[sound] AudioController goalSFX 0.7", shown);
        Assert.Contains("guitexture SceneCover whiteTexture (1, 1, 1,", shown);
        Assert.Contains("guitexture WinAndLose winGT", shown);
        Assert.False(Component<PlayerController>("Player").movementEnabled);
        Assert.Contains("[scene] 1", Then("wait 3"));
        Assert.Equal(0, StaticManager.lpCounter);
        Assert.False(StaticManager.levelStart);
    }

    [Fact]
    public void Job17_EndScreen()
    {
        Track("Assets/Levels/levelOne.txt");
        // After a win Next Level is focused; D moves to Menu and a further right press wraps back,
        // so Return loads level two and unlocks it.
        Assert.Contains("tooltip \"Next Level\" style NextIcon [focused]", Run(2, "wait 14", "screen"));
        Assert.Contains("style MenuIcon [focused]", Then("key D", "screen"));
        var shown = Then("key RightArrow", "key Return");
        Assert.Contains("[scene] 2", shown);
        Assert.Equal(2, StaticManager.maxUnlockedLevel);
        Assert.Equal("Assets/Levels/levelTwo.txt", StaticManager.mapName);
    }

    [Fact]
    public void Job18_Pause()
    {
        Track(Custom);
        Run(2, "wait 6.5");
        // Pausing sets timeScale to 0, stops movement and the animation, focuses Quit to Menu and
        // lowers the board; P resumes.
        var shown = Then("key Escape", "wait 1", "screen");
        Assert.Equal(0, Time.timeScale);
        Assert.False(Component<PlayerController>("Player").movementEnabled);
        Assert.Contains("[anim] Player stop", shown);
        Assert.Contains("tooltip \"Quit to Menu\" style MenuIcon [focused]", shown);
        Assert.True(GameObject.Find("IngameMenyBoard").transform.localPosition.y < 0.13f);
        Then("key P");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Component<PlayerController>("Player").movementEnabled);
        Assert.Contains("[scene] 1", Then("key Escape", "wait 1", "key Return"));
    }

    [Fact]
    public void Job19_Presentation()
    {
        var shown = Run(2, "wait 2");
        // Music starts at 0.7 and the camera volume stays within 0.65 to 0.71.
        Assert.Contains("[sound] Camera songOne 0.7", shown);
        Assert.Contains("[skybox] skyboxThree", shown);
        Assert.Contains("[texture] House tex", shown);
        Assert.Contains("[texture] Billboard tex", shown);
        Assert.InRange(Component<AudioSource>("Camera").volume, 0.65f, 0.71f);
        Assert.Equal(30.3005f, GameObject.FindGameObjectsWithTag("c3")[0].transform.localScale.y);
    }

    [Fact]
    public void Job20_SavedPreferences()
    {
        // With no preference file the defaults are volume 1 and field of view 60; once
        // PlayerPrefs.txt exists its values apply at the next start.
        Run(2, "wait 0.1");
        Assert.Equal((1f, 60f), (AudioListener.volume, Component<Camera>("Camera").fieldOfView));
        File.WriteAllText("PlayerPrefs.txt", "Game Volume=0.4\nGame FOV=75\n");
        Run(2, "wait 0.1");
        Assert.Equal((0.4f, 75f), (AudioListener.volume, Component<Camera>("Camera").fieldOfView));
    }

    [Fact]
    public void Job21_LevelKeys()
    {
        // Splitting into three pieces means "[scene] 2" was printed twice: at start and again
        // after Alpha3.
        Assert.Equal(3, Run(2, "wait 0.1", "key Alpha3").Split("[scene] 2").Length);
        Assert.Equal("Assets/Levels/levelThree.txt", StaticManager.mapName);
        // HoleBlock : 67 in level three is expected at y = -10.
        Assert.Equal(-10f, At("HoleBlock : 67").y);
    }

    [Fact]
    public void Job22_PictureLoop()
    {
        // The splash scene (scene 0) shows picOne, picTwo 1.5 s later, picSeven after 7.5 s more,
        // then loads scene 3.
        Assert.Contains("guitexture Splash picOne", Run(0, "wait 0.1", "screen"));
        Assert.Contains("guitexture Splash picTwo", Then("wait 1.5", "screen"));
        Assert.Contains("guitexture Splash picSeven", Then("wait 7.5", "screen"));
        Assert.Contains("[scene] 3", Then("wait 1.5"));
    }

    [Fact]
    public void Win_UnlocksOnlyOneLevelAhead()
    {
        // An already higher unlock is kept, not raised or lowered, by winning level one.
        StaticManager.maxUnlockedLevel = 3;
        Track("Assets/Levels/levelOne.txt");
        Run(2, "wait 14", "key Return");
        Assert.Equal(3, StaticManager.maxUnlockedLevel);
        Assert.Equal("Assets/Levels/levelTwo.txt", StaticManager.mapName);
    }

    [Fact]
    public void EndScreen_BackToMenuAfterLose()
    {
        Track(Custom, "x x t x x");
        // Losing on t, then A and Return, goes to scene 1 with mapName unchanged and disableIM
        // false.
        Assert.Contains("[scene] 1", Run(2, "wait 8", "key A", "key Return"));
        Assert.Equal(Custom, StaticManager.mapName);
        Assert.False(StaticManager.disableIM);
    }

    [Fact]
    public void PauseMenu_CyclesThreeChoices()
    {
        Track(Custom);
        Run(2, "wait 6.5", "key Escape", "wait 1");
        // D moves from Quit to Resume to Restart, and A steps back to Resume.
        Assert.Contains("tooltip \"Resume Game\" style NextIcon [focused]", Then("key D", "screen"));
        Assert.Contains("tooltip \"Restart Level\" style RetryIcon [focused]", Then("key D", "screen"));
        Assert.Contains("tooltip \"Resume Game\" style NextIcon [focused]", Then("key A", "screen"));
        Then("key Return");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Component<PlayerController>("Player").movementEnabled);
        // A from Quit wraps to Restart, which reloads scene 2 with timeScale back at 1.
        Assert.Contains("[scene] 2", Then("key Escape", "wait 1", "key A", "key Return"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void EmptyToken_LeavesGap()
    {
        // The double space gives an empty token at index 2, so no block 2 exists but later numbers
        // keep their places.
        File.WriteAllText(Custom, "s s  s s\ns s s s s\n");
        StaticManager.mapName = Custom;
        Run(2, "wait 0.1");
        Assert.Null(GameObject.Find("SpawnBlock: 2"));
        Assert.Equal((1f, 0f), (At("SpawnBlock: 3").x, At("SpawnBlock: 3").z));
        Assert.Equal((-2f, 1f), (At("SpawnBlock: 5").x, At("SpawnBlock: 5").z));
    }
}
