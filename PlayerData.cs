using UnityEngine;

[System.Serializable]

public class PlayerData
{
	public float pLVL;
	public float pCurrentEXP;
	public float pHP;
	public float pMaxHP;
	public float pATT;
	public float pDEF;
	public float pSP;
	public float pTNL;
	public int pSkillP;
	public float monsterKills;
	public float reqEXP;
	public  string   pClass ;
	public int[][] monsterArray =new int[][]{
		//Array is made as an array within arrays. Every monster as a small array including combat stats. bullet at end is to set the monster ActiveSelf=false; cound assign separate variable but saves new repeat of code
					new int[] {1, 5, 10, 10, 3, 2, 1,	0,	1},//1
					new int[] {1, 5, 10, 10, 3, 2, 1,	0,	1},//2
					new int[] {1, 5, 10, 10, 3, 2, 1,	0,	1},//3
					new int[] {1, 5, 10, 10, 3, 2, 1,	0,	1},//4
					new int[] {1, 5, 10, 10, 3, 2, 1,	0,	1},//5
					new int[] {1, 5, 10, 10, 3, 2, 1,	0,	1},//6
	 };
	
	public string[] playerHighscoreTable;

}
