/*
 * Runs the battle screen: Start sets the class damage modifiers and fills six monster slots
 * through monsterSpawnScript, and OnGUI redraws the player stats, skill-point buttons and each
 * visible slot on every GUI event. Each slot's ATTACK button passes its slot index to
 * BattleEncounter, which resolves one exchange of blows against the shared
 * gameControlScript.control data. BattleEncounter then hands off to MonsterDies, which grants
 * experience, counts kills toward a boss and respawns slots either at once or after the
 * MakeMonsterVisible delay. Each slot is a row of monsterArray: entry 8 decides whether it is
 * drawn and attackable, entry 7 marks a boss, and entry 9 picks its texture.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]

public class battleGUIScript : MonoBehaviour
{
	public GUISkin customSkin;
	
	/// <summary>
	/// Reference resolution the GUI is laid out in. Every Rect in OnGUI uses these coordinates and
	/// is scaled to the real screen.
	/// </summary>
	public float originalWidth = 720f;  
    public float originalHeight = 1280f;
    private Vector2 scale;
    private Vector2 pivotPoint;
	
	public bool quitScreenToggle = false;
	
	/// <summary>
	/// Kills since the last boss died. It is reset to zero only when a boss dies, and it keeps
	/// growing while a boss is active.
	/// </summary>
	public int killCounter = 0;
	/// <summary>
	/// True from a boss spawn until that boss dies. While it is true, normal monsters that die stay
	/// hidden and are not respawned.
	/// </summary>
	public bool bossActive = false;
	public int bossKillReq;
	
	/// <summary>
	/// Indexed by entry 9 of a slot's row when entry 7 marks it as a boss; monsterImageArray is
	/// used otherwise.
	/// </summary>
	public Texture[] bossImageArray;
	public Texture heartImage;
	public Texture swordImage;
	public Texture shieldImage;
	public Texture bootImage;
	public Texture[] monsterImageArray;
	
	public Texture questionImage;
	/// <summary>
	/// Damage of the player's last hit. It is shown in the Damage Dealt label and added back onto a
	/// freshly spawned boss's HP.
	/// </summary>
	public float monsterHit = 0;
	public string critText = "";
	public float playerCritPercent;

	playerPropertiesScript playerScript;

	/// <summary>
	/// Set per class in Start: classMod scales the attack before rounding, weaponDamage is added
	/// flat to attack, and critMod is the divisor in the crit formula.
	/// </summary>
	public float classMod = 1f;
	public float weaponDamage = 1f;
	public float critMod = 4f;

	public float tier;
	/// <summary>
	/// Number of MakeMonsterVisible coroutines still waiting. The leave-battle button appears only
	/// while this is zero or less.
	/// </summary>
	public int howManyMonstersAreSpawning;

	void Start() //Finds the GameObject tagged Player, i.e. gets a reference to the player
    {
        GameObject findPlayer = GameObject.FindWithTag("Player");
        if (findPlayer != null)
        {
            playerScript = (playerPropertiesScript)findPlayer.GetComponent("playerPropertiesScript");
        }
		
		// A class other than these three keeps whatever values the three fields already hold.
		if(gameControlScript.control.pClass == "Warrior")
		{
			classMod =1f; 
			weaponDamage =1.25f;
			critMod = 4f;
		}
		if(gameControlScript.control.pClass == "Thief")
		{
			classMod = .8f;
			weaponDamage = .9f;
			critMod = 2f;
		}
		if(gameControlScript.control.pClass =="Paladin")
		{
			classMod = .9f;
			weaponDamage = 1f;
			critMod = 5f;
		}
		
		// Example: a Warrior (critMod 4) with speed 8 gets 5 + 12/4 = 8 percent, and a Thief
		// (critMod 2) with speed 8 gets 5 + 10/2 = 10 percent.
		playerCritPercent = 5 + (gameControlScript.control.pSP + critMod )/critMod;
		
    //This is where monsterSpawnScript is called to spawn a monster in each slot
        monsterSpawnScript.monsterSpawn.SpawnRandomMonster(0);
        monsterSpawnScript.monsterSpawn.SpawnRandomMonster(1);
        monsterSpawnScript.monsterSpawn.SpawnRandomMonster(2);
        monsterSpawnScript.monsterSpawn.SpawnRandomMonster(3);
        monsterSpawnScript.monsterSpawn.SpawnRandomMonster(4);
        monsterSpawnScript.monsterSpawn.SpawnRandomMonster(5);
    }
	
	void OnGUI ()
	{	//All of the gui and button stuff
		
		GUI.skin = customSkin;//Referne the custom skin made for the game. Has different stylings for buttons and text
		
		pivotPoint = new  Vector2(0,0); //pivotpoint and two lines under help automatically scale the gui!
		// Example: on a 1080x1920 screen both factors are 1.5, so the 720-wide status label fills
		// the full width.
		scale.x = Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		GUIUtility.ScaleAroundPivot (scale, pivotPoint);
		
		// GetKeyUp stays true for the whole frame while OnGUI runs several times per frame. The
		// false check stops a second call in the same frame from closing the screen again.
		if(Input.GetKeyUp("escape")&& quitScreenToggle == false)//This shows the "quit/return screen when pressing back button on android device
		{
			quitScreenToggle = !quitScreenToggle;
			Debug.Log("ESCAPE PRESSED");
			
		}
		
		if(quitScreenToggle == true)
		{
			if(GUI.Button(new Rect(210,640,300,100), "Return to Game"))
			{
				quitScreenToggle = !quitScreenToggle;
			}
			
			if(GUI.Button(new Rect(210,840,300,100), "Quit Game"))
			{
				Application.Quit();
			}
		}
		
		if(quitScreenToggle == false)//If the quit screen is not shown, show the main battle screen gui
		{
			GUI.Label(new Rect(0, 20 , 720, 32),"Class: " + gameControlScript.control.pClass + "   Level: " + gameControlScript.control.pLVL +"   Exp: "+ gameControlScript.control.pCurrentEXP + "/" + gameControlScript.control.reqEXP);
			
			GUI.Box (new Rect(175, 85, 120, 32), "HP: "+ gameControlScript.control.pHP);
			GUI.Label(new Rect(320, 85, heartImage.width, heartImage.height), heartImage);
			
			GUI.Box (new Rect(140, 160, 128, 32), "Attack: "+ gameControlScript.control.pATT);
			GUI.Label(new Rect(320, 160, swordImage.width, swordImage.height), swordImage);
			
			GUI.Box (new Rect(109, 231, 160, 32), "Defense: "+ gameControlScript.control.pDEF);
			GUI.Label(new Rect(320, 231, shieldImage.width, shieldImage.height), shieldImage);
			
			GUI.Box (new Rect(109, 305, 160, 40), "Speed: "+ gameControlScript.control.pSP);
			GUI.Label(new Rect(320, 305, bootImage.width, bootImage.height), bootImage);
			
			// Stat buttons appear only while unspent points remain. PlayerStat codes 1 to 4 raise
			// HP, attack, defense and speed, as the button labels show.
			if(gameControlScript.control.pSkillP > 0)
			{
				if (GUI.Button(new Rect(360 , 75 , 345 , 65), "+"+gameControlScript.control.pStatHP +" HP"))
				{
					gameControlScript.control.PlayerStat(1);//calling function from gameControlScript
				}
			
				if (GUI.Button(new Rect(360 , 150 , 345 , 65), "+"+gameControlScript.control.pStatAtt +" ATT"))
				{
					gameControlScript.control.PlayerStat(2);//calling function from gameControlScript
				}
			
 				if (GUI.Button(new Rect(360 , 225 , 345 , 65), "+"+gameControlScript.control.pStatDef +" DEF"))
				{
					gameControlScript.control.PlayerStat(3);//calling function from gameControlScript
				}
				
				if (GUI.Button(new Rect(360 , 300 , 345 , 65), "+"+gameControlScript.control.pStatSP +" SPD"))
				{
					gameControlScript.control.PlayerStat(4);//calling function from gameControlScript
				}
			}
			
			GUI.Label(new Rect(15, 371 , 160 , 40), "Crit %: "+ playerCritPercent);
			GUI.Box (new Rect(540 , 371 , 160 , 40),  " Skill Points: " +gameControlScript.control.pSkillP); 
			GUI.Label(new Rect(120, 414 , 480 , 40), "Damage Dealt: " + critText + monsterHit);
			
			// Slots form two columns (x 30 and 375) by three rows (y 480, 720, 965). A slot whose
			// entry 8 is 0 is neither drawn nor attackable.
			if(gameControlScript.control.monsterArray[0][8] !=0)
			{
				if(gameControlScript.control.monsterArray[0][7] ==1)
				{
					// Entry 9 must be a valid index into bossImageArray here, and into
					// monsterImageArray in the else branch.
					GUI.Label(new Rect(30, 480 , bossImageArray[gameControlScript.control.monsterArray[0][9]].width, bossImageArray[gameControlScript.control.monsterArray[0][9]].height), bossImageArray[gameControlScript.control.monsterArray[0][9]]);
				}
				else
				{
					GUI.Label(new Rect(30, 480 , monsterImageArray[gameControlScript.control.monsterArray[0][9]].width, monsterImageArray[gameControlScript.control.monsterArray[0][9]].height), monsterImageArray[gameControlScript.control.monsterArray[0][9]]);
				}
				
				// Entries 2, 4, 5 and 6 of a row are the monster's HP, attack, defense and speed.
				GUI.Label(new Rect(180 , 465 , 150 , 160), "HP: "+ gameControlScript.control.monsterArray[0][2] + "\nAttack: "+ gameControlScript.control.monsterArray[0][4]+ "\nDefense "+ gameControlScript.control.monsterArray[0][5]+"\nSpeed: "+ gameControlScript.control.monsterArray[0][6] );
			
				if (GUI.Button (new Rect(15 , 630 , 345 , 65), "ATTACK")) //Shows buttons. When they are pressed play the attack script
				{
					BattleEncounter(0); 
				}
			}
			
			if(gameControlScript.control.monsterArray[1][8] !=0)//shows all the monsters and their respective buttons
			{
				if(gameControlScript.control.monsterArray[1][7] ==1)
				{
					GUI.Label(new Rect(375, 480 , bossImageArray[gameControlScript.control.monsterArray[1][9]].width, bossImageArray[gameControlScript.control.monsterArray[1][9]].height), bossImageArray[gameControlScript.control.monsterArray[1][9]]);
				}
				else
				{
					GUI.Label(new Rect(375, 480 , monsterImageArray[gameControlScript.control.monsterArray[1][9]].width, monsterImageArray[gameControlScript.control.monsterArray[1][9]].height), monsterImageArray[gameControlScript.control.monsterArray[1][9]]);
				}
				
				GUI.Label(new Rect(530 , 465 , 150 , 160), "HP: "+ gameControlScript.control.monsterArray[1][2] + "\nAttack: "+ gameControlScript.control.monsterArray[1][4]+ "\nDefense "+ gameControlScript.control.monsterArray[1][5]+"\nSpeed: "+ gameControlScript.control.monsterArray[1][6] );
			
				if (GUI.Button (new Rect(360 , 630 , 345 , 65), "ATTACK"))
				{
					BattleEncounter(1);
				}
		    }
			
			if(gameControlScript.control.monsterArray[2][8] !=0)
			{
				if(gameControlScript.control.monsterArray[2][7] ==1)
				{
					GUI.Label(new Rect(30, 720 , bossImageArray[gameControlScript.control.monsterArray[2][9]].width, bossImageArray[gameControlScript.control.monsterArray[2][9]].height), bossImageArray[gameControlScript.control.monsterArray[2][9]]);
				}
				else
				{
					GUI.Label(new Rect(30, 720 , monsterImageArray[gameControlScript.control.monsterArray[2][9]].width, monsterImageArray[gameControlScript.control.monsterArray[2][9]].height), monsterImageArray[gameControlScript.control.monsterArray[2][9]]);
				}
				
				GUI.Label(new Rect(180 , 710 , 150 , 160), "HP: "+ gameControlScript.control.monsterArray[2][2] + "\nAttack: "+ gameControlScript.control.monsterArray[2][4]+ "\nDefense "+ gameControlScript.control.monsterArray[2][5]+"\nSpeed: "+ gameControlScript.control.monsterArray[2][6] );
			
				if (GUI.Button (new Rect(15 , 875 , 345 , 65), "ATTACK"))
				{
					BattleEncounter(2);
				}
			}
			
			if(gameControlScript.control.monsterArray[3][8] !=0)
			{
				if(gameControlScript.control.monsterArray[3][7] ==1)
				{
					GUI.Label(new Rect(375, 720 , bossImageArray[gameControlScript.control.monsterArray[3][9]].width, bossImageArray[gameControlScript.control.monsterArray[3][9]].height), bossImageArray[gameControlScript.control.monsterArray[3][9]]);
				}
				else
				{
					GUI.Label(new Rect(375, 720 , monsterImageArray[gameControlScript.control.monsterArray[3][9]].width, monsterImageArray[gameControlScript.control.monsterArray[3][9]].height), monsterImageArray[gameControlScript.control.monsterArray[3][9]]);
				}
				
				GUI.Label(new Rect(530 , 710 , 150 , 160), "HP: "+ gameControlScript.control.monsterArray[3][2] + "\nAttack: "+ gameControlScript.control.monsterArray[3][4]+ "\nDefense "+ gameControlScript.control.monsterArray[3][5]+"\nSpeed: "+ gameControlScript.control.monsterArray[3][6] );
			
				if (GUI.Button (new Rect(360 , 875 , 345 , 65), "ATTACK"))
				{
					BattleEncounter(3);
				}
			}
			
			if(gameControlScript.control.monsterArray[4][8] !=0)
			{
				if(gameControlScript.control.monsterArray[4][7] ==1)
				{
					GUI.Label(new Rect(30, 965 , bossImageArray[gameControlScript.control.monsterArray[4][9]].width, bossImageArray[gameControlScript.control.monsterArray[4][9]].height), bossImageArray[gameControlScript.control.monsterArray[4][9]]);
				}
				else
				{
					GUI.Label(new Rect(30, 965 , monsterImageArray[gameControlScript.control.monsterArray[4][9]].width, monsterImageArray[gameControlScript.control.monsterArray[4][9]].height), monsterImageArray[gameControlScript.control.monsterArray[4][9]]);
				}
				
				GUI.Label(new Rect(180 , 955 , 150 , 160), "HP: "+ gameControlScript.control.monsterArray[4][2] + "\nAttack: "+ gameControlScript.control.monsterArray[4][4]+ "\nDefense "+ gameControlScript.control.monsterArray[4][5]+"\nSpeed: "+ gameControlScript.control.monsterArray[4][6] );
			
				if (GUI.Button (new Rect(15 , 1120 , 345 , 65), "ATTACK"))
				{
					BattleEncounter(4);
				}
			}
			
			if(gameControlScript.control.monsterArray[5][8] !=0)
			{
				if(gameControlScript.control.monsterArray[5][7] ==1)
				{
					GUI.Label(new Rect(375, 965 , bossImageArray[gameControlScript.control.monsterArray[5][9]].width, bossImageArray[gameControlScript.control.monsterArray[5][9]].height), bossImageArray[gameControlScript.control.monsterArray[5][9]]);
				}
				else
				{
					GUI.Label(new Rect(375, 965 , monsterImageArray[gameControlScript.control.monsterArray[5][9]].width, monsterImageArray[gameControlScript.control.monsterArray[5][9]].height), monsterImageArray[gameControlScript.control.monsterArray[5][9]]);
				}
				
				GUI.Label(new Rect(530 , 955 , 150 , 160), "HP: "+ gameControlScript.control.monsterArray[5][2] + "\nAttack: "+ gameControlScript.control.monsterArray[5][4]+ "\nDefense "+ gameControlScript.control.monsterArray[5][5]+"\nSpeed: "+ gameControlScript.control.monsterArray[5][6] );
			
				if (GUI.Button (new Rect(360 , 1120 , 345 , 65), "ATTACK"))
				{
					BattleEncounter(5);
				}
			}
			
			// Leaving the battle is offered only when no slot is in its respawn delay.
			if(howManyMonstersAreSpawning <=0)//When no monster is waiting to respawn show question mark button to leave the battle
			{
				if(GUI.Button(new Rect(646 , 1216 , 64 , 64), questionImage))
				{
					gameControlScript.control.showSaveButtons = true;
					Application.LoadLevel("about");
				}
			}
			
			// Opens the same quit screen as the escape key.
			if(GUI.Button(new Rect(10 , 1216 , 64 , 64), "Quit"))// quit button
			{
				quitScreenToggle = !quitScreenToggle;
				
			}
		}
    }
	
	/// <summary>
	/// idNum is cast to int at each use, so a caller must pass a boxed int; any other type throws
	/// InvalidCastException.
	/// </summary>
	public void BattleEncounter(object idNum) //Function is called when player attacks a monster, it calulates damage and the required variables
    {
		// The bonus grows with the gap between player attack and monster defense. Example: attack
		// 12 against defense 4 gives (12 - 4 + 4) / 4 = 3.
		float skDif = (gameControlScript.control.pATT - gameControlScript.control.monsterArray[(int)idNum][5]+4)/4; //This is cool on that the player will deal more damage to a monster if his attacke higher than monsters deffue

        float playerAttDamage = weaponDamage + (gameControlScript.control.pATT) + skDif;
        
		// Example: a Warrior with attack 12 and skDif 3 gets 1.25 + 12 + 3 = 16.25, which times
		// classMod 1 rounds to 16.
		float playerAttRounded = Mathf.Round(playerAttDamage * classMod);
		
        // The random spread runs from minus a third to plus a fifth of the rounded damage. For 16
        // that is about -5.33 to 3.2, so the rounded result lies between 11 and 19.
        float playerBiasedDamage = Mathf.Round(UnityEngine.Random.Range(- playerAttRounded/3, playerAttRounded/5) + playerAttRounded);

		// Recomputed on every attack so the displayed crit percent follows speed changes made with
		// skill points.
		float playerCritCalc = 5 + (gameControlScript.control.pSP + critMod )/critMod;
		playerCritPercent = playerCritCalc;
		
		float playerCritRandom = UnityEngine.Random.Range(0f,100f);
		// Range(0,100) against a percent gives that percent's chance of a crit, which triples the
		// damage.
		if(playerCritRandom <= playerCritCalc)
		{
			playerBiasedDamage = playerBiasedDamage *3;
			critText ="CRITICAL!!! ";
		}
		else
		{
			critText = "";
		}
		
        // Monster damage is its attack plus its speed lead over the player, minus player defense.
        // Example: attack 4, speed 2 against player speed 1 and defense 2 gives 4 + 1 - 2 = 3.
        float monsterAttDamage = Mathf.Round(gameControlScript.control.monsterArray[(int)idNum][4] + (gameControlScript.control.monsterArray[(int)idNum][6] - gameControlScript.control.pSP) - gameControlScript.control.pDEF);
		// Both damages are clamped so every hit removes at least 1 point.
		if (playerBiasedDamage <= 0)
		{
			playerBiasedDamage = 1;
		}
		if (monsterAttDamage <= 0)
		{
			monsterAttDamage = 1;
		}	

        // The faster side strikes first. MonsterDies is called on every branch but acts only if
        // the slot's HP reached zero.
        if (gameControlScript.control.pSP > gameControlScript.control.monsterArray[(int)idNum][6])
        {
            monsterHit = playerBiasedDamage;
			gameControlScript.control.monsterArray[(int)idNum][2] = (int)(gameControlScript.control.monsterArray[(int)idNum][2] - playerBiasedDamage); 
			if(gameControlScript.control.monsterArray[(int)idNum][2] >0)
			{
				gameControlScript.control.pHP = gameControlScript.control.pHP - monsterAttDamage;
			}
			MonsterDies(idNum);//The monster only counter attacks if it survived the hit
        }

        else if (gameControlScript.control.pSP < gameControlScript.control.monsterArray[(int)idNum][6])
        {
             // The slower player is hit first, and strikes back only if still above zero HP;
             // otherwise monsterHit keeps its previous value.
             gameControlScript.control.pHP = gameControlScript.control.pHP - monsterAttDamage;
			if(gameControlScript.control.pHP >0)
			{
				monsterHit = playerBiasedDamage;
				gameControlScript.control.monsterArray[(int)idNum][2] = (int)(gameControlScript.control.monsterArray[(int)idNum][2] - playerBiasedDamage);	
			}
			MonsterDies(idNum);
        }

        else if (gameControlScript.control.pSP == gameControlScript.control.monsterArray[(int)idNum][6])
        {
			// At equal speed both hits land regardless of either side's HP.
			monsterHit = playerBiasedDamage;
			gameControlScript.control.monsterArray[(int)idNum][2] = (int)(gameControlScript.control.monsterArray[(int)idNum][2] - playerBiasedDamage);
            gameControlScript.control.pHP = gameControlScript.control.pHP - monsterAttDamage;
			MonsterDies(idNum);
        }
    }
	
	public void MonsterDies(object idNum)//Function for what happens when monsters health drops below zero
	{
		// Nothing happens to a monster that still has HP left.
		if (gameControlScript.control.monsterArray[(int)idNum][2] <= 0)
        {	
			// Hiding the slot first lets the boss-death loop below find it among the empty slots.
			gameControlScript.control.monsterArray[(int)idNum][8] = 0;
            killCounter = killCounter +1; //if monsters health below zero, it hides the monster sprites, takes his exp and gives it to player and starts the function to wait for a bit and then respawn a new random monster
			gameControlScript.control.pCurrentEXP = gameControlScript.control.pCurrentEXP + (gameControlScript.control.monsterArray[(int)idNum][1]); 
			gameControlScript.control.monsterKills = gameControlScript.control.monsterKills +1; 
			
			// During a boss fight this keeps a dead normal monster hidden, because neither respawn
			// branch below runs while bossActive is true.
			if(killCounter >=bossKillReq && bossActive == true)
				{
				gameControlScript.control.monsterArray[(int)idNum][8] = 0;
				}
			// A boss kill ends the boss phase: the counter resets, and the loop refills every
			// hidden slot at once, without the delay, including this one.
			if(gameControlScript.control.monsterArray[(int)idNum][7] ==1)
				{
					gameControlScript.control.monsterArray[(int)idNum][7] = 0;
					monsterSpawnScript.monsterSpawn.SpawnRandomMonster(idNum);
					killCounter = 0;
					bossActive = false;
					
					for(int i=0;i < 6; i=i+1)
					{
							 if(gameControlScript.control.monsterArray[i][8] ==0)
							{
								monsterSpawnScript.monsterSpawn.SpawnRandomMonster(i); //after a monster dies starts a random monster generator and starts the function to make the new monster in more believable timing for immersion
								gameControlScript.control.monsterArray[i][8] = 1;
							}
					}
				}
			else if(killCounter < bossKillReq && bossActive == false)
			{
				// This is the normal case: the slot gets a new monster that stays hidden for the
				// MakeMonsterVisible delay.
				monsterSpawnScript.monsterSpawn.SpawnRandomMonster(idNum); //after a monster dies starts a random monster generator and starts the function to make the new monster in more believable timing for immersion
				StartCoroutine(MakeMonsterVisible(idNum));
			}
			// Runs instead of the normal respawn once the kill that reaches bossKillReq happens.
			// Example: with bossKillReq 5, the fifth kill turns this slot into a boss.
			if(killCounter >= bossKillReq && bossActive == false)//Boss stats
			{
				monsterSpawnScript.monsterSpawn.SpawnBossMonster(idNum);
				bossActive = true;
				gameControlScript.control.monsterArray[(int)idNum][7] = 1;
				// The new boss's HP is raised by the damage of the hit that killed the previous
				// occupant.
				gameControlScript.control.monsterArray[(int)idNum][2] = (int)(gameControlScript.control.monsterArray[(int)idNum][2] + monsterHit);
				StartCoroutine(MakeMonsterVisible(idNum));
			}
		}
	}
				
		/// <summary>
		/// Every call must be started with StartCoroutine, because the counter is only decremented
		/// when the coroutine resumes.
		/// </summary>
		public IEnumerator MakeMonsterVisible(object idNum) //function to wait a little bit after hiding a monster so a new one wont pop out immediantely
		{
				howManyMonstersAreSpawning ++;
				// The slot is hidden during the wait, so it cannot be attacked while its new
				// monster is pending.
				gameControlScript.control.monsterArray[(int)idNum][8] = 0;
				// The delay is three seconds of scaled game time.
				yield return new WaitForSeconds(3);
				gameControlScript.control.monsterArray[(int)idNum][8] = 1;
				howManyMonstersAreSpawning --;
		}
}
