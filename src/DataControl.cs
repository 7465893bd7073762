using UnityEngine;

/// <summary>
/// The save data. Every value is kept in PlayerPrefs, encrypted with SecurityCode; a value that is
/// missing or fails to decrypt reads as the new game's.
/// </summary>
public static class DataControl {

	public static int isAdRemoved;
	public static int smallSkill;
	public static int bigSkill;
	public static int invisibleSkill;
	public static int unLockTime;
	public static int totalStar;
	public static int selectedLevelNum;
	
	//a char per level: '5' locked, '0' to '3' opened with that star rating
	private static char[][] levelPages=new char[4][];
	
	//the stars that each level holds
	private static int[] levelStars={
		10,10,10,10,10,10,10,10,10,10,10,10,10,10,10,
		15,15,15,15,15,15,15,15,15,15,15,15,15,15,15,
		20,20,20,20,20,20,20,20,20,20,20,20,20,20,20,
		25,25,25,25,25,25,25,25,25,25,25,25,25,25,25
	};
	
	public static char[] LevelPage1{ get{ return levelPages[0]; } }
	public static char[] LevelPage2{ get{ return levelPages[1]; } }
	public static char[] LevelPage3{ get{ return levelPages[2]; } }
	public static char[] LevelPage4{ get{ return levelPages[3]; } }
	
	public static void ReadData(){
		for(int page=0;page<4;page++){
			levelPages[page]=readPage(page);
		}
		smallSkill=readInt("smallSkill");
		bigSkill=readInt("bigSkill");
		invisibleSkill=readInt("invisibleSkill");
		unLockTime=readInt("unLockTime");
		totalStar=readInt("totalStar");
		isAdRemoved=readInt("isAdRemoved");
	}
	
	public static int currentPage(int level){
		return (level-1)/15;
	}
	
	public static bool isLevelOpened(int level){
		return level>=1 && level<=60 && levelStar(level)!='5';
	}
	
	//a level that doesn't exist is left alone
	public static void setLevelStar(int level,char star){
		if(level>=1 && level<=60){
			levelPages[currentPage(level)][(level-1)%15]=star;
		}
	}
	
	//a level keeps its best rating; true when the new one beats it
	public static bool setLevelStarAndReturnRecord(int level,char star){
		if(star>levelStar(level)){
			setLevelStar(level,star);
			return true;
		}
		return false;
	}
	
	//opened now but still locked in the save data
	public static bool isLevelFirstOpen(int level){
		return isLevelOpened(level) && readPage(currentPage(level))[(level-1)%15]=='5';
	}
	
	//the level's page, and the next one where the level after it stands
	public static void storeCurrentLevelState(int level){
		for(int page=currentPage(level);page<=currentPage(level+1) && page<4;page++){
			storeValue("LevelPage"+(page+1),new string(levelPages[page]));
		}
	}
	
	public static void storeSkillValue(int type){
		switch(type){
		case 1:
			storeValue("smallSkill",smallSkill.ToString());
			break;
		case 2:
			storeValue("bigSkill",bigSkill.ToString());
			break;
		case 3:
			storeValue("invisibleSkill",invisibleSkill.ToString());
			break;
		case 4:
			storeValue("unLockTime",unLockTime.ToString());
			break;
		case 5:
			storeValue("totalStar",totalStar.ToString());
			break;
		case 6:
			storeValue("isAdRemoved",isAdRemoved.ToString());
			break;
		}
	}
	
	public static void storeAllItemValue(){
		for(int type=1;type<6;type++){
			storeSkillValue(type);
		}
	}
	
	//the stars that the selected level holds
	public static int getCurrentStar(){
		return levelStars[selectedLevelNum-1];
	}
	
	private static char levelStar(int level){
		return levelPages[currentPage(level)][(level-1)%15];
	}
	
	private static void storeValue(string key,string value){
		PlayerPrefs.SetString(key,SecurityCode.Encrypt(value));
	}
	
	private static string readValue(string key){
		string value=PlayerPrefs.GetString(key,"");
		if(value==""){
			return "";
		}
		try{
			return SecurityCode.Decrypt(value);
		}catch(System.FormatException){
			return "";
		}
	}
	
	private static int readInt(string key){
		int value;
		if(int.TryParse(readValue(key),out value)){
			return value;
		}
		return 0;
	}
	
	//a new game has only the first level opened
	private static char[] readPage(int page){
		string value=readValue("LevelPage"+(page+1));
		if(value.Length!=15){
			value=(page==0?"0":"5")+new string('5',14);
		}
		return value.ToCharArray();
	}
}
