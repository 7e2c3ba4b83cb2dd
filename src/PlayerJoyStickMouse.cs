using UnityEngine;
using System.Collections;

/// <summary>
/// Joystick driven by mouse in the editor and by touch on mobile, and Space and D trigger jump and
/// attack.
/// </summary>
public class PlayerJoyStickMouse : MonoBehaviour 
{
	public Transform player; 
	private float speed = 1.0f;
	public bool isMovingBackWard;
	public float playerSpeed = 0.5f;			// speed of the player
	public float maxJoyDelta = 0.05f;			// delta till where player's joystick can be pulled - default 0.05
	public GameObject playerObj;
	public GameObject MainCamera;
	private int fingerId;
	
	private Vector3 joystickOrigionalpos;		// original pos of joystick
	private Vector3 joyDelta;					// delta between current joystick pos & original pos
	private Transform joyTrans;					// reference to joystick transform

	public bool isJoyStickTouched ;
	private float distanceSpeed;

	public string[] AnimationClipsIdle;
	public string[] AnimationClipsWalk;


	public string jumpAnimation;

	public int animIndex = 1;
	private Vector3 TouchPosition;



	private CharacterController controller;

	private AudioScript mAudioScript;
	
	private bool isJumping = false;
	private bool once;

	private string previous_State_ani;
	
	public void isJumping_call_anim()
	{
		once = true;
		
	}
	
	IEnumerator call_jump_animation()
	{	
		isJumping = true;
		player.animation.Play(jumpAnimation);
		
		yield return new WaitForSeconds(0.5f);
		
		Transform playerObj = player.GetComponent<CharacterController>().transform;
		
		playerObj.localPosition = new Vector3(player.position.x, player.position.y+0.67f, player.position.z);

		yield return new WaitForSeconds(player.animation["Jump"].length);
		
		if(previous_State_ani!=null)
		{
			player.animation.Play(previous_State_ani);
		}
		else
		{
			player.animation.Play(AnimationClipsIdle[2]);
		}
		
		isJumping = false;
		
	}

	private bool isAttacking;
	private bool once_ani;
	
	public void isAttacking_call_anim()
	{
		once_ani = true;
		
	}
	
	IEnumerator call_attack_animation()
	{	
		isJoyStickTouched = false;
		isAttacking = true;
		player.animation.Play("attack");

		yield return new WaitForSeconds(player.animation["attack"].length);

		if(previous_State_ani!=null)
		{
			player.animation.Play(previous_State_ani);
		}
		else
		{
			player.animation.Play(AnimationClipsIdle[2]);
		}

		isAttacking = false;
		
	}



	void Start () 
	{
		
		joyTrans = transform;
		joystickOrigionalpos = transform.position;			// intialize joystick origional pos

		controller = player.gameObject.GetComponent<CharacterController>();

		AnimationClipsIdle = new string[]{"idle","idle","idle"};
		AnimationClipsWalk = new string[]{"walk","run", "walk2"};

		jumpAnimation = "Jump";
		
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();

		controller = player.GetComponent<CharacterController>();
	}
	
	void Update()
	{


		// GetKeyDown fires once per press, so holding the key starts one jump or attack.
		if(Input.GetKeyDown (KeyCode.Space))
		{
			isJumping_call_anim();

		}
		if(Input.GetKeyDown(KeyCode.D))
		{
			isAttacking_call_anim();

		}

		if(once)
		{
 	 			
			once = false;
			StartCoroutine(call_jump_animation());
		}
		if(once_ani)
		{
			once_ani = false;
			StartCoroutine(call_attack_animation());
		}

		
		// On both mobile platforms touches are read only while not jumping or attacking.
		if((Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) && !isJumping && !isAttacking)
		{
			// Cleared every frame and set again by any touch on the texture, so the stick is held
			// only while a finger stays on it.
			isJoyStickTouched = false;
			for (int i = 0; i < Input.touchCount; ++i) 
			{
				if(guiTexture != null)
				{
					if (guiTexture.HitTest( Input.GetTouch(i).position ) && !isJoyStickTouched) 
					{

						TouchPosition = Input.GetTouch(i).position;

						isJoyStickTouched = true;

						fingerId = Input.GetTouch(i).fingerId;
						
					}

				}



				
				if (Input.GetTouch(i).phase == TouchPhase.Ended) 
				{
					// Only the finger that grabbed the joystick releases it; fingerId is a stable
					// id, unlike the touch index.
					if(Input.GetTouch(i).fingerId == fingerId)
					{
						isJoyStickTouched = false;
						
						joyTrans.position = joystickOrigionalpos;
						
						fingerId = -1;
						
						runIdleAnim();
					}
				}
				
				
			}
		}
		else if(Input.GetMouseButtonDown(0))	
		{

			if(guiTexture != null && guiTexture.HitTest (Input.mousePosition)) 
			{

				
				isJoyStickTouched = true;
				StaticVariables.isTouchPressed = true;

				
			}
		
		}
		else if (Input.GetMouseButtonUp(0)) 
		{
			



			isJoyStickTouched = false;
			
			joyTrans.position = joystickOrigionalpos;

			StaticVariables.isTouchPressed = false;

			runIdleAnim();

		}
		
		
		
		if(isJoyStickTouched)			// if joystick is touched, move the horse based on user input
		{

			// On mobile, Input.mousePosition follows the first touch, so the joystick finger's
			// position, recorded when it touched the joystick, is checked instead.
			float x = Input.mousePosition.x;
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
				x = TouchPosition.x;
			if(x < Screen.width/4)
			{

				joyTrans.position = moveJoyStick();
				moveHorseWithRotation();			// move the character with rotation

			}
			else
			{
				
				isJoyStickTouched = false;
				
				joyTrans.position = joystickOrigionalpos;
				runIdleAnim();
			}
		}

	
	}
	
