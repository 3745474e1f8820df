using UnityEngine;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// Holds the one persistent player record, the difficulty and the monster table, and carries them
/// across scene loads.
/// </summary>
[System.Serializable]
public class gameControlScript : MonoBehaviour {

public float pLVL				= 1;
public float pCurrentEXP 		= 0;
public float pHP 				= 200;
public float pMaxHP 			= 200;
public float pATT 				= 10;
public float pDEF 				= 5;
public float pSP 				= 5;
public float pTNL 				= 0;
public int pSkillP;
public float monsterKills 		= 0;
public float reqEXP 			= 10;
public string pClass;
public float pStatHP			= 50;
public float pStatAtt			= 2;
public float pStatDef			= 2;
public float pStatSP			= 1;

public float mLVL;
public float mEXP;
public float mHP;
public float mMaxHP;
public float mATT;
public float mDEF;
public float mSP;
public bool isBoss;

public string mLabel;
public bool visible 			= false;


/// <summary>
/// Each row is one monster. Columns 1 to 7 are changed by the scaling methods below, and column 7
/// is 1 only while the row is a boss.
/// </summary>
public int[][] monsterArray = new int[][] {
	new int[] {1, 2, 20, 20, 4, 4, 2, 0, 1, 0},
	new int[] {1, 2, 20, 20, 4, 4, 2, 0, 1, 0},
	new int[] {1, 2, 20, 20, 4, 4, 2, 0, 1, 0},
	new int[] {1, 2, 20, 20, 4, 4, 2, 0, 1, 0},
	new int[] {1, 2, 20, 20, 4, 4, 2, 0, 1, 0},
	new int[] {1, 2, 20, 20, 4, 4, 2, 0, 1, 0}
};

public string saveSlot;
public bool showSaveButtons	= false;

public float difficultySetting	= 0;
[System.NonSerialized]
public static gameControlScript control; //static var - static var reference is shared amongst all the monsters
//Need this within statics so that it is locked down onto the specific object so we are able to access from any other scene
public string[] playerHighscoreTable;
public string scores;


/// <summary>
/// Keeps exactly one instance alive. The first one becomes control and survives scene loads; any
/// later copy, such as the one in a reloaded scene, destroys itself.
/// </summary>
public void Awake () {

	if(control == null)													
	{
		DontDestroyOnLoad(gameObject);		//store object into control => make control a reference to this object
		control = this;						//locks specific uniuqe script onto this object.
	}

	else if(control != this)
	{
		Destroy (gameObject);				//we could just use DontDestroyOnLoad, but if we are in a  new scene we want to destroy another instance the player takes
	}

	//we use a static variable such that we are able to be referenced and carried on to any other scene (store playerdata method)														
}

/// <summary>
/// Runs every frame, so the per-class stat gains are reapplied on every frame. A class name other
/// than these three keeps whatever gains were last set.
/// </summary>
public void Update () {

	
	if(pClass == "Warrior")
	{
		pStatHP = 25;
		pStatAtt = 3;
		pStatDef = 2;
		pStatSP = 1;
	}

	if(pClass == "Thief")
	{
		pStatHP = 15;
		pStatAtt = 1;
		pStatDef = 1;
		pStatSP = 3;
	}

	if(pClass == "Paladin")
	{
		pStatHP = 50;
		pStatAtt = 1;
		pStatDef = 3;
		pStatSP = 1;
	}
		

//Player leveling
	if(pCurrentEXP >= reqEXP)
	{
		pLVL += 1;
		pSkillP += 2;
		// Only one level is gained per frame. The excess carries over modulo the old requirement,
		// before reqEXP is raised.
		pCurrentEXP = pCurrentEXP % reqEXP;
		
		// For example, going from level 1 to 2 raises reqEXP from 10 to 10 + 5 + 2*5 = 25. At
		// level 11 the requirement is 10 + 121 + round(sqrt(11)*100) = 463.
		if(pLVL <= 10)
			{
				reqEXP += 5 + (pLVL * 5);
			}

		else
			{
				reqEXP = 10 + (pLVL * pLVL) + Mathf.Round(Mathf.Sqrt(pLVL) * 100);
			}
	}

//Game Over Condition and Saving Player Statistics

	if(pHP <= 0)
	{
		// These keys are read back by the highscore screen, for level and experience, after the
		// gameover scene loads.
		PlayerPrefs.SetString("Player Class", pClass);
	    PlayerPrefs.SetFloat("Player Level", pLVL);
	    PlayerPrefs.SetFloat("Player Exp", pCurrentEXP);
	    PlayerPrefs.SetFloat("Player Attack", pATT);
	    PlayerPrefs.SetFloat("Player Defense", pDEF);
	    PlayerPrefs.SetFloat("Player Speed", pSP);
	    PlayerPrefs.SetInt("Total Kills", (int)monsterKills);
	    
		Application.LoadLevel("gameover");
		Destroy(gameObject);			//the run ends here; kept alive, this controller would load gameover again every frame
	}

}

/// <summary>
/// stat is 1 for HP, 2 for attack, 3 for defense and 4 for speed. Equals compares the boxed value,
/// so only an int with that value matches. Nothing is spent when no points remain.
/// </summary>
public void PlayerStat(object stat)
{

//Player Stat starting list
	if(pSkillP > 0)
	{
		if(Equals(stat, 1))
		{
			pSkillP--;
			pHP = pHP + pStatHP;
		}

		if(Equals(stat, 2))
		{
			pSkillP--;
			pATT = pATT + pStatAtt;
		}

		if(Equals(stat, 3))
		{
			pSkillP--;
			pDEF = pDEF + pStatDef;
		}

		if(Equals(stat, 4))
		{
			pSkillP--;
			pSP = pSP + pStatSP;
		}
	}
}

/// <summary>
/// pClass is not set here. A name other than the three classes leaves every value untouched.
/// </summary>
public void ResetFile (object selectedClass)
{

//Warrior

	if(Equals(selectedClass, "Warrior"))
	{
		pLVL = 1;
		pCurrentEXP = 0;
		pHP = 200;
		pMaxHP = 200;
		pATT = 5;
		pDEF = 3;
		pSP = 3;
		pTNL = 0;
		pSkillP = 0;
		monsterKills = 0;
		reqEXP = 10;
	}

//Thief

	if(Equals(selectedClass, "Thief"))
	{
		pLVL = 1;
		pCurrentEXP = 0;
		pHP = 200;
		pMaxHP = 200;
		pATT = 5;
		pDEF = 1;
		pSP = 5;
		pTNL = 0;
		pSkillP = 0;
		monsterKills = 0;
		reqEXP = 10;
	}

//Paladin

	if(Equals(selectedClass, "Paladin"))
	{
		pLVL = 1;
		pCurrentEXP = 0;
		pHP = 200;
		pMaxHP = 200;
		pATT = 3;
		pDEF = 6;
		pSP = 2;
		pTNL = 0;
		pSkillP = 0;
		monsterKills = 0;
		reqEXP = 10;
	}

}

/// <summary>
/// Scales a regular monster for its next appearance. Column 2 is copied from the already raised
/// column 3, so that step must stay after it. On Medium (difficulty 1), column 1 goes from 2 to 8,
/// column 3 from 20 to 46, and column 2 becomes 47.
/// </summary>
public void ResetMonster(object idNum)
{
	int id = System.Convert.ToInt32(idNum);

	monsterArray[id][1] = (int)(monsterArray[id][1] + (5 + difficultySetting));
	monsterArray[id][3] = (int)(monsterArray[id][3] + (25 + difficultySetting));
	monsterArray[id][2] = (int)(monsterArray[id][3] + difficultySetting);
	monsterArray[id][4] = (int)(monsterArray[id][4] + (2 + difficultySetting));
	monsterArray[id][5] = (int)(monsterArray[id][5] + (2 + difficultySetting));
	monsterArray[id][6] = (int)(monsterArray[id][6] + (1 + difficultySetting));
	monsterArray[id][7] = 0;
	
}

/// <summary>
/// Adds the larger boss bonuses and marks the row as a boss in column 7.
/// </summary>
public void BossMonster(object idNum)
{
	int id = System.Convert.ToInt32(idNum);

	monsterArray[id][1] = (int)(monsterArray[id][1] + (50 + difficultySetting));
	monsterArray[id][3] = (int)(monsterArray[id][3] + (50 + difficultySetting));
	monsterArray[id][2] = (int)(monsterArray[id][3] + difficultySetting);
	monsterArray[id][4] = (int)(monsterArray[id][4] + (5 + difficultySetting));
	monsterArray[id][5] = (int)(monsterArray[id][5] + (5 + difficultySetting));
	monsterArray[id][6] = (int)(monsterArray[id][6] + (2 + difficultySetting));
	monsterArray[id][7] = 1;
}

/// <summary>
/// Takes the boss bonuses back off columns 3 to 6 and clears the boss flag. Column 1 still rises by
/// 50 plus the difficulty.
/// </summary>
public void ResetBossMonster(object idNum)
{
	int id = System.Convert.ToInt32(idNum);

	monsterArray[id][1] = (int)(monsterArray[id][1] + (50 + difficultySetting));
	monsterArray[id][3] = (int)(monsterArray[id][3] - (50 + difficultySetting));
	monsterArray[id][2] = (int)(monsterArray[id][3] + difficultySetting);
	monsterArray[id][4] = (int)(monsterArray[id][4] - (5 + difficultySetting));
	monsterArray[id][5] = (int)(monsterArray[id][5] - (5 + difficultySetting));
	monsterArray[id][6] = (int)(monsterArray[id][6] - (2 + difficultySetting));
	monsterArray[id][7] = 0;
}


/// <summary>
/// Each slot has its own file, named playerInfo followed by the slot and .dat. File.Create
/// overwrites an existing slot.
/// </summary>
public void Save(object saveSlot)
{
	var serializer = new XmlSerializer(typeof(PlayerData));
	var file = File.Create(Application.persistentDataPath + "/playerInfo" + saveSlot + ".dat");
	var data = new PlayerData();
	data.pLVL = pLVL;
	data.pCurrentEXP = pCurrentEXP;
	data.pHP = pHP;
	data.pMaxHP = pMaxHP;
	data.pATT = pATT;
	data.pDEF = pDEF;
	data.pSP = pSP;
	data.pTNL = pTNL;
	data.pSkillP = pSkillP;
	data.monsterKills = monsterKills;
	data.reqEXP = reqEXP;
	data.pClass = pClass;
	data.monsterArray = monsterArray;
	
	serializer.Serialize(file, data);
	file.Close();
	Debug.Log("SAve executed");
}

/// <summary>
/// If the slot file is missing, the current state is kept unchanged.
/// </summary>
public void Load(object saveSlot)
{
	if(File.Exists(Application.persistentDataPath + "/playerInfo"  + saveSlot + ".dat"))
	{
		var serializer = new XmlSerializer(typeof(PlayerData));
		using var file = File.Open(Application.persistentDataPath + "/playerInfo"  + saveSlot + ".dat", FileMode.Open);
		var data = serializer.Deserialize(XmlReader.Create(file)) as PlayerData;
		file.Close();
		
		pLVL = data.pLVL;
		pCurrentEXP = data.pCurrentEXP;
		pHP = data.pHP;
		pMaxHP = data.pMaxHP;
		pATT = data.pATT;
		pDEF = data.pDEF;
		pSP = data.pSP;
		pTNL = data.pTNL;
		pSkillP = data.pSkillP;
		monsterKills = data.monsterKills;
		reqEXP = data.reqEXP;
		pClass = data.pClass;
		monsterArray = data.monsterArray;
	
	}
	
	Debug.Log("Load executed");
}

//Separate score file for the highscore table
public void SaveHighscore()
{
	// Reads the stored table when none is held yet, so rewriting the file keeps earlier entries.
	if(File.Exists(Application.persistentDataPath + "/playerHighscore.dat") && (playerHighscoreTable == null || playerHighscoreTable.Length == 0))
	{
		var serializer = new XmlSerializer(typeof(PlayerData));
		using var file = File.Open(Application.persistentDataPath + "/playerHighscore.dat", FileMode.Open);
		var data = serializer.Deserialize(XmlReader.Create(file)) as PlayerData;
		file.Close();
		playerHighscoreTable = data.playerHighscoreTable;
	}

	var serializer2 = new XmlSerializer(typeof(PlayerData));
	var file2 = File.Create(Application.persistentDataPath + "/playerHighscore.dat");
	var data2 = new PlayerData();

	data2.playerHighscoreTable = playerHighscoreTable;
	serializer2.Serialize(file2, data2);
	file2.Close();
	Debug.Log("SAve executed");

}

}
