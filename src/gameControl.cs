/*
 * Runs a level by reading touches each frame and routing them by phase (tutorial tip, waiting to
 * start, playing, paused), steering the bird, camera, sky scrolling, music, particles and the
 * pause, win and lose panels. During play, a touch on the right half holds upward force, and one
 * in the lower-left area starts a dash that drains energy until it is released or the energy runs
 * out. The level is won when the camera's right edge passes a point just right of the win sprite.
 * Skills put the bird into one temporary form at a time, timed by itemTime, and helpItemEnds
 * returns it to normal.
 */
using UnityEngine;
using System.Collections;

public class gameControl : MonoBehaviour,ItemReaction {



	public birdAction ba;
	public followTarget cameraMovement;
	public skyMovement[] skys;
	public ParticleEmitter[] gameObjects;
	public increaseDecreaseEnergy energyControl;
	public float decreasePowerWhenUse;
	public Animation pausePanelAnimation;
	public GUITexture pauseButton;
	public GUITexture continueButton;
	public GUITexture restartButton;
	public GUITexture menueButton;

	private bool isGamePaused;
	
	private bool isGameStarted;

	private bool isGameWin;


	public ParticleEmitter sleep;
	public ParticleEmitter treeLeaf;
	public GameObject touchToContinue;
	public AudioControl gameMusic;
	public EQEQAnimationManager panelAnimation;
	public gameEndPanel gameEndP;
	
	public bool sceneActive;

	public tk2dSprite winSprite;
	private float winPoint;

	public effectControl winParticle;
	public gameSoundEffect gameSound;

	public MeshRenderer buleCover;

	//tutorial
	public bool isTutorial;
	public TutorialControl tutorialControl;

	//add item;
	public int helpItemEat;
	public ItemTimeControl itemTime;
	public skillControl[] skills;
	private bool isEatHelpItem;
	// Use this for initialization
	void Awake()
	{
		isGameStarted = false;
		sceneActive = false;
		// The win line is 2 units past the right edge of the win sprite's bounds.
		winPoint = winSprite.renderer.bounds.max.x+2;

		if(DataControl.isAdRemoved==0)
		{
		adControl.hideAd();
		}

		if(isTutorial==false)
			buleCover.renderer.enabled = false;
		else
		{
			tutorialControl = GameObject.FindGameObjectWithTag("tutorialTip").GetComponent("TutorialControl") as TutorialControl;
			buleCover.renderer.enabled = true;
		}

		// Time.timeScale carries over between scene loads, and the menu button sets it to 0 before
		// loading another scene. Restoring it here keeps the level from starting frozen.
		if(Time.timeScale==0)
		{
			Time.timeScale = 1;
		}
		helpItemEat = 0;
		// Hands this instance, as an ItemReaction, to the timer that counts skill durations.
		itemTime.registerItemReaction(this);
	}

	IEnumerator Start () {

		isGamePaused = false;
		// sceneActive stays false for the first 0.1 seconds, so the start and tutorial touch
		// handlers ignore touches until then.
		yield return new WaitForSeconds(0.1f);
		sceneActive = true;
		Application.targetFrameRate = 40;
	}
	
	// Update is called once per frame
	void Update () {

		//for detect game win
		if(isGameWin==false&&cameraMovement.getCameraMaxX()>winPoint)
		{
			// isGameWin latches, so the win sequence runs once. It also stops the touch handling
			// below, because that requires !isGameWin.
			isGameWin = true;
			winParticle.showParticleAtItsOriginalPosition();
			ba.changeRocketSpeed();
			ba.setAffectByGravity(false);
			cameraMovement.stopCamera();
			gameEndP.playWin(gameSound.getStarCollect());
			for(int i=0;i<skys.Length;i++)
				skys[i].stopSky();
			
				gameMusic.setGameEnd(true);
			if(buleCover.renderer.enabled==false)
			{
				buleCover.renderer.enabled = true;
			}
			if(DataControl.isAdRemoved==0)
			{
					adControl.showAd(3);
			}
		}



		int touchCount = Input.touchCount;
		
		// While the tutorial tip is showing, all touches go only to tutorialToTouch, and the level
		// cannot start until the tip is dismissed.
		if(isTutorial==false)
		{
		if(isGameStarted&&!isGameWin)
		{
			if(isGamePaused==false)
			{
				if(ba.detectBirdDead()==false)
				{
					for(int i=0;i<touchCount;++i)
					{
						Touch touch = Input.touches[i];
						pauseReaction(touch);
						birdReactionToTouch(touch);
					}
					if(ba.isRocket==true)
					{
						// Energy drains at decreasePowerWhenUse per second. For example, 20 per
						// second at 40 frames per second removes 0.5 per frame. The dash ends as
						// soon as isEnergyOff reports empty.
						this.energyControl.decreasePower(decreasePowerWhenUse*Time.deltaTime);
						if(this.energyControl.isEnergyOff())
						{
							birdStopRockState();
						}
					}
				}
				else{
						// The bird is dead, so this lose sequence repeats every frame from here on
						// unless the game is paused.
						cameraMovement.stopCamera();
						for(int i=0;i<skys.Length;i++)
							skys[i].stopSky();
					gameEndP.playLose();
					if(buleCover.renderer.enabled==false)
					{
						buleCover.renderer.enabled = true;
					}
					if(DataControl.isAdRemoved==0)
					{
					adControl.showAd(3);
					}

				}
			}
			else{
				
				// While paused, touches only reach the continue, restart and menu buttons.
				for(int i=0;i<touchCount;++i)
				{
					Touch touch = Input.touches[i];
					levelControlToTouch(touch);
					
				}
			}
		}
		else
		{//代表着才进入游戏
			for(int i=0;i<touchCount;++i)
			{
				Touch touch = Input.touches[i];
				gameStartToTouch(touch);
			
			}
		}
		}
		else
		{
			for(int i=0;i<touchCount;++i)
			{
				Touch touch = Input.touches[i];
				tutorialToTouch(touch);
			}
		}
	}

