/*
 * Drives the menu scene through the GameTest harness. Each test seeds DataControl, often saving it
 * and calling Restart so the scene starts from stored values. It then scripts taps, waits and key
 * presses with Do. It checks played animations, toggle states, sprite text, the ad control's last
 * request and what DataControl reads back. ReadData calls near the end confirm that changes were
 * stored, not only held in memory.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MenuOpensWithTheSavedDataTheTitleAndTheBirdFlyingIn()
	{
		DataControl.totalStar = 7;
		DataControl.storeSkillValue(5);
		// Zeroing the field before Restart proves that the 7 comes back from what
		// storeSkillValue(5) saved, not from memory.
		DataControl.totalStar = 0;
		Restart();
		Assert.Equal(7, DataControl.totalStar);
		Assert.Equal("set up the banner", adControl.lastRequest);
		// The wait gives the intro time to run, and the bird is then expected at local x -0.25 to
		// three decimals.
		Do("wait 3");
		Assert.Equal("titleIn", Get<Animation>("title").lastPlayed);
		Assert.Equal("removeIn", Get<Animation>("RemoveADS").lastPlayed);
		Assert.Equal(-0.25f, Find("flyBird").transform.localPosition.x, 3);
	}

	[Fact]
	public void RemovedAdsHideTheBuyAdButtonsAndSetUpNoBanner()
	{
		DataControl.isAdRemoved = 1;
		DataControl.storeSkillValue(6);
		Restart();
		Assert.False(Get<MeshRenderer>("buyAds").enabled);
		Assert.False(Get<MeshRenderer>("buyAdsPrice").enabled);
		// With ads removed, the service is still started, but no banner is requested as it is in
		// the first test.
		Assert.Equal("start the service", adControl.lastRequest);
	}

	[Fact]
	public void PlayFadesIntoTheLevelSelectShowingLocksAndRatings()
	{
		DataControl.setLevelStar(1, '3');
		DataControl.setLevelStar(2, '1');
		// The two ratings are stored before Restart so the level select loads them: level 1 shows
		// rating 3 and level 2 rating 1.
		DataControl.storeCurrentLevelState(1);
		Restart();
		Do("tap Play", "wait 3");
		Assert.True(MenuControl.isInLevelSelect);
		// Entering the level select moves mainMenu to y 10, and going back returns it to 0.
		Assert.Equal(10, Find("mainMenu").transform.position.y);
		Assert.Equal("0", Get<UIStateToggleBtn>("level1").toggleState);
		Assert.Equal("3", Get<UIStateToggleBtn>("level1Stars").toggleState);
		Assert.Equal("1", Get<UIStateToggleBtn>("level2Stars").toggleState);
		Assert.Equal("5", Get<UIStateToggleBtn>("level3").toggleState);
		Assert.False(Get<MeshRenderer>("level60Number").enabled);
	}

	[Fact]
	public void BackToMenuAndEscapeLeaveTheLevelSelectAndEscapeOnTheMenuQuits()
	{
		Do("tap Play", "wait 3", "tap BackToMenu", "wait 1");
		Assert.False(MenuControl.isInLevelSelect);
		Assert.Equal(0, Find("mainMenu").transform.position.y);
		Do("tap Play", "wait 3", "escape", "wait 1");
		Assert.False(MenuControl.isInLevelSelect);
		Assert.False(Application.isQuitRequested);
		// Escape held past the fade back only goes back, and does not quit
		Do("tap Play", "wait 3");
		// The key is released before the next step, so the later escape is a separate press made
		// on the menu, which does quit.
		Input.keysHeld.Add(KeyCode.Escape);
		Do("wait 1");
		Input.keysHeld.Clear();
		Assert.False(MenuControl.isInLevelSelect);
		Assert.False(Application.isQuitRequested);
		Do("escape");
		Assert.True(Application.isQuitRequested);
	}

	[Fact]
	public void PagingSlidesThePanelAndHidesTheArrowAtEitherEnd()
	{
		Do("tap Play", "wait 3");
		Assert.False(Find("leftArrow").activeInHierarchy);
		Do("tap rightArrow");
		Assert.Equal("slide0", Get<Animation>("levelPanel").lastPlayed);
		Assert.Equal("1", Get<UIStateToggleBtn>("pageDot").toggleState);
		Assert.True(Find("leftArrow").activeInHierarchy);
		Do("tap rightArrow", "tap rightArrow");
		Assert.False(Find("rightArrow").activeInHierarchy);
		Assert.Equal("3", Get<UIStateToggleBtn>("pageDot").toggleState);
		Do("tap leftArrow");
		// Going left plays the previous slide backwards at speed -0.7. From page dot 3, one left
		// tap leaves pageIndex at 2.
		Assert.Equal(-0.7f, Get<Animation>("levelPanel")["slide2"].speed);
		Assert.Equal(2, MenuControl.pageIndex);
		Assert.True(Find("rightArrow").activeInHierarchy);
	}

	[Fact]
	public void AnOpenedLevelGoesThroughLoadingIntoItsScene()
	{
		Do("tap Play", "wait 3", "tap level1");
		// The Loading scene comes first, and 0.1 s later it gives way to Level1 with the chosen
		// level number recorded.
		Assert.Equal("Loading", Application.loadedLevelName);
		Do("wait 0.1");
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.Equal(1, DataControl.selectedLevelNum);
	}

	[Fact]
	public void ALockedLevelOpensTheUnlockPanelThatUnlocksWithAnItemOrSendsToTheShop()
	{
		DataControl.unLockTime = 1;
		DataControl.storeSkillValue(4);
		Restart();
		// With one unlock item, tapping locked level 3 shows X1, and using the item opens level 3
		// with state 0. Level 4 then finds no item left, so the same button leads to the shop.
		Do("tap Play", "wait 3", "tap level3");
		Assert.Equal("unLockIn", Get<Animation>("unlockPanel").lastPlayed);
		Assert.Equal("X1", Get<SpriteText>("unlockItems").Text);
		Do("tap unlockTheLevel");
		Assert.Equal("unLockOut", Get<Animation>("unlockPanel").lastPlayed);
		Assert.Equal("0", Get<UIStateToggleBtn>("level3").toggleState);
		Do("tap level4");
		Assert.StartsWith("opps!", Get<SpriteText>("unlockText").Text);
		Do("tap unlockTheLevel");
		Assert.Equal("shopPanelIn", Get<Animation>("shopPanel").lastPlayed);
		// Reloading from storage shows that the unlock and the spent item were both saved.
		DataControl.ReadData();
		Assert.True(DataControl.isLevelOpened(3));
		Assert.False(DataControl.isLevelOpened(4));
		Assert.Equal(0, DataControl.unLockTime);
	}

	[Fact]
	public void TheShopSellsEveryItemForStarsAndNothingWhenStarsAreShort()
	{
		DataControl.totalStar = 354;
		DataControl.storeSkillValue(5);
		Restart();
		Do("tap Shop");
		Assert.Equal("X354", Get<SpriteText>("starCount").Text);
		// 354 stars exactly cover one of each of the five items, so the second cola is refused,
		// leaving colaCount at X1 and stars at X0.
		Do("tap buyCola", "tap buyPuff", "tap buyInvisible", "tap buyLock", "tap buyAds", "tap buyCola");
		Assert.Equal("X0", Get<SpriteText>("starCount").Text);
		Assert.Equal("X1", Get<SpriteText>("colaCount").Text);
		Assert.False(Get<MeshRenderer>("buyAds").enabled);
		Assert.Equal("hide the ad", adControl.lastRequest);
		Do("tap closeShop");
		Assert.Equal("shopPanelOut", Get<Animation>("shopPanel").lastPlayed);
		DataControl.ReadData();
		Assert.Equal(new[] { 1, 1, 1, 1, 0, 1 }, new[] { DataControl.smallSkill, DataControl.bigSkill, DataControl.invisibleSkill, DataControl.unLockTime, DataControl.totalStar, DataControl.isAdRemoved });
	}

	[Fact]
	public void RateOpensTheStoreShareAndCherriesReachTheAdServiceAndOffersAddStars()
	{
		Do("tap Rate");
		// The captured output records the market link that Rate opens.
		Assert.Contains("[application] open market://details", output.ToString());
		Do("tap share");
		Assert.Equal("share", adControl.lastRequest);
		Do("tap Shop", "tap buyCherry");
		Assert.Equal("show the offer wall", adControl.lastRequest);
		// The offer wall adds no stars by itself, while addCoin with the text "12.0" credits 12,
		// shows X12 and stores the total.
		Assert.Equal(0, DataControl.totalStar);
		Get<MenuControl>("menuControl").addCoin("12.0");
		Assert.Equal("X12", Get<SpriteText>("starCount").Text);
		DataControl.ReadData();
		Assert.Equal(12, DataControl.totalStar);
	}
}