	private Vector3 moveJoyStick()
	{
		
		float x = Input.mousePosition.x/Screen.width;
		float y = Input.mousePosition.y/Screen.height;




		// On mobile the position recorded when the joystick was touched replaces the mouse.
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			x = TouchPosition.x/Screen.width;				// Get Touch Position
			y= TouchPosition.y/Screen.height;
		}

		Vector3 ret = Vector3.ClampMagnitude(new Vector3(x - joystickOrigionalpos.x, y - joystickOrigionalpos.y, 0), maxJoyDelta) + joystickOrigionalpos;
		
		joyDelta = new Vector3(-1*(ret.y - joystickOrigionalpos.y),0, ret.x - joystickOrigionalpos.x);				// get delta between touch pos & origional pos
		distanceSpeed = Vector3.Distance(ret,joystickOrigionalpos);				// get distance between touch pos & origional pos to calculate speed
		
		if(joyTrans.position.y < 0.11)					// 0.11 is the joystick pos - below this co-ordinate, player will move backwards
		{
			isMovingBackWard = true;					// set flag to true
		}
		else
		{
			isMovingBackWard = false;					// set flag to false
		}
		
		if(distanceSpeed < 0.04 || isMovingBackWard)	// if distance travelled from the joystick origional pos is less than 0.04 or player is moving backwards, speed will be slow
		{
			// Speed bands here are 1, 1.5 and 3.
			speed = 1.0f;
			runWalkAnim(2);
		}
		
		else if(distanceSpeed >= 0.04 && distanceSpeed <= 0.07)				// if distance travelled is between 0.04 & 0.07, speed will be medium
		{
			speed = 1.5f;
			runWalkAnim(0);
		}
		
		else if(distanceSpeed > 0.07)										// if distance travelled is greater than 0.07, speed will be fast
		{
			speed = 3.0f;
			runWalkAnim(1);
		}
		
		return ret;
	}
	
	public void runIdleAnim()
	{
		
		previous_State_ani = AnimationClipsIdle[animIndex];
		if(!isJumping && !isAttacking)
			player.animation.Play(AnimationClipsIdle[animIndex]);

		// The index advances even when the clip is blocked by a jump or attack.
		animIndex++;
		if(animIndex > 2)
			animIndex = 1;
	}

	public void runWalkAnim(int animIndexX)
	{

		// The walk clip being played is the one a jump or attack returns to.
		previous_State_ani = AnimationClipsWalk[animIndexX];

		if(!isJumping && !isAttacking)
		player.animation.Play(AnimationClipsWalk[animIndexX]);


	}
	
	public void moveHorseWithRotation()
	{
		player.Rotate(player.up * joyDelta.z * speed * 10.0f);				// rotate the horse based on the horizontal input speed & delta 
		
		// Moving backward uses a fixed 10 units per second, whatever playerSpeed or the offset is.
		if(isMovingBackWard)
			controller.Move(player.TransformDirection(Vector3.forward * Time.deltaTime*10*-1)) ;
		else
			controller.Move(player.TransformDirection(Vector3.forward * Time.deltaTime*playerSpeed*speed)) ;
	}
	
}
