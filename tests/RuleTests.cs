using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : Game
{
    [Fact]
    public void SoundSaveTurnsUnparsableOrZeroTextIntoZeroAndGivesNullWithoutAFile()
    {
        // With no file, LoadData returns null.
        SoundSaveHandler sound = new GameObject("SoundSave").AddComponent<SoundSaveHandler>();
        Assert.Null(sound.LoadData());
        File.WriteAllText(Path.Combine(Saves, "soundData.json"), "{\"musicSound\":\"abc\",\"SFXSound\":\"0.00\"}");
        // Both "abc" and "0.00" load as "0", while "0.25" is kept as is.
        Assert.Equal("0", sound.LoadData().musicSound);
        Assert.Equal("0", sound.loadedPlayer.SFXSound);
        File.WriteAllText(Path.Combine(Saves, "soundData.json"), "{\"musicSound\":\"0.25\",\"SFXSound\":\"1\"}");
        Assert.Equal("0.25", sound.LoadData().musicSound);
    }

    [Theory]
    [InlineData(0.3f, true)]
    [InlineData(359.8f, true)]
    [InlineData(1f, false)]
    public void PuzzleIsSolvedUprightAtZeroOrThreeSixtyOnly(float z, bool solved)
    {
        Run("Tutorial", "set Player position 2 0 0", "enter Chests", "key E", "wait 0.1");
        // 0.3 and 359.8 count as upright, 1 does not.
        Play.Find("PuzzleImage").transform.eulerAngles = new Vector3(0, 0, z);
        Engine.Frame();
        // Solving stops play and grants XP.
        Assert.Equal(!solved, (bool)Field(Script<PuzzleScript>("Puzzle"), "playing"));
        Assert.Equal(solved, Script<XP_Script>("Player").currentXP > 0);
    }

    [Fact]
    public void QuestFailRunsOnFailureAndProgressAdds()
    {
        string output = Run("Tutorial", "enter QuestGiver", "click QuestUI AcceptQuest",
            "click QuestManager ProgressThroughQuest QuestManager.quests.0 20", "click QuestManager.quests.0 Fail");
        Quest quest = Script<QuestManager>("QuestManager").quests[0];
        Assert.Equal(20, quest.percentComplete);
        Assert.True(quest.isActive);
        Assert.EndsWith("[text] QuestShortTitle: No Quest\n[text] QuestShortDescription: No quest currently active!\n", output);
    }

    [Fact]
    public void QuestsAreSavedOnQuitAndRestoredOnStart()
    {
        Run("Tutorial", "enter QuestGiver", "click QuestUI AcceptQuest", "click QuestManager ProgressThroughQuest QuestManager.quests.0 30");
        // After this run the quest file holds the active quest.
        Assert.Contains("\"isActive\": true", File.ReadAllText(Path.Combine(Saves, "Quests", "questSave_1.json")));
        // A new run restores 30 progress, and the active quest opens the gate.
        string output = Run("Tutorial", "enter QuestGate");
        Assert.Equal(30, Script<QuestManager>("QuestManager").quests[0].percentComplete);
        Assert.Contains("[destroyed] QuestGate", output);
        Assert.DoesNotContain("No save file found", output);

        // After RemoveQuest, the next run loads the quest as complete.
        Run("Tutorial", "click QuestManager RemoveQuest QuestManager.quests.0");
        Run("Tutorial");
        Assert.True(Script<QuestManager>("QuestManager").quests[0].isComplete);
    }

    [Fact]
    public void HealthStaysBetweenZeroAndFull()
    {
        // XP going 100 to 65 means Item50 costs 35. Health ends at 100, not above.
        Run("Tutorial", "key Tab", "click Item50 UpdateHandler", "set Player currentXP 100", "click Store Purchase50Item");
        Assert.Equal(100f, Script<Health_Script>("Player").currentHealth);
        Assert.Equal(65, Script<XP_Script>("Player").currentXP);
    }
}
