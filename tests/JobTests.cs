using System.Collections.Generic;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of shared/JOBS.md, through the start.</summary>
public class JobTests : Game
{
    [Fact]
    public void SoundSettingsDefaultThenLoadThenSave()
    {
        Run("Main Menu");
        // With no save file, the first run writes the 0.5 default.
        Assert.Contains("\"musicSound\": \"0.5\"", File.ReadAllText(Path.Combine(Saves, "soundData.json")));
        // 0.456 is stored as "0.46" and 0.2 as "0.20", so saving keeps two decimals.
        Run("Main Menu", "set MusicSlider value 0.456", "set SFXSlider value 0.2", "click MainMenu SaveValues");
        string saved = File.ReadAllText(Path.Combine(Saves, "soundData.json"));
        Assert.Contains("\"musicSound\": \"0.46\"", saved);
        Assert.Contains("\"SFXSound\": \"0.20\"", saved);
        Run("Main Menu");
        // The reload gives 0.46, not 0.456, so the rounding survives loading.
        Assert.Equal(0.46f, Script<Slider>("MusicSlider").value);
        Assert.Equal(0.2f, Script<Slider>("SFXSlider").value);
    }

    [Fact]
    public void MenuLoadsTheNamedScene()
    {
        Assert.EndsWith("[scene] Loading\n", Run("Main Menu", "click MainMenu TansferScene Loading"));
    }

    [Fact]
    public void LoadingContinuesAtTheSavedLevel()
    {
        // Without a level save, Loading goes to Tutorial. After TutorialEnd it goes to the saved
        // scene.
        Assert.Contains("[scene] Tutorial", Run("Loading"));
        Run("Tutorial", "enter TutorialEnd");
        Assert.EndsWith("[scene] L2 Cutscene\n", Run("Loading"));
    }

    [Fact]
    public void PlayerMovesAndJumpsOnlyWhileGroundedAndNotFrozen()
    {
        // Only the Space pressed while on Ground jumps. The presses before entering and after
        // leaving add no height.
        Run("Tutorial", "key D", "key Space", "enter Ground", "key Space", "exit Ground", "key Space");
        Assert.Equal(0.1f, Play.Find("Player").transform.position.x, 0.001f);
        Assert.Equal(2f, Play.Find("Player").transform.position.y);
        // A frozen player neither moves nor jumps.
        Run("Tutorial", "set Player isFrozen True", "key D", "enter Ground", "key Space");
        Assert.Equal(new Vector3(0, 0, 0), Play.Find("Player").transform.position);
    }

    [Fact]
    public void KillVolumeRestartsTheLevel()
    {
        string output = Run("Tutorial", "set Player position 5 0 0", "enter KillVolume");
        // Two scene lines means the start load plus one restart.
        Assert.Equal(2, output.Split("[scene] Tutorial").Length - 1);
        Assert.Equal(new Vector3(0, 0, 0), Play.Find("Player").transform.position);
    }

    [Fact]
    public void SpikesHurtOnEntryAndEachStepUntilDeath()
    {
        // Health reads 75 after entry and 45 after another 0.1 s. By 0.5 s death has reloaded the
        // scene.
        string output = Run("Tutorial", "enter Spikes", "show Player", "wait 0.1", "show Player", "wait 0.4");
        Assert.Contains("currentHealth = 75", output);
        Assert.Contains("currentHealth = 45", output);
        Assert.Equal(2, output.Split("[scene] Tutorial").Length - 1);
    }

    [Fact]
    public void CameraFollowsAndZoomZoneZoomsOnceAndBack()
    {
        // The camera keeps a z offset of -10 from the player.
        Run("Tutorial", "set Player position 3 4 0", "wait 1");
        Assert.Equal(new Vector3(3, 4, -10), Play.Find("MainCamera").transform.position);
        Run("Tutorial", "enter ZoomZone", "wait 1.9");
        // The 0.02 tolerance allows for an unfinished zoom step.
        Assert.Equal(3f, Camera.main.orthographicSize, 0.02f);
        // The second entry zooms back to 5 within 4.1 s and then destroys the zone.
        string output = Run("Tutorial", "enter ZoomZone", "wait 4.1");
        Assert.Equal(5f, Camera.main.orthographicSize, 0.02f);
        Assert.EndsWith("[destroyed] ZoomZone\n", output);
    }

    [Fact]
    public void SignHintsShowsTextOnEAndClearsOnLeaving()
    {
        string output = Run("Tutorial", "key E", "enter Sign", "key E", "exit Sign");
        // E before entering the sign does nothing, so the title appears exactly once.
        Assert.Equal(1, output.Split('\n').Count(l => l == "[text] SignTitle: Welcome"));
        Assert.Contains("[text] HintText: Press 'E' to read sign!\n", output);
        // Leaving clears title, author and body, in that order.
        Assert.EndsWith("[text] SignTitle: \n[text] SignAuthor: \n[text] SignBody: \n", output);
    }

