/*
 * Calls script methods directly on a freshly opened scene, setting controller fields and monster
 * rows by hand. Each fact then asserts the exact numbers or branches that those methods must
 * produce.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that play rests on, grouped by script.</summary>
public class RuleTests : Play
{
	[Fact]
	public void ControllerLevelsOnceAFrameAndLeavesStatsWithoutPointsOrAClass()
	{
		Open("title");
		control.pLVL = 10;
		control.pCurrentEXP = 1000;
		control.Update();
		// One Update raises the level by exactly one, even though 1000 EXP could cover more: 10 →
		// 11, with EXP back to 0, the next requirement at 463 and 2 skill points.
		Assert.Equal((11f, 0f, 463f, 2), (control.pLVL, control.pCurrentEXP, control.reqEXP, control.pSkillP));
		control.pSkillP = 0;
		// With no skill points left, PlayerStat(1) must leave pHP at 200.
		control.PlayerStat(1);
		Assert.Equal(200f, control.pHP);
		// An unknown class name must leave the level untouched.
		control.ResetFile("Nobody");
		Assert.Equal(11f, control.pLVL);
	}

	[Fact]
	public void SpeedDecidesWhoStrikesAndDamageIsAtLeastOne()
	{
		var battle = Battle();
		// The monster's speed of 100 beats the player's, so it strikes first and its 50 HP stays
		// whole.
		Set(0, 50, 1000, 0, 100);
		battle.BattleEncounter(0);
		Assert.Equal(50, Row(0)[2]);
		control.pHP = 200;
		control.pATT = 0;
		// Attack 0 against defense 1000 still takes 1 HP from each side: 50 → 49 and 200 → 199.
		Set(0, 50, 0, 1000, 3);
		battle.BattleEncounter(0);
		Assert.Equal((49, 199f), (Row(0)[2], control.pHP));
		// The monster spawned in place of a killed one is faster than the player, and must not
		// strike in the same attack.
		control.pATT = 1000;
		control.pLVL = 8;
		control.pSP = 5;
		// The kill spawns a new monster at level 8, whose speed (7 to 14) beats the player's 5;
		// pHP staying at 199 shows it did not hit back.
		Set(0, 1, 1000, 0, 1);
		battle.BattleEncounter(0);
		Assert.Equal(199f, control.pHP);
		Assert.InRange(Row(0)[6], 7, 14);
	}

	[Fact]
	public void SpawnTiersInside1To6UseTheirRowAndOthersTheDefault()
	{
		Battle();
		var spawn = monsterSpawnScript.monsterSpawn;
		control.pLVL = 4;
		spawn.SpawnRandomMonster(0);
		spawn.SpawnBossMonster(1);
		// At level 4 both spawns draw tier 1 or 2 into index 9; a normal row copies the tier into
		// index 0 and a boss row has ten times it.
		Assert.InRange(Row(0)[9], 1, 2);
		Assert.Equal(Row(0)[9], Row(0)[0]);
		Assert.InRange(Row(1)[9], 1, 2);
		Assert.Equal(Row(1)[9] * 10, Row(1)[0]);
		// Level 0 is outside tiers 1 to 6, so both spawns fall back to fixed default rows.
		control.pLVL = 0;
		spawn.SpawnRandomMonster(0);
		spawn.SpawnBossMonster(1);
		Assert.Equal(new[] { 0, 2, 20, 20, 4, 4, 2, 0, 1 }, Row(0).Take(9));
		Assert.Equal(new[] { 5, 25, 30, 30, 8, 12, 5, 0, 1 }, Row(1).Take(9));
	}

	[Fact]
	public void HighscoreLabelsEachDifficultyAndScoresAnyOtherClassAsPaladin()
	{
		Open("title");
		// A class that matches none of the three is scored as Paladin, which reaches 300 after the
		// three runs.
		control.pClass = "Nobody";
		PlayerPrefs.SetFloat("Player Level", 1);
		var score = new GameObject().AddComponent<highscoreScript>();
		foreach (var (setting, label) in new[] { (0f, "Easy"), (1f, "Medium"), (2f, "Hard") })
		{
			control.difficultySetting = setting;
			score.Start();
			Assert.Equal(label, score.lastGameDifficulty);
		}
		Assert.Equal((300f, 0f, 0f), (score.highestPaladinScore, score.highestWarriorScore, score.highestThiefScore));
	}
}
