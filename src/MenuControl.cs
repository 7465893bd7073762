/*
 * Runs the main menu and level-select screen. On the first load it staggers the intro animations,
 * loads the cipher keys, save data and ads; on later loads (isOriginal already true) it opens
 * straight into level select. Update moves the cloud and bird and calls FadeBlack, whose dimming
 * swaps the menu and level select at its peak and flips isInLevelSelect when it clears. Level
 * buttons go through GetSelectedLevel, which either loads the "Loading" scene or opens the unlock
 * panel. The shop spends DataControl.totalStar and stores each change. SecurityCode turns strings
 * into DES-encrypted hex and back.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

public class MenuControl : MonoBehaviour {

	/// <summary>
	/// Shared loop counter used by Start and FreshLevelState.
	/// </summary>
	private int temp;
	
	/// <summary>
	/// Four pages of 15 level slots; the index is the slot on its page, and the star toggles and
	/// number renderers use the same indexing.
	/// </summary>
	public UIStateToggleBtn[] ToggleBtnPart1;
	public UIStateToggleBtn[] ToggleBtnPart2;
	public UIStateToggleBtn[] ToggleBtnPart3;
	public UIStateToggleBtn[] ToggleBtnPart4;
	
	public UIStateToggleBtn[] ToggleSatrPart1;
	public UIStateToggleBtn[] ToggleSatrPart2;
	public UIStateToggleBtn[] ToggleSatrPart3;
	public UIStateToggleBtn[] ToggleSatrPart4;
	
	public MeshRenderer[] NumRenderPart1;
	public MeshRenderer[] NumRenderPart2;
	public MeshRenderer[] NumRenderPart3;
	public MeshRenderer[] NumRenderPart4;
	
	public UIButton[] AlphaBtn;
	public Transform LevelPanelTr;
	public Animation animationMove;
	
	public GameObject LeftArrow;
	public GameObject RightArrow;

	public UIStateToggleBtn BlackPoint;
	 
	private int panelX;
	/// <summary>
	/// Current page, 0 to 3. It is static so the page is kept when this scene is loaded again;
	/// SetPagePosition places the panel at x = -3 * pageIndex.
	/// </summary>
	public static int pageIndex;
	
	public Animation aniText;
	public Animation aniPlay;
	public Animation aniRemove;
	
	public Animation shopPanelAni;
	public Animation unLockPanelAni;
	
	public Transform aniTextTr;
	public Transform aniPlayTr;
	public Transform aniRemoveTr;
	
	public Transform CloudTr;
	public Transform FlyBird;
	/// <summary>
	/// Set by ShowAnimation once the intro ends; Update then moves the bird slowly until it reaches
	/// local x -0.25.
	/// </summary>
	public static bool isStartFly;
	private bool isToggleFly;
	
	public MeshRenderer Black;
	public MeshRenderer buyAdButton;
	public MeshRenderer buyPrice;
	public MeshRenderer shareButton;
	
	public Transform blackTr;
	/// <summary>
	/// Starts FadeBlack; it is cleared by FadeBlack itself once the fade has fully cleared.
	/// </summary>
	private bool isToggleBlack;
	private float tempAlpha;
	private Color tempColor;
	
	private bool isInShop;
	private bool isUnlockLevel;
	
	public Transform MainMenuTr;
	public Transform LoadingTr;
	
	private SecurityCode DeCode;
	
	private string tempStr;
	
	/// <summary>
	/// False only until Play runs, so later loads of this scene skip the intro and ad setup.
	/// </summary>
	public static bool isOriginal;
	
	public static bool isInLevelSelect;
	
	public SpriteText[] skillCounts;
	public SpriteText unLockContentText;
	public SpriteText unlockTimeInUnlockPanel;
	
	public Transform sharePosition;
	 
	private string currentClipName="0";
	 
	public float cloudSpeed=1.0f;
	private bool isMoveLeft=true;
	
	public float birdSpeedSlow=1.0f;
	public float birdSpeedQuick=1.8f;
	
	/// <summary>
	/// Direction of the fade: true while darkening, false while clearing.
	/// </summary>
	private	bool isToBlack=true;
	
	public static bool isLevelToGame=true;

	// Use this for initialization
	void Awake(){
		if(!isOriginal){
			StartCoroutine(ShowAnimation());
			SecurityCode.LoadSecurityCode();
			DataControl.ReadData();
			
			adControl.iniAdControl();
			
			// An isAdRemoved value of 0 means ads stay on; any other value hides the remove-ads
			// button and its price.
			if(DataControl.isAdRemoved==0){
				adControl.setupAd();
			}else{
				buyAdButton.renderer.enabled=false;
				buyPrice.renderer.enabled=false;
			}
		}else{
			// Returning load: lifts the menu to y 10, hides share, and lowers the three intro
			// items by 2 or 3 units because the intro is not replayed.
			MainMenuTr.position=new Vector3(MainMenuTr.position.x,10,MainMenuTr.position.z);
			isPushShareForward(false);
			isInLevelSelect=true;
			isStartFly=false;
			isToggleFly=false;
			aniTextTr.localPosition=new Vector3(aniTextTr.localPosition.x,aniTextTr.localPosition.y-2.0f,aniTextTr.localPosition.z);
			aniPlayTr.localPosition=new Vector3(aniPlayTr.localPosition.x,aniPlayTr.localPosition.y-3.0f,aniPlayTr.localPosition.z);
			aniRemoveTr.localPosition=new Vector3(aniRemoveTr.localPosition.x,aniRemoveTr.localPosition.y-3.0f,aniRemoveTr.localPosition.z);
		}
	}
	
	void Start () {
		isLevelToGame=true;
		if(isInLevelSelect){
			isPushShareForward(false);
		}

		// Registers the level handler on up to 60 buttons (4 pages x 15); empty slots are skipped.
		for(temp=0;temp<60;temp++){
			if(AlphaBtn[temp]){
				AlphaBtn[temp].SetValueChangedDelegate(GetSelectedLevel);
			}
		}
		// Splits the one move clip into three 20-frame clips, one per page gap: slideN moves from
		// page N to N+1 forward, and MoveRight plays it backward.
		animationMove.AddClip(animationMove.clip, "slide0", 0,20,false);
		animationMove.AddClip(animationMove.clip , "slide1" , 20 , 40 , false);
		animationMove.AddClip(animationMove.clip , "slide2" , 40 , 60 , false);
		
		FreshLevelState();
	}
	
	/// <summary>
	/// Staggers the three intro animations at 0.5, 0.3 and 0.1 s, then after 0.2 s lets the bird
	/// start flying.
	/// </summary>
	private IEnumerator ShowAnimation(){
		aniText.wrapMode=WrapMode.Once;
		aniPlay.wrapMode=WrapMode.Once;
		aniRemove.wrapMode=WrapMode.Once;
		
		yield return new WaitForSeconds(0.5f);
		
		aniText.Play();
		yield return new WaitForSeconds(0.3f);
		
		aniPlay.Play();
		yield return new WaitForSeconds(0.1f);
		
		aniRemove.Play();
		yield return new WaitForSeconds(0.2f);
		
		isStartFly=true;
	}
	
	private IEnumerator ShowLevelSelect(){
		yield return new WaitForSeconds(0.1f);
			
		isToggleFly=true;
	}
	
	/// <summary>
	/// Marks the intro as seen and brings the mask to z -3. After 0.1 s the bird flies fast, and
	/// Update starts the fade once it passes x 1.2.
	/// </summary>
	private void  Play(){
		if(!isOriginal){
			isOriginal=true;
		}
		blackTr.position=new Vector3(blackTr.position.x,blackTr.position.y,-3);
		StartCoroutine(ShowLevelSelect());
	}
	
	private void Rate(){
		Application.OpenURL("market://details?id=<com.miviren.cherryBird>");
	}
	
	/// <summary>
	/// Refreshes the five counters before showing them, dims the screen and slides the shop in. It
	/// does nothing while the shop or unlock panel is open.
	/// </summary>
	private void Shop(){
		if(!isInShop && !isUnlockLevel){
			for(int temp=1;temp<6;++temp){
				setSkillCount(temp);
			}
			pushBlackMaskForward(true);
			isInShop=true;
			shopPanelAni.Play("shopPanelIn");
		}
	}
	/// <summary>
	/// Starts the fade at once without the bird flight, and parks the bird back at x -0.25.
	/// </summary>
	private void BackToMenu(){
		if(!isInShop){
			isToggleBlack=true;
			blackTr.position=new Vector3(blackTr.position.x,blackTr.position.y,-3);
			isStartFly=false;
			isToggleFly=false;
			FlyBird.localPosition=new Vector3(-0.25f,FlyBird.localPosition.y,FlyBird.localPosition.z);
		}
	}
	
	/// <summary>
	/// Types 1 to 5 map to the five counter labels; any other value changes nothing.
	/// </summary>
	private void setSkillCount(int type){
		switch(type){
		case 1:
			skillCounts[0].Text="X"+DataControl.smallSkill.ToString();
			break;
		case 2:
			skillCounts[1].Text="X"+DataControl.bigSkill.ToString();
			break;
		case 3:
			skillCounts[2].Text="X"+DataControl.invisibleSkill.ToString();
			break;
		case 4:
			skillCounts[3].Text="X"+DataControl.unLockTime.ToString();
			break; 
		case 5:
			skillCounts[4].Text="X"+DataControl.totalStar.ToString();
			break; 
		}
	}
	
	// Update is called once per frame
	void Update () {		
		// Escape goes back through the fade while in level select and quits the app otherwise.
		if(Input.GetKeyDown (KeyCode.Escape)){
			if(isInLevelSelect){
				BackToMenu();
			}else{
				Application.Quit();
			}
		}
		
		// The cloud drifts back and forth between local x -1.0 and 0.2 at cloudSpeed units per
		// second.
		if(isMoveLeft){
			if(CloudTr){
				CloudTr.Translate(Vector3.right*cloudSpeed*Time.deltaTime, Space.World);
			}
			if(CloudTr.localPosition.x>0.2f){
				isMoveLeft=false;
			}
		}else{
			if(CloudTr){
				CloudTr.Translate(Vector3.left*cloudSpeed*Time.deltaTime, Space.World);
			}
			if(CloudTr.localPosition.x<-1.0f){
				isMoveLeft=true;
			}
		}
		
		if(isStartFly){
			if(FlyBird){
				FlyBird.Translate(Vector3.right*birdSpeedSlow*Time.deltaTime, Space.World);
			}
			// Clamps the bird so the slow flight stops exactly at -0.25.
			if(FlyBird.localPosition.x>=-0.25f){
				FlyBird.localPosition=new Vector3(-0.25f,FlyBird.localPosition.y,FlyBird.localPosition.z);
				isStartFly=false;
			}
		}
		
		if(isToggleFly){
			if(FlyBird){
				FlyBird.Translate(Vector3.right*birdSpeedQuick*Time.deltaTime, Space.World);
			}
			// The fast flight starts the fade once, when the bird passes x 1.2.
			if(FlyBird.localPosition.x>1.2f && !isToggleBlack){
				isToggleBlack=true;
			}
		}
		
		FadeBlack();
	}
	
	/// <summary>
	/// While active, alpha rises 0.05 per frame until it passes 0.7 (about 15 frames). At that peak
	/// the screens swap according to the current flag: leaving the menu lifts it to y 10, and
	/// leaving level select brings it back to y 0 and shows share. Alpha then falls to zero, the
	/// mask returns to z 3, and only then is isInLevelSelect flipped, so the flag still names the
	/// old screen for the whole fade.
	/// </summary>
	private void  FadeBlack(){
		if(isToggleBlack){	
			if(isToBlack){
				tempAlpha+=0.05f;
				if(tempAlpha>0.7f){
					isToBlack=false;
					isToggleFly=false;
					if(!isInLevelSelect){
						MainMenuTr.position=new Vector3(MainMenuTr.position.x,10,MainMenuTr.position.z);
						isPushShareForward(false);
						
					}else{
						MainMenuTr.position=new Vector3(MainMenuTr.position.x,0,MainMenuTr.position.z);
						isPushShareForward(true);
					}
				}
			}else{		
				// Compares against 0.01 rather than 0 because repeated float subtraction may not
				// land on zero exactly.
				if(tempAlpha>0.01){
					tempAlpha-=0.05f;
				}else{
					tempAlpha=0;
					blackTr.position=new Vector3(blackTr.position.x,blackTr.position.y,3);
					if(!isInLevelSelect){
						isInLevelSelect=true;
					}else{
						isInLevelSelect=false;
					}
					isToBlack=true;
					isToggleBlack=false;
				}
			}
			// The alpha reaches the screen only through the material's _TintColor.
			tempColor=new Color(0.5f,0.5f,0.5f,tempAlpha);
			Black.material.SetColor("_TintColor",tempColor);
		}
	}
	
	/// <summary>
	/// For each of the 15 slots on every page, the character '5' in LevelPageN marks a locked
	/// level: the button gets state "5" and its number is hidden. Any other character gives button
	/// state "0" and becomes the star state as is, e.g. '2' gives "2". The panel position and
	/// arrows are then refreshed.
	/// </summary>
	private void FreshLevelState(){
		for(temp=0;temp<15;temp++){
				if(DataControl.LevelPage1[temp]=='5'){
					if(ToggleBtnPart1[temp]){
						ToggleBtnPart1[temp].SetToggleState("5");
					}
					if(NumRenderPart1[temp]){
						NumRenderPart1[temp].enabled=false;
					}
				}else{
					if(ToggleBtnPart1[temp]){
						ToggleBtnPart1[temp].SetToggleState("0");
					}
					if(ToggleSatrPart1[temp]){
						ToggleSatrPart1[temp].SetToggleState(DataControl.LevelPage1[temp].ToString());
					}
				}
				
				if(DataControl.LevelPage2[temp]=='5'){
					if(ToggleBtnPart2[temp]){
						ToggleBtnPart2[temp].SetToggleState("5");
					}
					if(NumRenderPart2[temp]){
						NumRenderPart2[temp].enabled=false;
					}
				}else{
					if(ToggleBtnPart2[temp]){
						ToggleBtnPart2[temp].SetToggleState("0");
					}
					if(ToggleSatrPart2[temp]){
						ToggleSatrPart2[temp].SetToggleState(DataControl.LevelPage2[temp].ToString());
					}
				}
				
				if(DataControl.LevelPage3[temp]=='5'){
					if(ToggleBtnPart3[temp]){
						ToggleBtnPart3[temp].SetToggleState("5");
					}
					if(NumRenderPart3[temp]){
						NumRenderPart3[temp].enabled=false;
					}
				}else{
					if(ToggleBtnPart3[temp]){
						ToggleBtnPart3[temp].SetToggleState("0");
					}
					if(ToggleSatrPart3[temp]){
						ToggleSatrPart3[temp].SetToggleState(DataControl.LevelPage3[temp].ToString());
					}
				}
				
				if(DataControl.LevelPage4[temp]=='5'){
					if(ToggleBtnPart4[temp]){
						ToggleBtnPart4[temp].SetToggleState("5");
					}
					if(NumRenderPart4[temp]){
						NumRenderPart4[temp].enabled=false;
					}
				}else{
					if(ToggleBtnPart4[temp]){
						ToggleBtnPart4[temp].SetToggleState("0");
					}
					if(ToggleSatrPart4[temp]){
						ToggleSatrPart4[temp].SetToggleState(DataControl.LevelPage4[temp].ToString());
					}
				}
		}
		SetPagePosition();
		HideButton();
	}
		
	//bellows are all freashing methods
	
	private void refreshTheLeaf(){
		// Turns the level number into a slot on its page. For example, if currentPage gives 1 for
		// level 17, the slot is 17 - 15 - 1 = 1.
		int tpage=DataControl.currentPage(DataControl.selectedLevelNum);
		int tposition=DataControl.selectedLevelNum-tpage*15-1;
		switch(tpage){
		case 0:
			ToggleBtnPart1[tposition].SetToggleState("0");
			ToggleSatrPart1[tposition].SetToggleState(DataControl.LevelPage1[tposition].ToString());
			NumRenderPart1[tposition].enabled=true;
			break;
		case 1:
			ToggleBtnPart2[tposition].SetToggleState("0");
			ToggleSatrPart2[tposition].SetToggleState(DataControl.LevelPage2[tposition].ToString());
			NumRenderPart2[tposition].enabled=true;
			break;
		case 2:
			ToggleBtnPart3[tposition].SetToggleState("0");
			ToggleSatrPart3[tposition].SetToggleState(DataControl.LevelPage3[tposition].ToString());
			NumRenderPart3[tposition].enabled=true;
			break;
		case 3:
			ToggleBtnPart4[tposition].SetToggleState("0");
			ToggleSatrPart4[tposition].SetToggleState(DataControl.LevelPage4[tposition].ToString());
			NumRenderPart4[tposition].enabled=true;
			break;
		}
	}
		
	/// <summary>
	/// A pageIndex outside 0 to 3 leaves panelX at its previous value.
	/// </summary>
	private void SetPagePosition(){
		if(pageIndex==0){
			panelX=0;
		}else if(pageIndex==1){
			panelX=-3;
		}else if(pageIndex==2){
			panelX=-6;
		}else if(pageIndex==3){
			panelX=-9;
		}
		LevelPanelTr.position=new Vector3(panelX,LevelPanelTr.position.y,LevelPanelTr.position.z);	
	}

	/// <summary>
	/// The button caption is parsed as the level number and stored in DataControl.selectedLevelNum,
	/// which unlockTheLevel and the loading path read. Clicks are ignored while the shop is open,
	/// and an open level still shows the unlock panel if that panel is already up.
	/// </summary>
	private void GetSelectedLevel(IUIObject obj) {
		if(!isInShop){
			UIButton btn = (UIButton)obj;
			DataControl.selectedLevelNum=int.Parse(btn.Text);
			if(DataControl.isLevelOpened(DataControl.selectedLevelNum) && !isUnlockLevel){
				OpenLevel();
			}else{
				//show the tip
				pushDownTheUnLock();
			}
		}
	}
	
	
	/// <summary>
	/// Spends one unlock item: writes star char '0' (unlocked, no stars), redraws that slot, saves
	/// it, and stores the decreased count as type 4. With no items it closes the panel first, which
	/// clears isUnlockLevel so that Shop's guard lets the shop open.
	/// </summary>
	private void unlockTheLevel(){
		if(isUnlockLevel){
			if(DataControl.unLockTime>0){
				DataControl.setLevelStar(DataControl.selectedLevelNum,'0');
				refreshTheLeaf();
				DataControl.storeCurrentLevelState(DataControl.selectedLevelNum);
				pullUpUnlock();
				DataControl.unLockTime--;
				DataControl.storeSkillValue(4);
			}else{
				pullUpUnlock();
				Shop();
			}
		}
	}
	
	//buy unlock panel
	
	private void pushDownTheUnLock(){
		// Guarded so that repeated clicks do not replay the panel animation; the text depends on
		// whether any unlock items remain.
		if(!isUnlockLevel){
			unLockPanelAni.Play("unLockIn");
			isUnlockLevel=true;
			pushBlackMaskForward(true);
			if(DataControl.unLockTime>0){
				unLockContentText.Text="use one to unLock this\n level?\n";
				unlockTimeInUnlockPanel.Text="X"+DataControl.unLockTime;
			}else{
				unLockContentText.Text="opps! It seems you don't\nhave any unlock items\nbuySome in the shop?";
				unlockTimeInUnlockPanel.Text="X"+DataControl.unLockTime;
			}
		}
	}
	
	//bellows are the buy shop panel
	
	private void pushBlackMaskForward(bool isForward){
		// Forward puts the mask at z -0.55 with alpha 0.4 to dim behind the panels; otherwise it
		// becomes transparent at z 2.
		if(isForward){
			Black.material.SetColor("_TintColor", new Color(0.5f,0.5f,0.5f,0.4f));
			blackTr.position=new Vector3(blackTr.position.x,blackTr.position.y,-0.55f);
		}else{
			Black.material.SetColor("_TintColor", new Color(0.5f,0.5f,0.5f,0f));
			blackTr.position=new Vector3(blackTr.position.x,blackTr.position.y,2);
		}
	}
	
	/// <summary>
	/// Forward moves the share object to z -9; otherwise it goes to z 20.
	/// </summary>
	private void isPushShareForward(bool isForward){
		if(isForward){
			sharePosition.position=new Vector3(sharePosition.position.x,sharePosition.position.y,-9f);
		}else{
			sharePosition.position=new Vector3(sharePosition.position.x,sharePosition.position.y,20);
		}
	}
	
	private void  pullUpUnlock(){
		if(isUnlockLevel){
			pushBlackMaskForward(false);
			isUnlockLevel=false;
			unLockPanelAni.Play("unLockOut");
		}
	}
		
	private void OpenLevel() {
		Application.LoadLevel("Loading");	
	}
	
	/// <summary>
	/// Plays slide{pageIndex} at speed 0.7 and then advances the page; from page 1, for example, it
	/// plays slide1 and moves to page 2.
	/// </summary>
	private void MoveLeft(){
		if(!isInShop && !isUnlockLevel){
		currentClipName="slide"+pageIndex.ToString();
		animationMove[currentClipName].speed=0.7f;
		animationMove.Play(currentClipName);
		pageIndex++;
		HideButton();
		}
	}
	
	private void MoveRight(){
		if(!isInShop && !isUnlockLevel){
		currentClipName="slide"+(pageIndex-1).ToString();
		animationMove[currentClipName].speed=-0.7f;
		// Plays the previous gap's clip backward, starting at time 0.333333, so it runs from its
		// end toward its start.
		animationMove[currentClipName].time=0.333333f;
		animationMove.Play(currentClipName);
		pageIndex--;
		HideButton();
		}
	}
	
	/// <summary>
	/// Page 0 hides only the left arrow and page 3 only the right; pages 1 and 2 show both. The
	/// page dot indicator takes the page number as its state.
	/// </summary>
	private void HideButton(){
		if(pageIndex==0){
			LeftArrow.SetActiveRecursively(false);
		}else if(pageIndex==3){
			RightArrow.SetActiveRecursively(false);
		}else{
			LeftArrow.SetActiveRecursively(true);
			RightArrow.SetActiveRecursively(true);
		}
		
		if(BlackPoint){
			BlackPoint.SetToggleState(pageIndex.ToString());
		}
	}
	
	private void RemoveADS(){
	}
	
	/// <summary>
	/// Closes the shop only if it is open, and clears the mask.
	/// </summary>
	public void pushUpShopPanel(){
		if(isInShop){
			pushBlackMaskForward(false);
			isInShop=false;
			shopPanelAni.Play("shopPanelOut");
		}
	}
	
	/// <summary>
	/// Each purchase checks the price, takes the stars through changeTotalStar, adds the item,
	/// updates its label and saves it. Prices are 8 here, 6 for puff, 10 for invisible, 30 for
	/// unlock and 300 for ad removal.
	/// </summary>
	public void buyCola(){
		if(isStarEnough(8)){
			changeTotalStar(-8);
			DataControl.smallSkill++;
			setSkillCount(1);
			DataControl.storeSkillValue(1);
		}
	}
	
	public void buyPuff(){
		if(isStarEnough(6)){
			changeTotalStar(-6);
			DataControl.bigSkill++;
			setSkillCount(2);
			DataControl.storeSkillValue(2);
		}
	}
	
	public void buyInvisible(){
		if(isStarEnough(10)){
			DataControl.invisibleSkill++;
			setSkillCount(3);
			changeTotalStar(-10);
			DataControl.storeSkillValue(3);
		}
	}	
	
	public void buyLock(){
		if(isStarEnough(30)){
			DataControl.unLockTime++;
			setSkillCount(4);
			changeTotalStar(-30);
			DataControl.storeSkillValue(4);
		}
	}
	
	public void buyAds(){
		// Also requires the button to be visible, so ad removal can only be bought while its
		// button is still shown. It saves isAdRemoved = 1 as type 6 and hides the ad.
		if(isStarEnough(300) && buyAdButton.renderer.enabled){
			changeTotalStar(-300);
			DataControl.isAdRemoved=1;
			DataControl.storeSkillValue(6);
			buyAdButton.renderer.enabled=false;
			buyPrice.renderer.enabled=false;
			adControl.hideAd();
		}
	}
	
	public void buyCherry(){
		adControl.showOffer();
	}
	
	/// <summary>
	/// Negative values spend and positive values add. No lower bound is applied here, so the
	/// callers check isStarEnough first.
	/// </summary>
	private void changeTotalStar(int starChange){
		DataControl.totalStar+=starChange;
		setSkillCount(5);
		DataControl.storeSkillValue(5);
	}
	
	private bool isStarEnough(int starCost){
		if(DataControl.totalStar>=starCost){
			return true;
		}
		return false;
	}
	
	private void share(){
		if(shareButton.renderer.enabled){
			adControl.share();
		}
	}
	/// <summary>
	/// The string is parsed as a float and truncated toward zero, e.g. "12.9" adds 12.
	/// </summary>
	public void addCoin(string coinAdded){
		float coin=float.Parse(coinAdded);
		int finalCoin=(int)coin;
		changeTotalStar(finalCoin);
	}
}


public class SecurityCode{ 
	
	private static string _Key; 
	private static string _IV;

	
	/// <summary>
	/// Write-only. Any value that is not exactly 8 characters is replaced by the fallback, since a
	/// DES key is 8 bytes.
	/// </summary>
	public static string Key{ 
		set{ 
			_Key = (value.Length == 8) ? value : "KEY8CHAR"; 
		}
	}
	
	public static string IV{ 
		set{ 
			_IV = (value.Length == 8) ? value : "IV8CHARS"; 
		} 
	}

	/// <summary>
	/// Sets the key and IV used by Encrypt, Decrypt and ValidateString, so it must run before them;
	/// MenuControl.Awake calls it on the first load.
	/// </summary>
	public static void LoadSecurityCode(){
		_Key="KEY8CHAR";
		_IV="IV8CHARS";
	}
	
	public static string Encrypt(string value) { 
		return Encrypt(value, _Key, _IV); 
	} 
	
	public static string Decrypt(string value) { 
		return Decrypt(value, _Key, _IV); 
	} 

	/// <summary>
	/// Takes the text's bytes in Encoding.Default and encrypts them with DES using the library's
	/// default mode and padding, then writes each output byte as two uppercase hex digits. A 5-byte
	/// input pads to one 8-byte block, which gives 16 characters.
	/// </summary>
	static string Encrypt(string pToEncrypt, string sKey, string sIV) { 
		StringBuilder ret = new StringBuilder(); 
		using (DESCryptoServiceProvider des = new DESCryptoServiceProvider()) { 
			byte[] inputByteArray = Encoding.Default.GetBytes(pToEncrypt); 
			des.Key = Encoding.ASCII.GetBytes(sKey); 
			des.IV = Encoding.ASCII.GetBytes(sIV); 
			using (MemoryStream mStream = new MemoryStream()) { 
				using (CryptoStream cStream = new CryptoStream(mStream, des.CreateEncryptor(), CryptoStreamMode.Write)) { 
					cStream.Write(inputByteArray, 0, inputByteArray.Length); 
					cStream.FlushFinalBlock(); 
				}
			foreach (byte b in mStream.ToArray()){ 
					ret.AppendFormat("{0:X2}", b); 
				}
			} 
		} 
		return ret.ToString(); 
	}
	
	
	/// <summary>
	/// Reads hex pairs back into bytes; an odd trailing character is dropped by the integer
	/// division. A padding or key mismatch returns "N/A", while a non-hex pair throws from
	/// Convert.ToInt32, which is not caught here.
	/// </summary>
	static string Decrypt(string pToDecrypt, string sKey, string sIV) { 
		using (DESCryptoServiceProvider des = new DESCryptoServiceProvider()) { 
			//Put the input string into the byte array 
			byte[] inputByteArray = new byte[pToDecrypt.Length / 2]; 
			for (int x = 0; x < pToDecrypt.Length / 2; x++) { 
				int i = (Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16)); 
				inputByteArray[x] = (byte)i; 
			} 

			des.Key = Encoding.ASCII.GetBytes(sKey); 
			des.IV = Encoding.ASCII.GetBytes(sIV); 
			//Now get the decrypted data 
			using (MemoryStream mStream = new MemoryStream()) { 
				using (CryptoStream cStream = new CryptoStream(mStream, des.CreateDecryptor(), CryptoStreamMode.Write)) {  
					try {
						cStream.Write(inputByteArray, 0, inputByteArray.Length); 
						cStream.FlushFinalBlock(); 

						return Encoding.Default.GetString(mStream.ToArray());
					} catch (CryptographicException) { 
						return "N/A"; 
					}
				} 
			} 
		} 
	}

	/// <summary>
	/// Decrypts with the stored key and IV and compares the result to the plain string with
	/// ordinary string equality.
	/// </summary>
	public static bool ValidateString(string EnString, string FoString){
        return (Decrypt(EnString, _Key, _IV) == FoString.ToString()) ? true : false;
    }
	
}
