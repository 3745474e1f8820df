using System;
using UnityEngine;

[Serializable()]
public class gameoverScript : MonoBehaviour
{

	public GUISkin customSkin;

	public float finalPlayerLVL;
	public float finalPlayerEXP;
	public float finalPlayerMaxHP;
	public float finalPlayerATT;
	public float finalPlayerDEF;
	public float finalPlayerSP;
	public int finalMonsterKills;
	public string finalPlayerClass;

	//common resolution, designed resolution reference 
	public float originalWidth = 720.0f;  // your original width
	public float originalHeight = 1280.0f;// your original height
	private Vector2 scale;
	private Vector2 pivotPoint;


	public virtual void Start()
	{
		// Missing PlayerPrefs keys read as 0, or an empty string for the class, so the screen
		// still shows a full stat list.
		this.finalPlayerLVL = PlayerPrefs.GetFloat("Player Level");
		this.finalPlayerEXP = PlayerPrefs.GetFloat("Player Exp");
		this.finalPlayerATT = PlayerPrefs.GetFloat("Player Attack");
		this.finalPlayerDEF = PlayerPrefs.GetFloat("Player Defense");
		this.finalPlayerSP = PlayerPrefs.GetFloat("Player Speed");
		this.finalPlayerClass = PlayerPrefs.GetString("Player Class");
		this.finalMonsterKills = PlayerPrefs.GetInt("Total Kills");

		//find the fucking monster
		GameObject monster = GameObject.FindWithTag("monsterTag");
		
		//destroy the fucking thing
		GameObject.Destroy(monster);
		
		//find the fucking controller
		GameObject controller = GameObject.FindWithTag("gameControllerTag");
		
		//destroy second time
		GameObject.Destroy(controller);
	}
	
	//painting
	public virtual void OnGUI()
	{
		// The skin is set on every pass because OnGUI may run several times per frame.
		GUI.skin = customSkin;

		pivotPoint = new Vector2(0, 0); // SET TO TOP LEFT CORNER
		// Each axis scales separately from the 720x1280 design, so a 1080x1920 screen gives 1.5 on
		// both.
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight; // this is both for bars and sliders
		// This must run before any GUI call, because it scales everything drawn afterwards in this
		// OnGUI pass.
		GUIUtility.ScaleAroundPivot(scale, pivotPoint); // scale around the point

		GUI.Label(new Rect(0, 100, 720, 320), "Final Player Stats " + "\nClass: " + finalPlayerClass + "\nLevel: " + finalPlayerLVL + "\nExperience: " + finalPlayerEXP + "\nAttack: " + finalPlayerATT + "\nDefense: " + finalPlayerDEF + "\nSpeed: " + finalPlayerSP + "\nKills: " + finalMonsterKills + "\nGAME OVER!!!");
		
		// Coordinates are in design units, so the button keeps its place at any resolution. It
		// returns true only on the pass where it is clicked.
		if (GUI.Button(new Rect(10, 960, 700, 180), "Restart?"))
		{
			Application.LoadLevel("title");
			Debug.Log("RESTART");
		}
	}

	public virtual void RestartGame()
	{
		Application.LoadLevel(0);// 0 is the default menu level
		Debug.Log("Did it get here");
	}
	

	public virtual void Main()
	{
	}
}
