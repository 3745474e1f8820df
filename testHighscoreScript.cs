/*
 * Keeps a highscore table in playerHighscore.dat under Application.persistentDataPath and shows
 * two test buttons on a scaled IMGUI screen. SaveHighscore creates the file if it is missing and
 * reads it back through a binder that accepts only PlayerHighscores and string arrays. It then
 * rewrites the file holding only the stored table, which it also copies into scores. Start copies
 * four values from gameControlScript.control for the last game, and TestArray fills a ten-by-four
 * grid with index products.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary; //<--- for BinaryFormatter

[System.Serializable]
public class PlayerHighscores
{
	public float pLVLHighscore;
	public float pCurrentEXPHighscore;
	public float pHPHighscore;
	public string[] playerHighscoreTable;
}

/// <summary>
/// Limits what the highscore file may name. Only PlayerHighscores and string[] resolve, and any
/// other type name stops deserialization with a SerializationException.
/// </summary>
sealed class PlayerHighscoresBinder : System.Runtime.Serialization.SerializationBinder
{
	public override System.Type BindToType(string assemblyName, string typeName)
	{
		if (typeName == typeof(PlayerHighscores).FullName)
			return typeof(PlayerHighscores);
		if (typeName == typeof(string[]).FullName)
			return typeof(string[]);
		throw new System.Runtime.Serialization.SerializationException("Unexpected type in highscore file: " + typeName);
	}
}

[System.Serializable]
public class testHighscoreScript : MonoBehaviour {
	public float pLVL = 1;
	public float pCurrentEXP = 1;
	public float pHP = 500;
	public float pMaxHP = 500;
	public float pATT = 10;
	public float pDEF = 5;
	public float pSP = 5;
	public float pTNL;
	public int pSkillP;
	public float monsterKills;
	public float reqEXP = 10;
	
	//Other
	public static gameControlScript control;
	public string pClass;
	public string saveSlot;
	public bool showSaveButtons = false;
	public float difficultySetting;
	
	//===============NEW HIGHSCORE IDEA====================
	public string[] scores;
	
	//===============Highscore Arrays======================
	public string[,] playerScore = new string[10,4];
	public string[] lastGameoverScore = new string[4];
	public string[] highscoreTable = new string[10];
	public string[] playerHighscoreTable;
	
	//GUI Vars
	public GUISkin customSkin;
	public float originalWidth = 720;
	public float originalHeight = 1280;
	private Vector2 scale; //<--- scales the screen for the GUI	
	private Vector2 pivotPoint; //<--- scales the screen for the GUI
	
	//===============SAVE HIGHSCORE========================
	public virtual void SaveHighscore() {
		// The first call creates the file holding an empty PlayerHighscores, so the read below has
		// something to open.
		if (!File.Exists(Application.persistentDataPath + "/playerHighscore.dat")){
			BinaryFormatter fixFile = new BinaryFormatter();
			FileStream fixFileStream = File.Create (Application.persistentDataPath + "/playerHighscore.dat");
			PlayerHighscores fixPlayerFile = new PlayerHighscores();
			
			fixFile.Serialize(fixFileStream, fixPlayerFile);
			fixFileStream.Close();
			Debug.Log ("Init");
		}
		
		
		// The block above leaves the file in place, so this branch runs on every call.
		if (File.Exists(Application.persistentDataPath + "/playerHighscore.dat")){
			BinaryFormatter playerBF = new BinaryFormatter();
			playerBF.Binder = new PlayerHighscoresBinder();
			using FileStream playerFile = File.Open (Application.persistentDataPath + "/playerHighscore.dat", FileMode.Open);
			PlayerHighscores playerData = playerBF.Deserialize(playerFile) as PlayerHighscores;
			// The read handle is closed here because File.Create below reopens the same path.
			playerFile.Close();
			
			string[] grabPlayerHighscore = playerData.playerHighscoreTable;
			
			BinaryFormatter playerBF2 = new BinaryFormatter();
			FileStream playerFile2 = File.Create (Application.persistentDataPath + "/playerHighscore.dat");
			// This object is built fresh, so only the table carries over, and the three float
			// fields are written back as 0.
			PlayerHighscores playerData2 = new PlayerHighscores();
			
			//============== playerScore array save ===================
			playerData2.playerHighscoreTable = grabPlayerHighscore;
			scores = grabPlayerHighscore;
			
			playerBF2.Serialize(playerFile2, playerData2);
			playerFile2.Close();
			Debug.Log ("IF");
		}
		// Logged on every call, after either branch.
		Debug.Log ("NOPE");
	}
	
	public virtual void TestArray() {
		for(int i=0; i < 10; i++)
		{ 
		    for(int ii= 0; ii < 4; ii++)
		    { 
		      	// Each cell holds the product of its indices as text, so row 3, column 2 gets "6".
		      	playerScore[i,ii] = (i*ii).ToString();
		      	Debug.Log (playerScore[i,ii] + "   i: " + i + "ii: " + ii);
		    }
		}
	}
	
	public virtual void Start() {
		// gameControlScript.control must be set before this Start runs.
		lastGameoverScore[0] = gameControlScript.control.pClass;
		lastGameoverScore[1] = gameControlScript.control.pLVL.ToString();
		lastGameoverScore[2] = gameControlScript.control.pCurrentEXP.ToString();
		lastGameoverScore[3] = gameControlScript.control.monsterKills.ToString();
	}
	
	public virtual void OnGUI() {
		GUI.skin = customSkin;
		pivotPoint = new Vector2(0,0);
		// Screen.width is divided by a float, so the scale can be fractional. A 1080 by 1920
		// screen gives 1.5 on both axes, and the rects below are laid out in 720 by 1280 units.
		scale.x = Screen.width/originalWidth; 
		scale.y = Screen.height/originalHeight;      
		GUIUtility.ScaleAroundPivot(scale,pivotPoint); 

		GUI.Label(new Rect(10,10,300,300), "blargh");
		if (GUI.Button (new Rect(10,100,100,100), "SaveScore"))
			SaveHighscore();
		if (GUI.Button (new Rect(10,500,100,100), "Array"))
			TestArray();
	}
}