    [Fact]
    public void QuestIsOfferedAcceptedShownAndCompletedWithRewards()
    {
        // Leaving and re-entering the giver must not break offering the quest.
        string output = Run("Tutorial", "enter QuestGiver", "exit QuestGiver", "enter QuestGiver", "click QuestUI AcceptQuest", "enter QuestCompleter");
        Assert.Contains("[shown] QuestPanel", output);
        Assert.Contains("[hidden] QuestPanel\n[cursor] hidden\n", output);
        Assert.Contains("[text] QuestShortTitle: First Steps", output);
        Assert.Contains("[destroyed] QuestGiver", output);
        Assert.Contains("[text] QuestShortTitle: No Quest", output);
        // Completion grants 50 XP and one power-up, and no quest stays in play.
        Assert.Equal(50, Script<XP_Script>("Player").currentXP);
        Assert.Equal(1, Script<PowerUps_Handler>("PowerUps").powerUpCount);
        Assert.False(Script<QuestManager>("QuestManager").isPlayingQuest());
        Assert.True(Script<QuestManager>("QuestManager").quests.Single().isComplete);
    }

    [Fact]
    public void QuestGateAndTeleportNeedAnActiveQuest()
    {
        // Without a quest the gate stays and E at the teleport leaves the player at the origin.
        // After accepting, the gate opens and E moves the player to (30, 0, 0).
        string output = Run("Tutorial", "enter QuestGate", "exit QuestGate", "enter Teleport", "key E", "show Player",
            "enter QuestGiver", "click QuestUI AcceptQuest", "enter QuestGate", "key E");
        Assert.Contains("position = (0, 0, 0)", output);
        Assert.True(output.IndexOf("[destroyed] QuestGate") > output.IndexOf("[destroyed] QuestGiver"));
        Assert.Equal(new Vector3(30, 0, 0), Play.Find("Player").transform.position);

        // Another collider in the trigger, here the ground, neither allows teleporting nor, leaving, stops it.
        Run("Tutorial", "enter QuestGiver", "click QuestUI AcceptQuest", "exit QuestGiver");
        Engine.Touch(Play.Find("Ground"), Play.Find("Teleport"));
        Engine.Frame();
        Engine.Press(KeyCode.E);
        Engine.Frame();
        Assert.Equal(new Vector3(0, 0, 0), Play.Find("Player").transform.position);
        Engine.Leave(Play.Find("Ground"), Play.Find("Teleport"));
        Engine.Frame();
        Engine.Touch(Play.Find("Player"), Play.Find("Teleport"));
        Engine.Touch(Play.Find("Ground"), Play.Find("Teleport"));
        Engine.Frame();
        Engine.Leave(Play.Find("Ground"), Play.Find("Teleport"));
        Engine.Press(KeyCode.E);
        Engine.Frame();
        Assert.Equal(new Vector3(30, 0, 0), Play.Find("Player").transform.position);
    }

    [Fact]
    public void GoldChestPuzzleOpensTheChestOnceAndGrantsXPAndAPowerUp()
    {
        string output = Run("Tutorial", new[] { "set Player position 4 0 0", "enter Chests", "key E", "show Player" }.Concat(Spins)
            .Concat(new[] { "wait 3.5", "show Player", "key E" }).ToArray());
        Assert.Contains("[shown] Puzzle", output);
        Assert.Contains("isFrozen = True", output);
        Assert.Contains("[tile] Chests (4, 0, 0): Opened Chest", output);
        // Only a range is checked, from 50 to 100.
        Assert.InRange(Script<XP_Script>("Player").currentXP, 50, 100);
        Assert.Equal(1, Script<PowerUps_Handler>("PowerUps").powerUpCount);
        // After the puzzle closes the player is unfrozen, and a second E on the opened chest does
        // not reopen it.
        Assert.Contains("isFrozen = False", output.Split("[hidden] Puzzle")[1]);
        Assert.DoesNotContain("[shown] Puzzle", output.Split("[hidden] Puzzle")[1]);

        PuzzleScript puzzle = Script<PuzzleScript>("Puzzle");
        ((List<Texture>)Field(puzzle, "images")).RemoveAt(1);
        puzzle.StartGame(10, 20, false, new Vector3Int(2, 0, 0), "Chest");
        Assert.Equal("Owl", Script<RawImage>("PuzzleImage").texture.name);
    }

    [Fact]
    public void PowerUpsAreGivenOnceEachAndOpenTheGate()
    {
        // Three reward clicks give only two power-ups. One power-up does not open the gate, two
        // do.
        string output = Run("Tutorial", "click QuestRewards powerUpsReward", "enter PowerUpGate", "exit PowerUpGate",
            "click QuestRewards powerUpsReward", "click QuestRewards powerUpsReward", "enter PowerUpGate");
        Assert.Equal(2, Script<PowerUps_Handler>("PowerUps").powerUpCount);
        Assert.Equal(1f, Script<RawImage>("DashIcon").color.a);
        Assert.Equal(1f, Script<RawImage>("DoubleJumpIcon").color.a);
        Assert.EndsWith("[destroyed] PowerUpGate\n", output);
        // The gate is destroyed once only.
        Assert.Single(output.Split('\n'), l => l.Contains("destroyed] PowerUpGate"));
    }