	public void birdReactionToTouch(Touch touch)
	{
		
				if(touch.phase==TouchPhase.Began)
				{
					
					
					// A right-half press starts holding force. Outside a dash, stopYVelocity first
					// damps the current vertical speed so the push does not fight a fall.
					if(touch.position.x>=Screen.width/2 && ba.isForceAdded==false )
					{

						ba.isForceAdded = true;
						if(ba.isRocket==false) 
							ba.stopYVelocity();
					}
					if(canBirdRush(touch))
					{
						ba.isRocket = true;
						ba.changeRocketSpeed();
						ba.setAffectByGravity(false);
						//open rush effect particle
						switchParticle(true);
					}


				}
		
			if(touch.phase==TouchPhase.Ended)
			{
				// Lifting a right-half touch releases the force and damps vertical speed again, so
				// the bird does not keep rising.
				if(touch.position.x>=Screen.width/2&& ba.isForceAdded==true)
				{

					ba.isForceAdded = false;
					if(ba.isRocket==false)
					ba.stopYVelocity();
				}

				//when rush end change normal speed

				if(touch.position.x<Screen.width/2)
				{
				// A touch ending in the lower-left quadrant ends the dash, so lifting the finger
				// that started it stops it.
				if(touch.position.y<Screen.height/2 && ba.isRocket == true)
				{
					birdStopRockState();

				}
				}
			}
		
		
	}

	//all the condition for block to start run
	private bool canBirdRush(Touch touch)
	{
		// Accepts the lower-left quadrant right of x = 100, or the 100 by 100 pixel bottom-left
		// corner. On a 960x640 screen, (300, 200) and (50, 50) qualify, but (50, 200) does not.
		if((touch.position.x>100&&(touch.position.x<Screen.width/2&& touch.position.y<Screen.height/2))||(touch.position.x<100&&touch.position.y<100))
			{
					if(ba.isRocket==false&&this.energyControl.isEnergyOff()==false)
				{
				return true;

				}
			}
		return false;

	}



	
	
	private void gameStartToTouch(Touch touch)
	{
		
		if(touch.phase==TouchPhase.Ended&&isGameStarted==false&&sceneActive==true)
		{
			// Only the first ended touch after sceneActive starts the level. After that,
			// isGameStarted sends touches to the play branch instead.
			isGameStarted = true;
			ba.birdStartFly();
			cameraMovement.startCamera();
			
		//   for the first scene
				sleep.enabled=false;
			treeLeaf.emit=true;
			for(int i=0;i<skys.Length;i++)
			skys[i].startSky();
			
			gameMusic.startGame();
			ba.isGameStarted = true;
			Destroy(touchToContinue);
		}
	
	}

	private void tutorialToTouch(Touch touch)
	{
				if(touch.phase==TouchPhase.Ended&&sceneActive==true)
		{
			// Clearing isTutorial sends later touches to the normal start flow.
			isTutorial=false;
			tutorialControl.destroyTip();
			buleCover.renderer.enabled = false;
		}
	}

	//public
	public void useSmallSkill()
	{
		// Only one skill runs at a time, because isEatHelpItem blocks the others until
		// helpItemEnds. A skill also needs a stored charge, a started game and no end panel.
		// helpItemEat records the form code (1 invisible, 2 small, 3 big), which backToNormal uses
		// later.
		if(isEatHelpItem==false&&DataControl.smallSkill>0&&gameEndP.isGameEnd==false&&isGameStarted)
		{
			isEatHelpItem = true;
			// Each skill has its own duration: 7 seconds small, 10 big, 5 invisible.
			itemTime.startCount(7.0f);
			ba.becomeSmall();
			switchSkill(false);
			if(helpItemEat!=0)
				helpItemEnds();
			helpItemEat = 2;
			// skills is indexed 0 invisible, 1 small, 2 big, as in eatHelpItem.
			skills[1].addSkillPoint(-1);
		}
	}

