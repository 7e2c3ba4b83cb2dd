/*
 * Drives a selection screen whose camera Animator shows one of three bodies, chosen by buttons
 * that step Body_no between 0 and 2, and loads the next scene or the main menu.
 */
using UnityEngine;

public class rikshawSelection : MonoBehaviour 
{
	public GameObject[] rikshaws;
	public GameObject camera;
	public int rikhshaw_no=0;
	/// <summary>
	/// Static, so the chosen index is shared by all instances and outlives scene loads.
	/// </summary>
	public static int  Body_no =0;
	public GameObject left_button;


	//variables for animation
	private Animator anim;

	void Awake()
	{

	}
	// Use this for initialization
	void Start () 
	{

		// anim is only set here, so moveRight or moveLeft before Start would fail.
		anim = camera.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public  void moveRight()
	{
		// Clamps at 2, so a further press at index 2 changes nothing; each step sets exactly one
		// of the three animator flags.
		if( Body_no < 2)
		{
			Body_no++;
			if(Body_no == 0)
			{
				anim.SetBool("onOne",true);
				anim.SetBool("OnThrid",false);
			 anim.SetBool("Onsecnd",false);
			}
			else if(Body_no == 1)
			{
				anim.SetBool("Onsecnd",true);
				anim.SetBool("onOne",false);
				anim.SetBool("OnThrid",false);
			}
			else if(Body_no == 2)
			{
				anim.SetBool("Onsecnd",false);
				anim.SetBool("OnThrid",true);
				anim.SetBool("onOne",false);
			}
		}
		

	}

	public void moveLeft()
	{
		if( Body_no > 0)
		{
			Body_no--;
			
			if(Body_no == 0)
			{
				anim.SetBool("Onsecnd",false);
				anim.SetBool("OnThrid",false);
				
				anim.SetBool("onOne",true);
				
			}
			else if(Body_no == 1)
			{
				anim.SetBool("Onsecnd",true);
				anim.SetBool("OnThrid",false);
				
				anim.SetBool("onOne",false);
				
			}
			else if(Body_no == 2)
			{
				anim.SetBool("Onsecnd",false);
				anim.SetBool("OnThrid",true);
				anim.SetBool("onOne",false);
			}
		}
	}

	public void LoadLevelSelection()
	{
			Application.LoadLevel ("LevelSelection");
	}
	
	public void Home()
	{
		Application.LoadLevel ("MainMenu");
	}

}
