using UnityEngine;

public class gameEndPanel : MonoBehaviour
{

public EQEQAnimationManager gameEndPanelAnimation;

public bool isGameEnd;//determine if game is actually over

private int starGet;// a variable to track how many points actually gained by the player
			    //after finishing a background level

private int starHasShowed;// an int to tell if how many points have showed 

//these mesh renderers only works for the mesh rendering system, not the sprite
//system
public MeshRenderer deadBird;//bird is dead indicator 
public MeshRenderer nextButton;//indicate this level dosen't has next button 
public MeshRenderer starCount;
public MeshRenderer starCountNum;
public MeshRenderer loseIndicator;//only show in Lose status
public MeshRenderer winIndicator;//in win, the bird has different orientation
public MeshRenderer star1Render;
public MeshRenderer star2Render;
public MeshRenderer star3Render;
public MeshRenderer recordMesh;//if the level winned records a best record, 
				       //show this;

// stars, when game over showing them one by one
public UIButton star1;
public UIButton star2;
public UIButton star3;

//to show in the num counter
public SpriteText starCollected;
public SpriteText LevelCompleted;
public SpriteText levelFailed;

private bool isShowStar;// to tell if have showed all stars get in this level;
private bool isShowNum;//to tell if have showed all numbers;
private int starShowed;//if it comes to 0 or below 0, stop to show
private bool  isGameWin;// the game is Being winned;
private bool isShowRecord; //if turns to true, means a recore has created on this level

private float showStarTimeAcuumulated;//this gives a timer for starShow
private float showNumTimeAccumulated;//this gives a timer for counting
private float _timeAtLastFrame;
private float _timeAtCurrentFrame;
private float deltaTime;//the time difference


//shine animation for each star
	public AudioSource starE1;
	public AudioSource starE2;
	public AudioSource starE3;
	public AudioClip recordClip;
	
// Use this for initialization
	
	void Start () {
		isGameEnd = false;
		starShowed = 0;
		isGameWin = false;
		isShowStar = false;
		isShowNum = false;
		isShowRecord = false;
		starHasShowed = 0;
	}
	
