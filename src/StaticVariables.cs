/*
 * Holds game state in static fields shared by every scene and script, so values persist across
 * scene loads until something changes them.
 */
using UnityEngine;

public class StaticVariables  
{

	public static bool isHorseMoving ;
	public static int mScore = 0;
	public static bool TigerAttack ;
	public static bool isDeathAppear;
	public static bool CrocodileHealth ;
	public static bool game_Pause ;
	public static bool soundsEnabled = true;
	public static float mHealth = 100.0f;
	public static int gameMode = 2;
	public static float timeFloat = 60f;   
	public static bool isTouchPressed ;
	public static int TigerID = 1 ;
	public static bool isJumpButton  ; 
	public static int hurdlecrossed ;
	public static bool hurdleTouched ;
	
	
	public static int score;
	public static bool isGameOver;

	public static float  xpos;
	public static float  ypos    ;
	public static float  zpos     ;

	public static int HorseSelect;

	public static int NoofAnimalsDied = 0;

	public static bool issetting = true;

	public static int currentLevel;

	public static bool isAttackAppear = false;

	public static bool iseffects =true ;

	public static bool isSound = true;

	void Start()
	{
		isGameOver = false;
	}

	/// <summary>
	/// Resets the per-round values: timer to 60, health to 100, counters and flags cleared, pause
	/// off; score, level and sound settings keep their values.
	/// </summary>
	public static void resetValues()
	{
		CrocodileHealth = false;
		isDeathAppear = false;
		timeFloat = 60.0f;
		
		NoofAnimalsDied = 0;
		
		mHealth = 100.0f;
		
		TigerAttack = false;
		NoofAnimalsDied = 0;
		game_Pause = false;
	}

}