	public void useBigSkill()
	{
		if(isEatHelpItem==false&&DataControl.bigSkill>0&&gameEndP.isGameEnd==false&&isGameStarted)
		{
			isEatHelpItem = true;
			itemTime.startCount(10.0f);
			ba.becomeBig();
			switchSkill(false);
			if(helpItemEat!=0)
				helpItemEnds();
			skills[2].addSkillPoint(-1);
			helpItemEat = 3;
		}
	}

	public void useInvisibleSkill()
	{
		if(isEatHelpItem==false&&DataControl.invisibleSkill>0&&gameEndP.isGameEnd==false&&isGameStarted)
		{
			isEatHelpItem = true;
			itemTime.startCount(5.0f);
			ba.becomeInvisible();
			switchSkill(false);
			if(helpItemEat!=0)
				helpItemEnds();
			skills[0].addSkillPoint(-1);
			helpItemEat = 1;
		}
	}

	private void birdStopRockState()
	{
		ba.isRocket=false;
		ba.setAffectByGravity(true);
		ba.changeNormalSpeed();
		//effect particles close
		switchParticle(false);
		// The camera moved at normal speed during the dash, so chase mode moves it at 1.5 times
		// the bird speed until it is back at its starting offset.
		cameraMovement.setCameraStateChase();
	}
	
	private void pauseReaction(Touch touch)
	{
		//pause button hit
		if(pauseButton.HitTest(touch.position)&&isGamePaused==false)
		{
			isGamePaused = true;
			// A time scale of 0 freezes Time.deltaTime-based movement. Releasing the force stops a
			// held touch from continuing after resume.
			Time.timeScale = 0;
			panelAnimation.PlayAnimation("In");
			gameMusic.switchBackMusic(false);
			ba.isForceAdded = false;
			if(DataControl.isAdRemoved==0)
			{
				adControl.showAd(1);
			}
			if(buleCover.renderer.enabled==false)
			{
				buleCover.renderer.enabled = true;
			}
		}
	}

	private void levelControlToTouch(Touch touch)
	{
		//continue button hit
		if(continueButton.HitTest(touch.position))
		{
			isGamePaused = false;
			gameMusic.switchBackMusic(true);
			panelAnimation.PlayAnimation("Out");
			Time.timeScale = 1;
			if(buleCover.renderer.enabled)
			{
				buleCover.renderer.enabled = false;
			}
			if(DataControl.isAdRemoved==0)
			{
			adControl.hideAd();
			}
		}
		//restart button hit
		if(restartButton.HitTest(touch.position))
		{
			
			Time.timeScale = 1;
			
			// Reloading the current scene restarts the level, and Awake resets the level state.
			Application.LoadLevel(Application.loadedLevelName);
		}
		
		//menu button hit
		if(menueButton.HitTest(touch.position))
		{
			
			if(DataControl.isAdRemoved==0)
			{
			adControl.showAd(1);
			}
			Time.timeScale = 0;
			
		// Time stays at 0 while the Loading scene opens, and the next level's Awake sets it back
		// to 1.
		MenuControl.isLevelToGame = false;
			
			Application.LoadLevel("Loading");
		}
		
		
		
	}


	//control the effect of the obejct everywhere
	public void switchParticle(bool enable)
	{
		for(int i=0;i<gameObjects.Length;i++)
		{
			gameObjects[i].emit = enable;
		}
	}
	
	#region add help item
	
	public void eatHelpItem(int type)
	{
		// Item type codes match the skill indices: 1 adds an invisible charge, 2 a small charge
		// and 3 a big charge.
		switch(type)
		{
		case 1:
			skills[0].addSkillPoint(1);//invisible up
			skills[0].determineState();
			break;
		case 2:
			skills[1].addSkillPoint(1);//small up
			skills[1].determineState();

			break;
		case 3:
			skills[2].addSkillPoint(1);//big up
			skills[2].determineState();
			break;
		}
		
	}
	
	private void switchSkill(bool switchS)
	{
		for(int i=0;i<skills.Length;i++)
		{
			skills[i].enableButton(switchS);
		}
	}
	
	public void helpItemEnds()
	{
		// Passes the stored form code to backToNormal so it undoes the right form, then clears the
		// code and re-enables the skill buttons.
		ba.backToNormal(helpItemEat);
		helpItemEat = 0;
		isEatHelpItem = false;
		switchSkill(true);
	}
	#endregion	
}
