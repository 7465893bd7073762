/*
 * Builds every scene in code and registers one builder per scene name with EngineHost. Small
 * helpers create named objects at positions local to an optional parent, attach components and
 * return the part the caller wires next. BuildMenu fills MenuControl's fields with the main menu,
 * a 60-button level select, the shop and the unlock panel. BuildLevel wires gameControl to the
 * bird, camera, sound, energy bar, skills, pause and end panels, then lays a fixed row of stars,
 * cherries, help items, creatures and obstacles along x. Buttons carry a target script and a
 * method name, which UIButton.Tap sends as a message.
 */
using UnityEngine;

/// <summary>
/// The engine's scenes, built in code: the menu, the Loading scene and the levels 1 to 60, which
/// share one placeholder layout. There is no art; every object is a blank placeholder.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		EngineHost.Register("Menu", BuildMenu);
		// The Loading scene is a single object; its LoadingControl's Awake loads the next scene at
		// once.
		EngineHost.Register("Loading", () => Obj("loading").AddComponent<LoadingControl>());
		for (int level = 1; level <= 60; level++)
		{
			// The copy gives each lambda its own number. The for variable is a single shared
			// variable, so capturing level itself would give every builder 61, its value after the
			// loop.
			int number = level;
			EngineHost.Register("Level" + number, () => BuildLevel(number));
		}
	}

	static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, string tag = null)
	{
		GameObject obj = new GameObject(name);
		// The parent is set before localPosition, so x and y are relative to it; a null parent
		// leaves the object at the root.
		if (parent != null)
			obj.transform.parent = parent.transform;
		obj.transform.localPosition = new Vector3(x, y, 0);
		if (tag != null)
			obj.tag = tag;
		return obj;
	}

	static UIButton Button(string name, float x, float y, GameObject parent, MonoBehaviour target, string method)
	{
		UIButton button = Obj(name, x, y, parent).AddComponent<UIButton>();
		// A null target makes a button whose Tap sends no message and only calls its value-changed
		// delegate, if one is set.
		button.target = target;
		button.method = method;
		return button;
	}

	// each clip a second long; the first is the default clip
	static Animation Anim(GameObject obj, params string[] clips)
	{
		Animation animation = obj.AddComponent<Animation>();
		foreach (string clip in clips)
			animation.AddClip(new AnimationClip(clip, 1), clip);
		animation.clip = animation[clips[0]].clip;
		return animation;
	}

	static MeshRenderer Mesh(GameObject obj, bool enabled = true)
	{
		MeshRenderer mesh = obj.AddComponent<MeshRenderer>();
		// Passing false gives a hidden renderer, which Describe prints as hidden.
		mesh.enabled = enabled;
		return mesh;
	}

	static MeshRenderer Mesh(string name, GameObject parent, bool enabled = true)
	{
		// A child object at its parent's origin that carries only a renderer.
		return Mesh(Obj(name, 0, 0, parent), enabled);
	}

	static SpriteText Label(string name, GameObject parent)
	{
		return Obj(name, 0, 0, parent).AddComponent<SpriteText>();
	}

	static GUITexture Gui(string name, float x, float y, float width, float height, GameObject parent = null)
	{
		GUITexture gui = Obj(name, 0, 0, parent).AddComponent<GUITexture>();
		// The object itself stays at 0,0; where the texture shows is held in pixelInset, in
		// pixels.
		gui.pixelInset = new Rect(x, y, width, height);
		return gui;
	}

	// placed from the top left of the screen
	static void FromTop(GUITexture gui, float y)
	{
		guiResetPosition place = gui.gameObject.AddComponent<guiResetPosition>();
		place.isUp = true;
		place.isLeft = true;
		place.y = y;
	}

	static AudioClip Clip(string name)
	{
		// An audio clip here is only a name, which Describe prints.
		return new AudioClip { name = name };
	}

	static AudioSource Sound(GameObject obj, string clip)
	{
		AudioSource source = obj.AddComponent<AudioSource>();
		source.clip = Clip(clip);
		return source;
	}

	static effectControl Effect(string name, float x, float y, GameObject parent = null, string tag = null)
	{
		GameObject obj = Obj(name, x, y, parent, tag);
		// The particles sit on a child named after the effect, so starEatEffect gets
		// starEatEffectParticles.
		Obj(name + "Particles", 0, 0, obj).AddComponent<ParticleEmitter>();
		effectControl effect = obj.AddComponent<effectControl>();
		effect.emitTime = 0.5f;
		return effect;
	}

	// something the bird can meet
	static GameObject Item(string name, float x, float y, string tag = null)
	{
		GameObject obj = Obj(name, x, y, null, tag);
		// The Collider lets Meet pass this object to the bird's OnTriggerEnter.
		obj.AddComponent<Collider>();
		return obj;
	}

	static GameObject Obstacle(string name, float x, float y, int direction)
	{
		GameObject obj = Item(name, x, y);
		// The direction is what obstacleHit sends with setBirdDead when the bird collides with
		// this object.
		obj.AddComponent<obstacleHit>().direction = direction;
		return obj;
	}

	static void BuildMenu()
	{
		MenuControl menu = Obj("menuControl").AddComponent<MenuControl>();

		GameObject main = Obj("mainMenu");
		menu.MainMenuTr = main.transform;
		menu.aniText = Anim(Obj("title", 0, 0.6f, main), "titleIn");
		menu.aniPlay = Anim(Button("Play", 0, 0, main, menu, "Play").gameObject, "playIn");
		menu.aniRemove = Anim(Button("RemoveADS", 0, -0.4f, main, menu, "RemoveADS").gameObject, "removeIn");
		menu.aniTextTr = menu.aniText.transform;
		menu.aniPlayTr = menu.aniPlay.transform;
		menu.aniRemoveTr = menu.aniRemove.transform;
		Button("Rate", -1, -0.7f, main, menu, "Rate");
		Button("Shop", 1, -0.7f, main, menu, "Shop");
		UIButton share = Button("share", 1.3f, 0.7f, main, menu, "share");
		menu.shareButton = Mesh(share.gameObject);
		menu.sharePosition = share.transform;
		menu.CloudTr = Obj("cloud", 0, 0.8f, main).transform;
		menu.FlyBird = Obj("flyBird", -2, 0.3f, main).transform;

		// The black mask is a root object, moved to z 3 below.
		menu.Black = Mesh("blackMask", null);
		menu.blackTr = menu.Black.transform;
		menu.blackTr.position = new Vector3(0, 0, 3);

		// the level select, four pages of fifteen, 3 units apart
		GameObject panel = Obj("levelPanel");
		menu.LevelPanelTr = panel.transform;
		menu.animationMove = Anim(panel, "slide");
		// AlphaBtn holds all 60 level buttons in level order. The locks, stars and number
		// renderers are split into four arrays of 15, one per page, which are assigned to the
		// Part1 to Part4 fields below.
		menu.AlphaBtn = new UIButton[60];
		UIStateToggleBtn[][] locks = new UIStateToggleBtn[4][];
		UIStateToggleBtn[][] stars = new UIStateToggleBtn[4][];
		MeshRenderer[][] numbers = new MeshRenderer[4][];
		for (int page = 0; page < 4; page++)
		{
			locks[page] = new UIStateToggleBtn[15];
			stars[page] = new UIStateToggleBtn[15];
			numbers[page] = new MeshRenderer[15];
			for (int slot = 0; slot < 15; slot++)
			{
				string name = "level" + (page * 15 + slot + 1);
				// Five columns and three rows, each 0.5 apart, with each page starting 3 units
				// right of the one before. Level 22 is page 1, slot 6, so x = 3 - 1 + 1 * 0.5 =
				// 2.5 and y = 0.5 - 1 * 0.5 = 0, since slot / 5 is integer division.
				UIButton level = Button(name, page * 3 - 1 + slot % 5 * 0.5f, 0.5f - slot / 5 * 0.5f, panel, null, null);
				level.Text = (page * 15 + slot + 1).ToString();
				menu.AlphaBtn[page * 15 + slot] = level;
				// The lock toggle shares the level button's object; the star toggle and the number
				// renderer are children of it.
				locks[page][slot] = level.gameObject.AddComponent<UIStateToggleBtn>();
				stars[page][slot] = Obj(name + "Stars", 0, -0.2f, level.gameObject).AddComponent<UIStateToggleBtn>();
				numbers[page][slot] = Mesh(name + "Number", level.gameObject);
			}
		}
		menu.ToggleBtnPart1 = locks[0];
		menu.ToggleBtnPart2 = locks[1];
		menu.ToggleBtnPart3 = locks[2];
		menu.ToggleBtnPart4 = locks[3];
		menu.ToggleSatrPart1 = stars[0];
		menu.ToggleSatrPart2 = stars[1];
		menu.ToggleSatrPart3 = stars[2];
		menu.ToggleSatrPart4 = stars[3];
		menu.NumRenderPart1 = numbers[0];
		menu.NumRenderPart2 = numbers[1];
		menu.NumRenderPart3 = numbers[2];
		menu.NumRenderPart4 = numbers[3];
		// the left arrow goes back a page, sliding the panel right
		menu.LeftArrow = Button("leftArrow", -1.4f, 0, null, menu, "MoveRight").gameObject;
		menu.RightArrow = Button("rightArrow", 1.4f, 0, null, menu, "MoveLeft").gameObject;
		Button("BackToMenu", -1.4f, 0.8f, null, menu, "BackToMenu");
		menu.BlackPoint = Obj("pageDot", 0, -0.9f).AddComponent<UIStateToggleBtn>();

		GameObject shop = Obj("shopPanel", 0, 5);
		menu.shopPanelAni = Anim(shop, "shopPanelIn", "shopPanelOut");
		string[] buys = { "buyCola", "buyPuff", "buyInvisible", "buyLock", "buyAds", "buyCherry" };
		for (int i = 0; i < buys.Length; i++)
			Button(buys[i], -1 + i * 0.4f, 0, shop, menu, buys[i]);
		// Finds the buyAds button built in the loop just above, so this line must follow it; the
		// renderer goes on that same object.
		menu.buyAdButton = Mesh(EngineHost.Find("buyAds"));
		menu.buyPrice = Mesh("buyAdsPrice", shop);
		Button("closeShop", 1.2f, 0.8f, shop, menu, "pushUpShopPanel");
		string[] counts = { "colaCount", "puffCount", "invisibleCount", "lockCount", "starCount" };
		menu.skillCounts = new SpriteText[5];
		// The labels follow the order cola, puff, invisible, lock, star, which gives their index
		// in skillCounts, 0 to 4.
		for (int i = 0; i < 5; i++)
			menu.skillCounts[i] = Label(counts[i], shop);

		GameObject unlock = Obj("unlockPanel", 0, 5);
		menu.unLockPanelAni = Anim(unlock, "unLockIn", "unLockOut");
		menu.unLockContentText = Label("unlockText", unlock);
		menu.unlockTimeInUnlockPanel = Label("unlockItems", unlock);
		// Both buttons call MenuControl: this one unlocks, the next one closes the panel.
		Button("unlockTheLevel", -0.5f, -0.5f, unlock, menu, "unlockTheLevel");
		Button("closeUnlock", 0.5f, -0.5f, unlock, menu, "pullUpUnlock");
	}

	/// <summary>
	/// The level number only decides whether the tutorial is built. The stars laid out come from
	/// DataControl.selectedLevelNum through getCurrentStar, so that field must already name a level
	/// from 1 to 60.
	/// </summary>
	static void BuildLevel(int level)
	{
		// The camera starts 1 unit left of the bird and is tagged MainCamera.
		GameObject cameraObj = Obj("mainCamera", -1, 0, null, "MainCamera");
		cameraObj.AddComponent<Camera>().orthographicSize = 1.6f;
		AudioControl music = cameraObj.AddComponent<AudioControl>();
		music.backMusic = Sound(cameraObj, "backMusic");
		music.winClip = Clip("win");
		music.loseClip = Clip("lose");
		followTarget follow = cameraObj.AddComponent<followTarget>();

		// The bird is tagged Player, the tag Meet and obstacleHit look for, and is built as an
		// Item, so it has a Collider.
		GameObject birdObj = Item("bird", 0, 0, "Player");
		birdObj.AddComponent<Rigidbody>().mass = 0.4f;
		birdAction bird = birdObj.AddComponent<birdAction>();
		bird.normalSpeed = 1.5f;
		bird.fastSpeed = 3;
		bird.slowSpeed = 1;
		bird.upRotation = 30;
		bird.downRotation = -30;
		bird.rotateSpeed = 60;
		GameObject volume = Obj("birdVolume", 0, 0, birdObj);
		bird.birdAllVolume = volume.transform;
		// The sprite sits inside birdVolume, a child of the bird.
		bird.animatedBird = Obj("birdSprite", 0, 0, volume).AddComponent<tk2dAnimatedSprite>();
		bird.birdPivot = Obj("birdPivot", -0.1f, 0, volume).transform;
		bird.yumao = birdObj.AddComponent<yumaoControl>();
		bird.yumao.yumaoEffects = new effectControl[] { Effect("featherBig", 0, 0, birdObj), Effect("featherSmall", 0, 0, birdObj) };
		follow.ba = bird;

		GameObject soundObj = Obj("soundControl", 0, 0, null, "SoundControl");
		gameSoundEffect sound = soundObj.AddComponent<gameSoundEffect>();
		sound.audioSource = Sound(soundObj, "silence");
		sound.eatStar = Clip("eatStar");
		sound.eatCherry = Clip("eatCherry");
		sound.birdDead = Clip("birdDead");
		sound.birdSing = Clip("birdSing");

		GameObject energyObj = Obj("energyControl", 0, 0, null, "energyControl");
		energyControl energy = energyObj.AddComponent<energyControl>();
		energy.fullEnergy = 30;
		energy.enIndicator = Gui("energyBar", 70, 0, 200, 20, energyObj);
		FromTop(energy.enIndicator, 40);
		// The full light sits at inset x 275, just right of the bar, which ends at 70 + 200 = 270;
		// both are placed 40 from the top by FromTop.
		energy.enFullLight = Gui("energyFullLight", 275, 0, 20, 20, energyObj);
		FromTop(energy.enFullLight, 40);
		energySwitch lightCycle = energy.enFullLight.gameObject.AddComponent<energySwitch>();
		lightCycle.switchTexture = new Texture2D[] { new Texture2D { name = "light0" }, new Texture2D { name = "light1" }, new Texture2D { name = "light2" } };
		lightCycle.swtichTime = 0.1f;
		GUIText label = Obj("levelLabel").AddComponent<GUIText>();
		guiTextResetPosition placeLabel = label.gameObject.AddComponent<guiTextResetPosition>();
		placeLabel.isUp = true;
		placeLabel.y = 20;
		placeLabel.x = 120;

		GameObject controlObj = Obj("gameControl", 0, 0, null, "gameControl");
		gameControl control = controlObj.AddComponent<gameControl>();
		control.itemTime = controlObj.AddComponent<ItemTimeControl>();
		controlObj.AddComponent<keyCodeControl>();
		// gameControl's fields point at the objects built above, so those must exist before this
		// wiring.
		control.ba = bird;
		control.cameraMovement = follow;
		control.gameMusic = music;
		control.gameSound = sound;
		control.energyControl = energy;
		control.decreasePowerWhenUse = 10;
		// The rushEffect and sleep emitters are children of the bird.
		control.gameObjects = new ParticleEmitter[] { Obj("rushEffect", -0.2f, 0, birdObj).AddComponent<ParticleEmitter>() };
		control.sleep = Obj("sleep", 0, 0.2f, birdObj).AddComponent<ParticleEmitter>();
		control.treeLeaf = Obj("treeLeaf", 0.5f, 1).AddComponent<ParticleEmitter>();
		control.touchToContinue = Obj("touchToContinue");
		control.touchToContinue.AddComponent<touchToContinue>().touchScale = Anim(control.touchToContinue, "touchScale");
		control.buleCover = Mesh("blueCover", null);
		control.isTutorial = level == 1;
		if (level == 1)
		{
			TutorialControl tutorial = Obj("tutorialTip", 0, 0, null, "tutorialTip").AddComponent<TutorialControl>();
			// The tip is a GUITexture on the tutorial object itself.
			tutorial.tutorialTip = new GUITexture[] { tutorial.gameObject.AddComponent<GUITexture>() };
			tutorial.tips = new Texture2D { name = "tips" };
		}
		// The win sprite and particle stand at x 28, past the last obstacle at x 23.
		control.winSprite = Obj("winSprite", 28, 0).AddComponent<tk2dSprite>();
		Mesh(control.winSprite.gameObject);
		control.winParticle = Effect("winParticle", 28, 0.5f);
		Effect("starEatEffect", 0, 0, null, "starEatEffect");
		Effect("cherryEatEffect", 0, 0, null, "cherryEatEffect");
		// in gameControl's order: 0 invisible, 1 small, 2 big
		control.skills = new skillControl[] { Skill("invisibleSkill", 3, control, "useInvisibleSkill"), Skill("smallSkill", 1, control, "useSmallSkill"), Skill("bigSkill", 2, control, "useBigSkill") };

		skyMovement sky1 = Obj("sky1", 0, 1).AddComponent<skyMovement>();
		skyMovement sky2 = Obj("sky2", 6, 1).AddComponent<skyMovement>();
		sky1.ba = sky2.ba = bird;
		// Each sky takes the other as its target; they start 6 units apart, and the two ground
		// tiles below start 4 apart in the same way.
		sky1.targetTransform = sky2.transform;
		sky2.targetTransform = sky1.transform;
		control.skys = new skyMovement[] { sky1, sky2 };
		groundMovement tile1 = Obj("groundTile1", 0, -2).AddComponent<groundMovement>();
		groundMovement tile2 = Obj("groundTile2", 4, -2).AddComponent<groundMovement>();
		tile1.targetTransform = tile2.transform;
		tile2.targetTransform = tile1.transform;

		GameObject pausePanel = Obj("pausePanel", 0, 5);
		control.panelAnimation = pausePanel.AddComponent<EQEQAnimationManager>();
		// A single Animation, with clips In and Out, serves as both the manager's panelAnimation
		// and gameControl's pausePanelAnimation.
		control.panelAnimation.panelAnimation = control.pausePanelAnimation = Anim(pausePanel, "In", "Out");
		// The pause button is a root object; the continue, restart and menu buttons are children
		// of the pause panel, 70 pixels apart.
		control.pauseButton = Gui("pauseButton", 10, 0, 50, 50);
		FromTop(control.pauseButton, 60);
		control.continueButton = Gui("continueButton", 300, 200, 60, 60, pausePanel);
		control.restartButton = Gui("restartButton", 370, 200, 60, 60, pausePanel);
		control.menueButton = Gui("menuButton", 440, 200, 60, 60, pausePanel);
		control.gameEndP = BuildEndPanel();

		// the level's stars add up to the stars that DataControl gives the selected level
		int total = DataControl.getCurrentStar();
		// Each of the five stars gets total / 5, and the fifth adds the remainder. A level holding
		// 15 gives 3 to each; a total of 12 would give 2, 2, 2, 2 and 4.
		for (int i = 0; i < 5; i++)
			Item("star" + (i + 1), 2 + 2 * i, 0, "star").AddComponent<starEat>().num = total / 5 + (i == 4 ? total % 5 : 0);
		for (int i = 0; i < 3; i++)
			Item("cherry" + (i + 1), 3 + 2 * i, 0.5f, "cherry").AddComponent<cherryEat>().powerAdd = 10;
		string[] helps = { "helpInvisible", "helpSmall", "helpBig" };
		for (int i = 0; i < 3; i++)
			Item(helps[i], 9 + 2 * i, 0, "helpItem").AddComponent<helpItemEat>().helpItemType = i + 1;
		Item("worm", 15, -1.5f).AddComponent<wormMove>().moveSpeed = -1;
		animalHit animal = Item("animal", 17, 1.5f).AddComponent<animalHit>();
		animal.moveYSpeed = -1;
		animal.totaldistance = 1;
		animal.closeDistance = 3;
		// The gear and the cross kill in direction 3 and the half bar in direction 4; the cross
		// and the bar each get a pivot child offset from their centre.
		Obstacle("gear", 19, 1.2f, 3).AddComponent<gearRotation>().rotateSpeed = 90;
		GameObject cross = Obstacle("cross", 21, -1, 3);
		Obj("crossPivot", 0.3f, 0, cross);
		cross.AddComponent<crossRotate>().rotateSpeed = 60;
		GameObject bar = Obstacle("halfBar", 23, 1.5f, 4);
		Obj("halfPivot", -0.5f, 0, bar);
		bar.AddComponent<halfBarRotation>().rotateSpeed = 40;
		Obstacle("ground", 0, -2, 2);
		Obstacle("ceiling", 0, 2, 1);
	}

	static skillControl Skill(string name, int type, gameControl control, string method)
	{
		// Skill buttons stand at x 2 + type * 0.5 and y -1.3, so small is at 2.5, big at 3 and
		// invisible at 3.5; each calls its gameControl method.
		UIButton button = Button(name, 2 + type * 0.5f, -1.3f, null, control, method);
		skillControl skill = button.gameObject.AddComponent<skillControl>();
		skill.type = type;
		skill.skillButton = button;
		// Each skill's count label is a child named after the skill, such as smallSkillCount.
		skill.skillCount = Label(name + "Count", button.gameObject);
		return skill;
	}

	static gameEndPanel BuildEndPanel()
	{
		GameObject end = Obj("endPanel", 0, 5);
		Animation clips = Anim(end, "In", "Record");
		// in the engine the "In" clip calls showStar with an event at its end
		clips["In"].clip.AddEvent(new AnimationEvent { time = 1, functionName = "showStar" });
		// gameEndPanel sits on the same object as the Animation, so the event's SendMessage
		// reaches its showStar.
		gameEndPanel panel = end.AddComponent<gameEndPanel>();
		panel.gameEndPanelAnimation = end.AddComponent<EQEQAnimationManager>();
		panel.gameEndPanelAnimation.panelAnimation = clips;
		Button("endMenu", -0.8f, -0.6f, end, panel, "touchMenue");
		Button("endRestart", 0, -0.6f, end, panel, "touchRestart");
		panel.nextButton = Mesh(Button("endNext", 0.8f, -0.6f, end, panel, "touchNext").gameObject);
		// deadBird and record start hidden; the panel's other renderers start shown.
		panel.deadBird = Mesh("deadBird", end, false);
		panel.starCount = Mesh("starCount", end);
		panel.starCountNum = Mesh("starCountNum", end);
		panel.loseIndicator = Mesh("loseIndicator", end);
		panel.winIndicator = Mesh("winIndicator", end);
		panel.recordMesh = Mesh("record", end, false);
		panel.starCollected = Label("starCollected", end);
		panel.LevelCompleted = Label("levelCompleted", end);
		panel.levelFailed = Label("levelFailed", end);
		panel.recordClip = Clip("record");
		// EndStar fills each star's renderer and shine sound through its out parameters.
		panel.star1 = EndStar(1, end, out panel.star1Render, out panel.starE1);
		panel.star2 = EndStar(2, end, out panel.star2Render, out panel.starE2);
		panel.star3 = EndStar(3, end, out panel.star3Render, out panel.starE3);
		return panel;
	}

	static UIButton EndStar(int number, GameObject end, out MeshRenderer render, out AudioSource shine)
	{
		// The stars stand at x = number * 0.4 - 0.8, that is -0.4, 0 and 0.4; their null target
		// means a tap sends no message.
		UIButton star = Button("endStar" + number, number * 0.4f - 0.8f, 0.3f, end, null, null);
		render = Mesh(star.gameObject);
		shine = Sound(star.gameObject, "shine");
		return star;
	}
}