	// Update is called once per frame
	void Update () {

		// Real time is used so the count-up and star reveal still advance when Time.timeScale is
		// 0. On the first frame _timeAtLastFrame is 0, so deltaTime is the whole time since
		// startup and the first tick fires at once.
		_timeAtCurrentFrame = Time.realtimeSinceStartup;
		deltaTime = _timeAtCurrentFrame - _timeAtLastFrame;
		_timeAtLastFrame = _timeAtCurrentFrame;

		// show number work here
		if (isShowNum == true)
		{
			showNumTimeAccumulated += deltaTime;	
			// One collected star is counted every 0.1 s, so 12 stars take about 1.2 s to reach
			// "X12".
			if(showNumTimeAccumulated > 0.1f)
			{
				showNumTimeAccumulated = 0;
				if (starHasShowed < starGet)
				{	
					starHasShowed++;
					starCollected.Text = "X" + starHasShowed;
				}
				else
				{
					isShowNum = false;
				}
			}
		}
		// show the reaction for the star
		if (isShowStar == true)
		{
			showStarTimeAcuumulated += deltaTime;
			// Stars are revealed every 0.5 s. Once starShowed reaches 0, the next tick shows the
			// record mesh if one was set and then ends the reveal.
			if (showStarTimeAcuumulated > 0.5f)
			{
				showStarTimeAcuumulated =0;
				if (starShowed > 0){
					starShowed --;
					showStarOneByOne();
				}
				else {
					if (isShowRecord == true)
					{
						recordMesh.renderer.enabled = true;
						gameEndPanelAnimation.PlayAnimation("Record");

						isShowRecord = false;
						starE1.PlayOneShot(recordClip);
					}
					isShowStar = false;
				}
			}
		}
		
}

/// <summary>
/// Disables the first star button that is not yet disabled and plays its sound. The break inside
/// each branch means one call affects only one star, so the loop never runs past its first pass.
/// </summary>
void showStarOneByOne()
{
	//hidden them one by one
	for (int i=1; i<4; i++){
		//one after one
		if (star1.controlState !=UIButton.CONTROL_STATE.DISABLED)
		{
			star1.SetState((int)UIButton.CONTROL_STATE.DISABLED);
			star1.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			starE1.PlayOneShot(starE1.clip);
			break;
		}
		else if (star2.controlState !=UIButton.CONTROL_STATE.DISABLED)
		{
			star2.SetState((int)UIButton.CONTROL_STATE.DISABLED);
			star2.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			starE2.PlayOneShot(starE2.clip);
			break;

		}
		else if (star3.controlState !=UIButton.CONTROL_STATE.DISABLED)
		{
			star3.SetState((int)UIButton.CONTROL_STATE.DISABLED);
			star3.SetControlState(UIButton.CONTROL_STATE.DISABLED);
			starE3.PlayOneShot(starE3.clip);
			break;
		}
	}
		
}

/// <summary>
/// Runs once per level end, because isGameEnd blocks a second win or a lose after it. num is the
/// raw count of stars collected and is turned into a 0 to 3 rating here.
/// </summary>
public void playWin(int num)
	{
		
		if (isGameEnd == false)
		{	
			//set win string
			char result = '0';

			// getJudgeStar also adds to DataControl.totalStar and sets starGet, so calling it
			// twice would count the stars twice.
			num = getJudgeStar(num);
			LevelCompleted.Text = "LEVEL " + DataControl.selectedLevelNum + " COMPLETED";
			gameEndPanelAnimation.PlayAnimation("In");
			loseIndicator.renderer.enabled = false;
			// Level 60 has no next level, so the next button is hidden; touchNext checks that
			// renderer.
			if (DataControl.selectedLevelNum == 60)
			{
				nextButton.renderer.enabled = false;
			}
			isGameWin = true;

			//initialize star will show variable
			starShowed = num;

			// A rating of 0 leaves result as '0'.
			switch (num)
			{
				case 1:
					result = '1';
					
					break;
				case 2:
					result = '2';
					break;
				case 3: 
					result = '3';
					break;
				default:
					break;
			}
		
			isGameEnd = true;
			// The rating is stored before the next level is unlocked, and the return value decides
			// whether the record animation plays after the stars.
			isShowRecord = DataControl.setLevelStarAndReturnRecord(DataControl.selectedLevelNum, result);

			//unlock the star for next level information
			int nextLevel = DataControl.selectedLevelNum+1;
			// Opens the next level with a '0' rating only if it is still locked, so an existing
			// rating on it is never overwritten.
			if (!DataControl.isLevelOpened(nextLevel)){

				DataControl.setLevelStar(nextLevel, '0');
			}

			//add skill point to skill counter
			if (DataControl.selectedLevelNum ==4)
			{
				// The bonus skills are granted only when the next level is opened for the first
				// time, so replaying levels 4 or 5 grants nothing more.
				if (DataControl.isLevelFirstOpen(nextLevel))
				{
					DataControl.bigSkill++;
					DataControl.smallSkill++;
				}
			}
			if (DataControl.selectedLevelNum ==5)
			{
				if (DataControl.isLevelFirstOpen(nextLevel))
				{
					DataControl.invisibleSkill++;
				}
			}
			DataControl.storeCurrentLevelState(DataControl.selectedLevelNum);
			DataControl.storeAllItemValue();

		}
	
	}

/// <summary>
/// Example: 9 of 10 stars gives 0.9, which is 3 stars; 3 of 10 gives 1 star; below 0.2, or above 1,
/// gives 0. A level total of 0 divides by zero.
/// </summary>
public int getJudgeStar(int starCollect)
	{
		
		
		int levelTotalStars = DataControl.getCurrentStar();
		int winStar = 0;
		float proportion = (float)starCollect/(float)levelTotalStars;
		DataControl.totalStar += starCollect;

		starGet = starCollect;	

		//storeskillvalue
		DataControl.storeSkillValue(5);
		if (proportion >=0.2 && proportion < 0.4){
			winStar = 1;
		}
		else if (proportion >= 0.4 && proportion <0.9f){
			winStar =2;
		}
		else if (proportion >= 0.9f && proportion <=1){
			winStar = 3;
		}
		return winStar;
	}
/// <summary>
/// Hides every win-only piece, including the next button, so touchNext does nothing after a loss.
/// </summary>
public void playLose()
	{
		if (isGameEnd == false)
		{
			levelFailed.Text = "LEVEL " + DataControl.selectedLevelNum + " FAILED";
			deadBird.renderer.enabled = true;
			starCount.renderer.enabled = false;
			starCountNum.renderer.enabled = false;
			nextButton.renderer.enabled = false;
			star1Render.renderer.enabled = false;
			star2Render.renderer.enabled = false;
			star3Render.renderer.enabled = false;
			winIndicator.renderer.enabled = false;
			//playAnimation
			gameEndPanelAnimation.PlayAnimation("In");
			isGameEnd = true;
			isGameWin = false;
			DataControl.storeAllItemValue();
		}

	}

public void touchMenue()
	{
		if (DataControl.isAdRemoved == 0){
			adControl.showAd(1);
		}
		
		MenuControl.isLevelToGame = false;
		Application.LoadLevel("Loading");
	}

public void touchRestart()
	{
		// LoadLevel takes effect at the end of the frame, so the ad call after it still runs.
		Application.LoadLevel(Application.loadedLevelName);
		if (DataControl.isAdRemoved == 0){
			adControl.hideAd();
		}
	}

public void touchNext()
	{
		if (nextButton.renderer.enabled == true)
		{
			MenuControl.isLevelToGame = true;
			DataControl.selectedLevelNum++;
			Application.LoadLevel("Loading");
			if (DataControl.isAdRemoved == 0){
				adControl.hideAd();
			}
		}
	}

/// <summary>
/// Starts the counting and the star reveal only after a win, and only once.
/// </summary>
public void showStar()
	{
		//only works for winning
		if (isGameEnd == true && isGameWin == true && isShowStar == false)
		{
			isShowStar = true;
			isShowNum = true;
			showStarTimeAcuumulated = 0;
		
		}
	}

}