    [Fact]
    public void EnemyGateOpensAtTheDeathCount()
    {
        // A count of 2 keeps the gate shut, and 3 opens it.
        string output = Run("Tutorial", "set Slimes enemyDeathCount 2", "enter EnemyGate", "exit EnemyGate", "set Slimes enemyDeathCount 3", "enter EnemyGate");
        Assert.Single(output.Split('\n'), l => l.Contains("destroyed] EnemyGate"));
        Assert.EndsWith("[destroyed] EnemyGate\n", output);
    }

    [Fact]
    public void StoreOpensWithTabAndSellsHealthForXP()
    {
        // Item25 costs 20: XP goes 30 to 10 and health 50 to 75. The second purchase fails with 10
        // XP left.
        string output = Run("Tutorial", "key Tab", "click Item25 UpdateHandler", "set Player currentHealth 50", "set Player currentXP 30",
            "click Store Purchase25Item", "click Store Purchase25Item", "key Tab");
        Assert.Contains("[shown] StorePanel", output);
        Assert.Contains("[text] Item25Name: 25 Health\n[text] Item25Price: 20", output);
        Assert.Equal(10, Script<XP_Script>("Player").currentXP);
        Assert.Equal(75f, Script<Health_Script>("Player").currentHealth);
        // The second Tab hides the panel and the cursor.
        Assert.EndsWith("[hidden] StorePanel\n[cursor] hidden\n", output);
    }

    [Fact]
    public void MusicPlaysShuffledSongsAtTheSavedVolumeWithNotifications()
    {
        Run("Main Menu", "set MusicSlider value 0.3", "click MainMenu SaveValues");
        // The show line comes before the first song, so no song starts in the first 2.9 s. Three
        // different songs play over the next 20.2 s.
        string[] lines = Run("Tutorial", "wait 2.9", "show Music", "wait 20.2").Split('\n');
        string[] songs = lines.Where(l => l.StartsWith("[audio]")).ToArray();
        Assert.Equal(3, songs.Length);
        Assert.True(System.Array.IndexOf(lines, songs[0]) > System.Array.IndexOf(lines, "Music"));
        // The volume comes from the 0.3 saved in the main menu.
        Assert.All(songs, l => Assert.EndsWith("plays at volume 0.3", l));
        Assert.Equal(3, songs.Distinct().Count());
        Assert.Contains(lines, l => l.StartsWith("[notification] Now Playing: ") && l.Contains(" by "));
    }

    [Fact]
    public void F12SavesAScreenshotUnderPictures()
    {
        string output = Run("Tutorial", "key F12");
        string shot = Directory.GetFiles(Path.Combine(home, "Pictures", "Aria's Canvas")).Single();
        Assert.EndsWith(".png", shot);
        Assert.Contains("[notification] Screenshot | Screenshot taken and saved to " + shot, output);
    }

    [Fact]
    public void TutorialEndSavesThePlayerAndTheNextScene()
    {
        // Health and XP are saved as strings.
        string output = Run("Tutorial", "set Player currentHealth 80", "set Player currentXP 40", "enter TutorialEnd");
        Assert.EndsWith("[scene] L2 Cutscene\n", output);
        string player = File.ReadAllText(Path.Combine(Saves, "playerData.json"));
        Assert.Contains("\"plrHealth\": \"80\"", player);
        Assert.Contains("\"plrXP\": \"40\"", player);
        Assert.Contains("\"sceneName\": \"L2 Cutscene\"", File.ReadAllText(Path.Combine(Saves, "levelData.json")));
    }

    [Fact]
    public void LevelEndErasesTheLevelSave()
    {
        // TutorialEnd first saves L2 Cutscene as the level, so there is a level save for LevelEnd
        // to erase.
        Run("Tutorial", "enter TutorialEnd");
        Assert.EndsWith("[scene] End Cutscene\n", Run("Tutorial", "enter LevelEnd"));
        Assert.False(File.Exists(Path.Combine(Saves, "levelData.json")));
    }

    [Fact]
    public void EnablerSwitchesItsObjectsOnAndRemovesItself()
    {
        string output = Run("Tutorial");
        Assert.Contains("[shown] HiddenBridge", output);
        Assert.Contains("[destroyed] Enabler", output);
        Assert.Null(Play.Find("Enabler"));
    }

    [Fact]
    public void CharacterMethodsFireTheirTriggers()
    {
        string output = Run("Tutorial", "click Character Attack1", "click Character Jumpup", "click Character Jump");
        Assert.Contains("[animation] Character: attack1\n[animation] Character: jump\n", output);
        // Jumpup fires no trigger, so only one jump line appears.
        Assert.Single(output.Split('\n'), l => l.StartsWith("[animation]") && l.EndsWith("jump"));
    }

    [Fact]
    public void DigitsOfANumberAndANegativeThrows()
    {
        string output = Run("Tutorial", "click DigitSplitter SplitIntoDigits 305", "click DigitSplitter SplitIntoDigits -5");
        // 305 gives [3, 0, 5]. -5 ends in a FormatException rather than digits.
        Assert.Contains("= [3, 0, 5]\n[exception] FormatException", output);
    }
}
