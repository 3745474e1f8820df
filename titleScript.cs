using UnityEngine;

[System.Serializable]
public class titleScript : MonoBehaviour {

	public Texture titleImage;
	public Texture warriorImage;
	public Texture thiefImage;
	public Texture paladinImage;
	public Texture questionImage;
	public bool quitScreenToggle = false;
	public GUISkin customSkin;
	public float originalWidth = 720f;
	public float originalHeight = 1280f;
	bool warriorSelect = false;
	bool thiefSelect = false;
	bool paladinSelect = false;
	Vector2 scale;
	Vector2 pivotPoint;

	/// <summary>
	/// Runs several times per frame (layout and repaint events), so the scale matrix is rebuilt on
	/// every call from the current screen size.
	/// </summary>
	public virtual void OnGUI () {
		GUI.skin = customSkin;
		pivotPoint = new Vector2(0, 0);
		// Every Rect below is in a 720x1280 reference space; on a 1440x2560 screen scale is (2,
		// 2), so a button at x 210 draws at x 420.
		scale.x = Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		// Must run before any GUI call, since it only affects controls drawn after it.
		GUIUtility.ScaleAroundPivot(scale, pivotPoint);
		//CATCH ESCAPE INPUT
		if(Input.GetKeyUp(KeyCode.Escape) && !quitScreenToggle){
			// The toggle only turns the quit screen on here; turning it off is left to the Return
			// to Game button.
			quitScreenToggle = !quitScreenToggle;
			Debug.Log("ESCAPE PRESSED");
		}
		//DISPLAY QUIT MENU IF SCREEN TOGGLES
		if(quitScreenToggle){
			if(GUI.Button(new Rect(210, 640, 300, 100), "Return to Game")){
				quitScreenToggle = !quitScreenToggle;
			}
			if(GUI.Button(new Rect(210, 840, 300, 100), "Quit Game")){
				Application.Quit();
			}
		}
		//IF NOT QUITTING, DISPLAY IN GAME MENU
		if(!quitScreenToggle){
			// The negative y shifts the title image up by 102 reference pixels, so its top edge
			// sits above the screen.
			GUI.Box(new Rect(0, -102, titleImage.width, titleImage.height), titleImage);
			GUI.Label(new Rect(180, 420, 360, 150), "DUNGEON CLICKER\nPick a class");
			if(GUI.Button(new Rect(15, 550, warriorImage.width - 32, warriorImage.height - 32), warriorImage)){
				gameControlScript.control.pClass = "Warrior";
				// Choosing a class always resets that class's save, even when the same class is
				// picked again.
				gameControlScript.control.ResetFile(gameControlScript.control.pClass);
				warriorSelect = true; thiefSelect = false; paladinSelect = false;
			}
			if(GUI.Button(new Rect(248, 550, thiefImage.width - 32, thiefImage.height - 32), thiefImage)){
				gameControlScript.control.pClass = "Thief";
				gameControlScript.control.ResetFile(gameControlScript.control.pClass);
				warriorSelect = false; thiefSelect = true; paladinSelect = false;
			}
			if(GUI.Button(new Rect(480, 550, paladinImage.width - 32, paladinImage.height - 32), paladinImage)){
				gameControlScript.control.pClass = "Paladin";
				gameControlScript.control.ResetFile(gameControlScript.control.pClass);
				warriorSelect = false; thiefSelect = false; paladinSelect = true;
			}
			//DESCRIPTIONS FOR CLASSES
			if(warriorSelect)
				GUI.Label(new Rect(15, 740, 690, 312), "WARRIOR\n\nWarrior the balanced battler relies on both offensive and defensive ability to dispatch foes.\n\nEasy Difficulty\nExtra Strength gains per skill point.");
			if(thiefSelect)
				GUI.Label(new Rect(15, 740, 690, 312), "THIEF\n\nThief uses speed to increase his chances of hitting critical hits.\n\nHard Difficulty\nBonus Critical chance per Speed stat");
			if(paladinSelect)
				GUI.Label(new Rect(15, 740, 690, 312), "PALADIN\n\nPaladin withstands the mightiest of blows by depending on life and defensive ability.\n\nNormal Difficulty\nGains extra Defense per skill point");
			// Start only appears once a class is chosen and opens the difficulty menu, so the main
			// scene never loads without pClass set.
			if(warriorSelect || thiefSelect || paladinSelect)
				if(GUI.Button(new Rect(180, 1150, 360, 100), "Start")){Application.LoadLevel("levelselect");}
			//GIVES INFO ABOUT GAMEPLAY
			if(GUI.Button(new Rect(646, 1216, 64, 64), questionImage)){
				gameControlScript.control.showSaveButtons = false; //THIS IS THE FIRST LOCATION SO GAME SAVE AND LOAD WILL NOT SHOW
				Application.LoadLevel("about");
			}
			//DISPLAYS QUIT BUTTON
			if(GUI.Button(new Rect(10, 1216, 64, 64), "Quit")){ //QUIT BUTTON
				quitScreenToggle = !quitScreenToggle;
			}//END OF QUIT BUTTON
		}//END OF QUIT SCREEN BOOLEAN
	}
}
