/*
 * Tests mostly on level two, with level one's tutorial and level four's win, by driving the loaded
 * scene through text commands and reading its objects' components by name. Most tests begin with
 * StartLevel, so the level is already running from a touch, then send meet, hold, release, tap,
 * wait and escape commands. They check the bird, camera and skies, the GUI textures and labels,
 * the sounds, the end and pause panels, and the save data. Save checks call DataControl.ReadData
 * first, so they see what was written to the file and not only the values in memory.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// The object is looked up again on each use, because every load, restart or menu trip rebuilds
	/// the scene and leaves earlier objects destroyed.
	/// </summary>
	static Transform Bird { get { return Find("bird").transform; } }
	static tk2dAnimatedSprite Sprite { get { return Get<tk2dAnimatedSprite>("birdSprite"); } }
	// the sprite's turn about z, in degrees
	static float Tilt { get { return 2 * (float)System.Math.Asin(Sprite.transform.rotation.z) * 180 / (float)System.Math.PI; } }
	// half the camera's view width
	static float HalfView { get { Camera camera = Get<Camera>("mainCamera"); return camera.orthographicSize * camera.aspect; } }

	[Fact]
	public void TheTutorialTipOnLevelOneGoesOnTheFirstTouch()
	{
		// The level is loaded directly, without StartLevel's touch, so the tip and the blue cover
		// can be checked before the first touch.
		DataControl.selectedLevelNum = 1;
		EngineHost.Load("Level1");
		Do("wait 0.2");
		Assert.True(Get<MeshRenderer>("blueCover").enabled);
		Do("touch 600 300");
		Assert.Null(Find("tutorialTip").GetComponent("GUITexture"));
		Assert.False(Get<MeshRenderer>("blueCover").enabled);
		Assert.NotNull(Find("touchToContinue"));
	}

	[Fact]
	public void ATouchStartsTheBirdTheCameraTheSkiesAndTheMusic()
	{
		StartLevel(2);
		Assert.Null(Find("touchToContinue"));
		Do("wait 1");
		Assert.InRange(Bird.position.x, 1.4f, 1.7f);
		Assert.InRange(Find("mainCamera").transform.position.x, 0.4f, 0.7f);
		Assert.True(Find("sky1").transform.position.x > 0);
		Assert.True(Get<AudioSource>("mainCamera").isPlaying);
		Assert.Equal("fly", Sprite.playing);
		Assert.True(Get<ParticleEmitter>("treeLeaf").emit);
	}

	[Fact]
	public void HoldingTheRightHalfLiftsTheBirdAndReleasingLetsItFall()
	{
		StartLevel(2);
		Do("hold 600 300", "wait 0.5");
		Assert.True(Get<Rigidbody>("bird").velocity.y > 0);
		Do("release", "wait 0.5");
		Assert.True(Get<Rigidbody>("bird").velocity.y < 0);
	}

	[Fact]
	public void TheLowerLeftDashesOnEnergyUntilReleasedOrEmptyAndTheCameraChases()
	{
		StartLevel(2);
		birdAction bird = Get<birdAction>("bird");
		Transform camera = Find("mainCamera").transform;
		// Three cherries are met before the dash so that energy is available to spend.
		Do("wait 0.5", "meet cherry1", "meet cherry2", "meet cherry3", "hold 200 100", "wait 1");
		Assert.True(bird.isRocket);
		Assert.Equal("angryFly", Sprite.playing);
		Assert.True(Get<ParticleEmitter>("rushEffect").emit);
		// The bar's width falls while the dash lasts; one second of it should leave between 60 and
		// 75 pixels.
		Assert.InRange(Get<GUITexture>("energyBar").pixelInset.width, 60, 75);
		// The gap is measured mid-dash, so the camera catching up after the release has to make it
		// smaller.
		float gap = Bird.position.x - camera.position.x;
		Do("release");
		Assert.False(bird.isRocket);
		Assert.Equal("fly", Sprite.playing);
		Do("wait 0.5");
		Assert.True(Bird.position.x - camera.position.x < gap);
		// levelled for the dash, the bird tilts down again only to its limit
		Assert.InRange(Tilt, -32, -30);
		// A 2.5 second hold outlasts the energy that is left, so the dash has to end by itself
		// while the finger is still down.
		Do("hold 200 100", "wait 2.5");
		Assert.False(bird.isRocket);
		Assert.True(Get<energyControl>("energyControl").isEnergyOff());
	}

	[Fact]
	public void StarsCountCherriesFillTheEnergyAndHelpItemsAddASkillPoint()
	{
		StartLevel(2);
		Do("meet star1", "meet cherry1", "meet helpBig");
		// Each star counts two: one star gives 2 here, and five give X10 on the win panel.
		Assert.Equal(2, Get<gameSoundEffect>("soundControl").getStarCollect());
		Assert.Null(Find("star1"));
		// xUnit rounds both values to one decimal place, so a width near 133.3 passes.
		Assert.Equal(200 * 2 / 3f, Get<GUITexture>("energyBar").pixelInset.width, 1);
		Assert.Equal("X1", Get<SpriteText>("bigSkillCount").Text);
		Assert.Equal(UIButton.CONTROL_STATE.NORMAL, Get<UIButton>("bigSkill").controlState);
	}

	[Fact]
	public void SkillsChangeTheBirdForTheirTimeOneAtATime()
	{
		// The counts are set before the level loads, so the level starts with one of each skill.
		DataControl.smallSkill = 1;
		DataControl.bigSkill = 1;
		DataControl.invisibleSkill = 1;
		StartLevel(2);
		// The bigSkill tap made while the small skill runs must change nothing, since the sprite
		// still plays fly.
		Do("tap smallSkill", "tap bigSkill");
		Assert.Equal(0.96f, Find("birdVolume").transform.localScale.x, 3);
		Assert.Equal("fly", Sprite.playing);
		// Each wait of 7.1, 10.1 and 5.1 seconds is long enough for the skill running at that
		// point to end.
		Do("wait 7.1");
		Assert.Equal(1, Find("birdVolume").transform.localScale.x, 3);
		// The only small skill has been used up, so its button is disabled.
		Assert.Equal(UIButton.CONTROL_STATE.DISABLED, Get<UIButton>("smallSkill").controlState);
		Do("tap bigSkill");
		Assert.Equal("fatFly", Sprite.playing);
		Do("wait 10.1");
		Assert.Equal("fly", Sprite.playing);
		Do("tap invisibleSkill");
		Assert.Equal(0.5f, Sprite.color.a);
		Do("meet worm");
		Assert.False(Get<birdAction>("bird").detectBirdDead());
		Do("wait 5.1");
		Assert.Equal(1, Sprite.color.a);
	}

	[Theory]
	[InlineData("animal", "killed")]
	[InlineData("worm", "killed")]
	[InlineData("halfBar", "dyInButt")]
	public void HazardsKillTheBirdShowTheLosePanelAndSaveTheItems(string hazard, string death)
	{
		StartLevel(2);
		// A help item is met first so that there is an item that must survive the loss.
		Do("meet helpBig", "meet " + hazard, "wait 0.1");
		Assert.Equal(death, Sprite.playing);
		Assert.Equal("LEVEL 2 FAILED", Get<SpriteText>("levelFailed").Text);
		Assert.True(Get<MeshRenderer>("deadBird").enabled);
		Assert.Equal("In", Get<Animation>("endPanel").lastPlayed);
		Assert.Equal("lose", Get<AudioSource>("mainCamera").lastPlayed.name);
		DataControl.ReadData();
		Assert.Equal(1, DataControl.bigSkill);
	}

	[Fact]
	public void WinningRatesCountsRecordsAndOpensTheNextLevel()
	{
		DataControl.setLevelStar(4, '0');
		StartLevel(4);
		// Waiting 24 seconds is long enough for the bird to reach the win point.
		Do("meet star1", "meet star2", "meet star3", "meet star4", "meet star5", "wait 24");
		Assert.Equal("LEVEL 4 COMPLETED", Get<SpriteText>("levelCompleted").Text);
		Assert.Equal("X10", Get<SpriteText>("starCollected").Text);
		Assert.Equal(UIButton.CONTROL_STATE.DISABLED, Get<UIButton>("endStar3").controlState);
		Assert.True(Get<MeshRenderer>("record").enabled);
		// the camera stops as its right edge passes the win point
		Assert.Equal(Get<MeshRenderer>("winSprite").bounds.max.x + 2, Find("mainCamera").transform.position.x + HalfView, 1);
		Assert.Equal("win", Get<AudioSource>("mainCamera").lastPlayed.name);
		DataControl.ReadData();
		Assert.Equal("30", new string(DataControl.LevelPage1, 3, 2));
		// The total of 10 is the five stars at two each.
		Assert.Equal(new[] { 1, 1, 10 }, new[] { DataControl.smallSkill, DataControl.bigSkill, DataControl.totalStar });
		// After a win, endNext goes on to the next level, unlike after a loss, where it is checked
		// below to do nothing.
		Do("tap endNext", "wait 0.1");
		Assert.Equal("Level5", Application.loadedLevelName);
	}

	[Fact]
	public void TheWormCrawlsFromTheRightEdgeAndStopsBehindTheLeftEdge()
	{
		StartLevel(2);
		Transform worm = Find("worm").transform;
		Transform camera = Find("mainCamera").transform;
		// Frames of 25 milliseconds are run until the worm leaves x = 15. The cap of 1000 frames,
		// 25 seconds, makes a worm that never moves fail the assert instead of hanging the test.
		for (int frame = 0; frame < 1000 && worm.position.x == 15; frame++)
			Do("wait 0.025");
		Assert.InRange(camera.position.x + HalfView, 14.9f, 15.1f);
		float x = 15;
		// The loop ends when a frame leaves the worm's x unchanged, which means it has stopped.
		for (int frame = 0; frame < 1000 && worm.position.x != x; frame++)
		{
			x = worm.position.x;
			Do("wait 0.025");
		}
		// By then the camera's left edge must be about 4 units past the worm.
		Assert.InRange(camera.position.x - HalfView - x, 3.9f, 4.1f);
	}

	[Fact]
	public void PauseFreezesTheLevelThenContinueRestartAndMenu()
	{
		StartLevel(2);
		Do("tap pauseButton");
		// A time scale of 0 makes each frame's deltaTime zero, so the wait below must leave the
		// bird where it was.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("In", Get<Animation>("pausePanel").lastPlayed);
		Assert.False(Get<AudioSource>("mainCamera").isPlaying);
		float x = Bird.position.x;
		Do("wait 1");
		Assert.Equal(x, Bird.position.x);
		Do("tap continueButton");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Out", Get<Animation>("pausePanel").lastPlayed);
		Assert.True(Get<AudioSource>("mainCamera").isPlaying);
		// Restarting from pause puts the level back to waiting for a touch.
		Do("tap pauseButton", "tap restartButton");
		Assert.NotNull(Find("touchToContinue"));
		// Leaving to the menu from pause must restore the time scale and open the level select.
		Do("wait 0.2", "touch 600 300", "tap pauseButton", "tap menuButton", "wait 0.1");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Assert.True(MenuControl.isInLevelSelect);
	}

	[Fact]
	public void TheEndPanelsButtonsAndEscapeLeaveTheLevel()
	{
		StartLevel(2);
		// Meeting the gear kills the bird; endNext after the loss must leave the failed panel in
		// place.
		Do("meet gear", "wait 0.1", "tap endNext");
		Assert.True(Get<MeshRenderer>("deadBird").enabled);
		Do("tap endRestart");
		Assert.False(Get<MeshRenderer>("deadBird").enabled);
		// The ceiling also kills, and this time endMenu leaves the level.
		Do("wait 0.2", "touch 600 300", "meet ceiling", "wait 0.1", "tap endMenu", "wait 0.1");
		Assert.Equal("Menu", Application.loadedLevelName);
		StartLevel(2);
		Do("escape", "wait 0.1");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void ObstaclesTurnFeathersFlyTheFullLightCyclesAndTheGuiSitsAtTheEdges()
	{
		StartLevel(2);
		// The pivot's position is taken before time runs, so the check below shows that the cross
		// swings while its pivot stays in place.
		Vector3 pivot = Find("crossPivot").transform.position;
		float crossY = Find("cross").transform.position.y;
		Do("wait 2");
		Assert.NotEqual(0, Find("gear").transform.rotation.z);
		Assert.Equal(pivot.x, Find("crossPivot").transform.position.x, 3);
		Assert.NotEqual(crossY, Find("cross").transform.position.y);
		Assert.True(Get<halfBarRotation>("halfBar").rotateSpeed < 0);
		Do("meet cherry1", "meet cherry2", "meet cherry3");
		GUITexture light = Get<GUITexture>("energyFullLight");
		// The texture's name is kept so that a swap made by the full-energy light's cycle shows up
		// after 0.15 seconds.
		string texture = light.texture.name;
		Do("wait 0.15");
		Assert.True(light.enabled);
		Assert.NotEqual(texture, light.texture.name);
		Do("meet gear");
		Assert.True(Get<ParticleEmitter>("featherSmallParticles").emit);
		Assert.True(Get<ParticleEmitter>("featherBigParticles").emit);
		// Against the 800 by 480 screen, 420 and 460 are 60 and 20 short of the height, and 680 is
		// 120 short of the width.
		Assert.Equal(420, Get<GUITexture>("pauseButton").pixelInset.y);
		Assert.Equal(680, Get<GUIText>("levelLabel").pixelOffset.x);
		Assert.Equal(460, Get<GUIText>("levelLabel").pixelOffset.y);
	}
}
