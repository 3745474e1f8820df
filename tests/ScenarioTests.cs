/*
 * Plays the game the way a player does, clicking buttons by caption and typing lines, then reads
 * the printed screen. Each fact also checks controller fields, PlayerPrefs and files in the test's
 * own data folder. Respawns are timed by the wall clock, so the respawn fact sleeps for real. Save
 * files are read back with XmlSerializer, and highscore files are written with BinaryFormatter.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Xml.Serialization;
using UnityEngine;
using Xunit;

/// <summary>One test for each thing the game offers a player.</summary>
public class ScenarioTests : Play
{
	[Fact]
	public void StartShowsTheTitleAndTheControllerOutlivesSceneLoads()
	{
		Open("title");
		Assert.Contains("Pick a class", screen);
		var first = control;
		// The controller is found the way scripts find it: by its tag, then by its type name.
		Assert.Same(first, GameObject.FindWithTag("gameControllerTag").GetComponent("gameControlScript"));
		Click("<questionImage>");
		Click("Return to Title");
		Assert.Same(first, GameObject.FindWithTag("gameControllerTag").GetComponent("gameControlScript"));
		// The overloaded == treats a destroyed object as null, so this proves the controller
		// survived the scene loads rather than merely being held by reference.
		Assert.True(first != null);
	}

	[Fact]
	public void PickingAClassResetsItsStatsAndOffersStart()
	{
		Open("title");
		// The Start button appears only after a class is picked.
		Assert.DoesNotContain("Start", screen);
		// 99 must be overwritten by the Warrior's base attack of 5.
		control.pATT = 99;
		Click("<warriorImage>");
		Assert.Equal(("Warrior", 5f, 3f, 3f), (control.pClass, control.pATT, control.pDEF, control.pSP));
		Assert.Contains("WARRIOR", screen);
		Click("Start");
		Assert.Contains("Select a Difficulty", screen);
	}

	[Fact]
	public void DifficultyButtonsSetTheSettingAndOpenTheBattle()
	{
		// Each pass reopens the title through Battle, and Open destroys all objects and clears
		// PlayerPrefs, so the passes don't affect each other.
		foreach (var (caption, setting) in new[] { ("Easy", 0f), ("Medium", 1f), ("Hard", 2f) })
		{
			Battle("<thiefImage>", caption);
			Assert.Equal(setting, control.difficultySetting);
			Assert.Contains("Class: Thief", screen);
		}
	}

	[Fact]
	public void AttackTradesDamageWithOneOfSixMonstersSpawnedFromTheLevel()
	{
		var battle = Battle();
		// One ATTACK button for each of the six slots.
		Assert.Equal(6, Count("ATTACK"));
		for (int i = 0; i < 6; i++)
		{
			// At level 1 the tier in index 9 is 0 or 1, and index 0 copies it.
			Assert.InRange(Row(i)[9], 0, 1);
			Assert.Equal(Row(i)[9], Row(i)[0]);
		}
		Assert.Contains("Crit %: 6.75", screen);
		// A slow monster with 1000 HP survives the player's hit and strikes back, taking pHP from
		// 200 to 195.
		Set(0, 1000, 10, 0, 1);
		Click("ATTACK");
		Assert.Equal(195f, control.pHP);
		Assert.InRange(battle.monsterHit, 1, 100);
		Assert.Equal(1000 - battle.monsterHit, Row(0)[2]);
		Assert.Contains("Damage Dealt: " + battle.critText + battle.monsterHit, screen);
	}

	[Fact]
	public void KillsRespawnAfterThreeSecondsAndBringABossWhoseDeathBringsBackTheSlots()
	{
		var battle = Battle();
		// Speed 100 makes the player strike first, so the 1-HP monster dies before it can hit; the
		// kill adds its row's index 1 to EXP.
		control.pSP = 100;
		float exp = Row(0)[1];
		Set(0, 1, 0, 0, 1);
		Click("ATTACK");
		Assert.Equal((exp, 1f), (control.pCurrentEXP, control.monsterKills));
		// The killed slot's button is gone until its respawn.
		Assert.Equal(5, Count("ATTACK"));
		Assert.DoesNotContain("<questionImage>", screen);
		// Respawn coroutines fall due by UtcNow, so only real time passing lets the next frame
		// resume them.
		Thread.Sleep(3000);
		Type("");
		Assert.Equal(6, Count("ATTACK"));
		Assert.Contains("<questionImage>", screen);
		// One kill short of bossKillReq, so this kill turns row 0 into the boss: index 7 becomes 1
		// and index 8 becomes 0.
		battle.killCounter = battle.bossKillReq - 1;
		Set(0, 1, 0, 0, 1);
		Click("ATTACK");
		Assert.Equal((1, 0, true), (Row(0)[7], Row(0)[8], battle.bossActive));
		// Killing another slot while the boss is active leaves its index 8 at 0.
		Set(1, 1, 0, 0, 1);
		Click("ATTACK");
		Assert.Equal(0, Row(1)[8]);
		// Killing the boss sets the other row's index 8 back to 1 and restarts the kill count.
		Set(0, 1, 0, 0, 1);
		battle.BattleEncounter(0);
		Assert.Equal((1, 0, false), (Row(1)[8], battle.killCounter, battle.bossActive));
	}

	[Fact]
	public void LevelingUpGivesSkillPointsForTheClassGains()
	{
		Battle();
		Assert.DoesNotContain("+25 HP", screen);
		// At level 1 the requirement is 10, so 12 EXP gives level 2 with 2 EXP left, 2 skill
		// points and a new requirement of 25.
		control.pCurrentEXP = 12;
		Type("");
		Assert.Equal((2f, 2, 2f, 25f), (control.pLVL, control.pSkillP, control.pCurrentEXP, control.reqEXP));
		// One point for each button: 200 + 25 = 225 HP, 5 + 3 = 8 ATT, 3 + 2 = 5 DEF and 3 + 1 = 4
		// SPD.
		control.pSkillP = 4;
		Click("+25 HP");
		Click("+3 ATT");
		Click("+2 DEF");
		Click("+1 SPD");
		Assert.Equal((225f, 8f, 5f, 4f, 0), (control.pHP, control.pATT, control.pDEF, control.pSP, control.pSkillP));
		Assert.DoesNotContain("+25 HP", screen);
	}

	[Fact]
	public void DyingShowsTheFinalStatsAndRestartMakesANewController()
	{
		Battle();
		var old = control;
		// A faster monster with attack 1000 kills the player in one click, which opens the game
		// over screen.
		Set(0, 50, 1000, 0, 100);
		Click("ATTACK");
		Assert.Contains("Class: Warrior\nLevel: 1\nExperience: 0\nAttack: 5", screen);
		Assert.Equal(("Warrior", 3f), (PlayerPrefs.GetString("Player Class"), PlayerPrefs.GetFloat("Player Speed")));
		// Both static instances were destroyed, so they compare equal to null.
		Assert.True(gameControlScript.control == null && monsterSpawnScript.monsterSpawn == null);
		Click("Restart?");
		Assert.Contains("Pick a class", screen);
		Assert.True(control != null && control != old);
	}

	[Fact]
	public void ScoreCountsTheDifficultyAndTheBestIsReadBackFromTheFile()
	{
		// A Medium Thief at level 3 with 7 EXP scores 614, beating the empty table.
		Battle("<thiefImage>", "Medium");
		control.pLVL = 3;
		control.pCurrentEXP = 7;
		Die();
		Assert.Contains("Last Game Score: 614\nNEW HIGHSCORE!!!\nWarrior: 0\nThief: 614", screen);
		Click("Restart?");
		Click("<thiefImage>");
		Click("Start");
		Click("Medium");
		Die();
		// The next game scores only 200, so the NEW HIGHSCORE line is left blank and the best
		// stays at 614.
		Assert.Contains("Last Game Score: 200\n\nWarrior: 0\nThief: 614", screen);
		// Open clears PlayerPrefs but not the data folder, so 614 can only come from the file.
		var score = new GameObject().AddComponent<highscoreScript>();
		score.LoadHighscore();
		Assert.Equal(614f, score.highestThiefScore);
	}

	[Fact]
	public void EveryThirdGameOverShowsAnAd()
	{
		// The Play constructor resets the game-over counter, so the count starts at zero and only
		// the third death prints the ad message, after which the counter is 0 again.
		for (int game = 1; game <= 3; game++)
		{
			Battle();
			Assert.Equal(game == 3, Console(() => Die()).Contains("An ad was shown."));
		}
		Assert.Equal(0, UnityAdsScript.gameoverCounterForAds);
	}

	[Fact]
	public void SavingWritesThePlayerAndTheMonsterTable()
	{
		Battle();
		control.pLVL = 4;
		Click("<questionImage>");
		// Save 1 writes playerInfo1.dat as XML in the test's data folder.
		Click("Save 1");
		using (var file = File.OpenRead(Path.Combine(data, "playerInfo1.dat")))
		{
			var saved = (PlayerData)new XmlSerializer(typeof(PlayerData)).Deserialize(file);
			Assert.Equal(("Warrior", 4f), (saved.pClass, saved.pLVL));
			// Assert.Equal compares the nested arrays by content.
			Assert.Equal(control.monsterArray, saved.monsterArray);
		}
		Click("Return to Game");
		Assert.Contains("Class: Warrior   Level: 4", screen);
	}

	[Fact]
	public void LoadingASlotRestoresItAndAMissingSlotKeepsTheState()
	{
		Battle();
		control.pLVL = 6;
		control.pATT = 42;
		Click("<questionImage>");
		Click("Save 1");
		Click("Return to Game");
		Click("<questionImage>");
		control.pLVL = 1;
		control.pATT = 5;
		var table = control.monsterArray;
		// The slot's button caption shows the saved class and stats; clicking it must bring back
		// level 6 and attack 42 and swap in a new monster table array.
		Click("Warrior LVL: 6 EXP: 0 ATT: 42");
		Assert.Equal((6f, 42f), (control.pLVL, control.pATT));
		Assert.NotSame(table, control.monsterArray);
		Assert.Contains("Class: Warrior   Level: 6", screen);
		Click("<questionImage>");
		control.pLVL = 2;
		// An empty slot's caption has a blank class and level 0, so clicking it must keep the
		// current level of 2.
		Click(" LVL: 0");
		Assert.Equal(2f, control.pLVL);
		Assert.Contains("Class: Warrior   Level: 2", screen);
	}

	[Fact]
	public void InfoScreenListsTheSlotsWithoutSaveButtons()
	{
		Open("title");
		Click("<paladinImage>");
		control.Save(2);
		Click("<questionImage>");
		Assert.DoesNotContain("Save 1", screen);
		// The slot written by Save(2) is listed as a button line, ending right after SP.
		Assert.Contains("] Paladin LVL: 1 EXP: 0 ATT: 3 DEF: 6 SP: 2\n", screen);
		Click("Return to Title");
		Assert.Contains("Pick a class", screen);
	}

	[Fact]
	public void EscapeOrQuitOpensTheQuitPanelOnEachScreen()
	{
		Open("title");
		// On each screen, esc shows only the two-button quit panel, Return to Game brings back the
		// same text, and the Quit button opens the same panel; then next moves on to the following
		// screen.
		foreach (var next in new[] { "<warriorImage>", "Start", "Easy", "<questionImage>" })
		{
			var normal = screen;
			Type("esc");
			Assert.Equal("[1] Return to Game\n[2] Quit Game\n", screen);
			Click("Return to Game");
			Assert.Equal(normal, screen);
			Click("Quit");
			Click("Return to Game");
			Click(next);
		}
		Assert.Contains("Return to Game", screen);
		Click("Quit");
		Click("Quit Game");
		Assert.True(Application.quit);
	}

	[Fact]
	public void ScalingCallsChangeTheRowByDifficulty()
	{
		Open("title");
		// At Medium, each call sets every field of the row to the exact values listed.
		control.difficultySetting = 1;
		control.ResetMonster(0);
		Assert.Equal(new[] { 1, 8, 47, 46, 7, 7, 4, 0, 1, 0 }, Row(0));
		control.BossMonster(0);
		Assert.Equal(new[] { 1, 59, 98, 97, 13, 13, 7, 1, 1, 0 }, Row(0));
		// ResetBossMonster restores the base stats, but index 1 holds 110 rather than 8.
		control.ResetBossMonster(0);
		Assert.Equal(new[] { 1, 110, 47, 46, 7, 7, 4, 0, 1, 0 }, Row(0));
	}

	[Fact]
	public void HighscoreTableFileKeepsTheStoredTableAndSavesANewEntry()
	{
		Open("title");
		control.playerHighscoreTable = new[] { "Thief 614" };
		control.SaveHighscore();
		// The controller is new after Open, and saving must keep the table already stored in the
		// file rather than write an empty one.
		Open("title");
		control.SaveHighscore();
		Assert.Equal(new[] { "Thief 614" }, control.playerHighscoreTable);
		control.playerHighscoreTable = new[] { "Thief 614", "Warrior 300" };
		control.SaveHighscore();
		Assert.Contains("Warrior 300", File.ReadAllText(Path.Combine(data, "playerHighscore.dat")));
	}

	[Fact]
	public void HighscoreTestScreenCopiesSavesThroughTheBinderAndFillsTheGrid()
	{
		Open("testHighscore");
		var test = Find<testHighscoreScript>();
		Assert.Equal(new[] { null, "1", "0", "0" }, test.lastGameoverScore);
		// With no file yet, scores stays null.
		Click("SaveScore");
		Assert.Null(test.scores);
		Write(new PlayerHighscores { playerHighscoreTable = new[] { "a" } });
		Click("SaveScore");
		Assert.Equal(new[] { "a" }, test.scores);
		Click("Array");
		// The Array button fills the grid; cell [3, 2] must be "6".
		Assert.Equal("6", test.playerScore[3, 2]);
		Write(new HighscoreData());
		// A file holding a different record type makes SaveScore throw, and the exception surfaces
		// through Click.
		Assert.Throws<SerializationException>(() => Click("SaveScore"));
	}

	void Write(object record)
	{
		// File.Create truncates any earlier highscore file before the binary record is written.
		using var file = File.Create(Path.Combine(data, "playerHighscore.dat"));
#pragma warning disable SYSLIB0011
		new BinaryFormatter().Serialize(file, record);
#pragma warning restore SYSLIB0011
	}

	[Fact]
	public void RestartGameLoadsTheFirstScene()
	{
		Open("levelselect");
		// RestartGame only asks for a load, and the empty line runs the frame that applies it.
		new GameObject().AddComponent<gameoverScript>().RestartGame();
		Type("");
		Assert.Contains("Pick a class", screen);
	}
}
