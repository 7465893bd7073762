/*
 * Checks game rules outside the menu by writing ratings directly or by winning levels through
 * WinLevel. It then reads DataControl's per-page rating strings, skills, opened levels and star
 * totals, including after a Restart.
 */
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	/// <summary>
	/// selectedLevelNum is set before loading, so the scene and its end panel act on that level.
	/// </summary>
	static gameEndPanel WinLevel(int level, int stars)
	{
		DataControl.selectedLevelNum = level;
		EngineHost.Load("Level" + level);
		gameEndPanel panel = Get<gameEndPanel>("endPanel");
		panel.playWin(stars);
		return panel;
	}

	/// <summary>
	/// For level 1, collecting 1 star rates 0, 2 rates 1, 4 rates 2, 9 rates 3 and 11 rates 0.
	/// Every collected star is also added to totalStar.
	/// </summary>
	[Theory]
	[InlineData(1, 0)]
	[InlineData(2, 1)]
	[InlineData(4, 2)]
	[InlineData(9, 3)]
	[InlineData(11, 0)]
	public void TheRatingIsCollectedOverTheLevelsStars(int collected, int rating)
	{
		DataControl.selectedLevelNum = 1;
		Assert.Equal(rating, new GameObject("panel").AddComponent<gameEndPanel>().getJudgeStar(collected));
		Assert.Equal(collected, DataControl.totalStar);
	}

	[Fact]
	public void ALevelKeepsItsBestRating()
	{
		DataControl.setLevelStar(2, '2');
		Assert.False(DataControl.setLevelStarAndReturnRecord(2, '1'));
		// Level 2 sits at index 1 of LevelPage1, and a lower rating returns false and leaves the
		// stored '2' unchanged.
		Assert.Equal('2', DataControl.LevelPage1[1]);
		Assert.True(DataControl.setLevelStarAndReturnRecord(2, '3'));
		Assert.Equal('3', DataControl.LevelPage1[1]);
	}

	[Fact]
	public void BonusSkillsComeOnlyTheFirstTimeLevelsFourAndFiveAreWon()
	{
		DataControl.setLevelStar(4, '0');
		// Each level is won twice, yet each skill ends at exactly 1.
		WinLevel(4, 10);
		WinLevel(4, 10);
		WinLevel(5, 10);
		WinLevel(5, 10);
		Assert.Equal(new[] { 1, 1, 1 }, new[] { DataControl.smallSkill, DataControl.bigSkill, DataControl.invisibleSkill });
	}

	[Fact]
	public void TheNextLevelOpensAcrossAPageAndLevelSixtyHasNone()
	{
		DataControl.setLevelStar(15, '0');
		DataControl.setLevelStar(60, '0');
		WinLevel(15, 10);
		Assert.False(WinLevel(60, 25).nextButton.enabled);
		Restart();
		Assert.True(DataControl.isLevelOpened(16));
		// Level 60 is index 14 of LevelPage4, and winning it with 25 collected stores rating 3
		// there.
		Assert.Equal('3', DataControl.LevelPage4[14]);
	}

	[Fact]
	public void ValuesThatFailToDecryptReadAsANewGame()
	{
		// Each value is unreadable in a different way, and each falls back to its new-game
		// default.
		PlayerPrefs.SetString("totalStar", "not hex");
		PlayerPrefs.SetString("smallSkill", "00112233AABBCCDD");
		PlayerPrefs.SetString("LevelPage1", "AB");
		Restart();
		Assert.Equal(0, DataControl.totalStar);
		Assert.Equal(0, DataControl.smallSkill);
		Assert.Equal("055555555555555", new string(DataControl.LevelPage1));
	}

	[Fact]
	public void ATouchCarriedOverFromLoadingDoesNotStartTheLevel()
	{
		DataControl.selectedLevelNum = 2;
		EngineHost.Load("Level2");
		Do("touch 600 300");
		Assert.NotNull(Find("touchToContinue"));
	}

	[Fact]
	public void NoEnergyNoDash()
	{
		StartLevel(2);
		// After half a second of holding, the bird is still out of rocket mode and playing fly.
		Do("hold 200 100", "wait 0.5");
		Assert.False(Get<birdAction>("bird").isRocket);
		Assert.Equal("fly", Get<tk2dAnimatedSprite>("birdSprite").playing);
	}
}
