using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Touch joystick: the offset from the rest position moves and rotates the player through its
/// CharacterController.
/// </summary>
public class PlayerJoyStick : MonoBehaviour 
{
	public Transform player;			// reference to the player gameobject
	private CharacterController controller;
	public GameObject MainCamera;
	private float speed = 1.0f;
	
	public float playerSpeed = 0.5f;		// speed of the player
	public float maxJoyDelta = 0.05f;		// delta till where player's joystick can be pulled - default 0.05

	/// <summary>
	/// Index into Input.touches of the finger on the joystick; -1 means none. It is found again each
	/// frame from that finger's id, since the index shifts when an earlier finger lifts.
	/// </summary>
	private int touchToWatch = -1;
	private int fingerToWatch = -1;
	
	private bool isMovingBackWard;
	
	private Vector3 joystickOrigionalpos;			// original pos of joystick
	private Vector3 joyDelta;						// delta between current joystick pos & original pos
	private Transform joyTrans;						// reference to joystick transform
	
	public bool isJoyStickTouched;
	private float distanceSpeed;
	private string[] AnimationClipsIdle;
	private string[] AnimationClipsWalk;
	private int animIndex = 2;
	private AudioScript mAudioScript;

	public bool isWallAppear;

	private bool isJumping ;
	private bool once;

	public void isJumping_call_anim()
	{
		once = true;
		
	}

	IEnumerator call_jump_animation()
	{	
		isJumping = true;
		GameObject.Find("Dog_woof").GetComponent<AudioSource>().Play();
		player.animation.Play("Jump");
		yield return new WaitForSeconds(0.1f);
		Transform playerObj = player.GetComponent<CharacterController>().transform;

		 // Sets localPosition from a world position, which matches only when the player has no
		 // parent offset.
		 playerObj.localPosition = new Vector3(player.position.x, player.position.y+1, player.position.z);

		yield return new WaitForSeconds(player.animation["Jump"].length);
		if(previous_State_ani!=null)
		{
			player.animation.Play(previous_State_ani);
		}
		else
		{
			// The fallback plays the last idle clip when no earlier state was recorded.
			player.animation.Play(AnimationClipsIdle[2]);
		}
		isJumping = false;

	}


	private string previous_State_ani;

	private bool isAttacking;
	private bool once_ani;
	
	public void isAttacking_call_anim()
	{
		once_ani = true;
		
	}
	
	IEnumerator call_attack_animation()
	{	
		// Releasing the joystick here stops movement input during the attack; input takes it again
		// on the next touch.
		isJoyStickTouched = false;
		isAttacking = true;
		GameObject.Find("Dog_woof").GetComponent<AudioSource>().Play();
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
		
		// Found again below; the second lookup gives the same component.
		controller = player.gameObject.GetComponent<CharacterController>();

		AnimationClipsIdle = new string[]{"idle","idle","idle"};
		AnimationClipsWalk = new string[]{"walk","run","walk"};
		
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();

		controller = player.GetComponent<CharacterController>();
	}
	
	void Update()
	{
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

		if(!StaticVariables.game_Pause)
		{
			// Only touches starting on the joystick texture take hold of it; the first hit wins.
			if(Input.touchCount > 0 && !isJoyStickTouched)		// check whether any touch has hit the joystick
			{
				for(int i=0; i< Input.touchCount; i++)
				{
					if(guiTexture != null)
					{				
						if(guiTexture.HitTest(Input.GetTouch(i).position))		// check whether the joystick is touched or not
						{
							isJoyStickTouched = true;
							StaticVariables.isTouchPressed = true;
							touchToWatch = i;
							fingerToWatch = Input.GetTouch(i).fingerId;
							break;
						}
					}
				}
			}
			else if(Input.touchCount == 0 && isJoyStickTouched)					// if joystick is not touched, put joystick to its origional pos
			{
				isJoyStickTouched = false;
				StaticVariables.isTouchPressed = false;
				joyTrans.position = joystickOrigionalpos;
				touchToWatch = -1;
				runIdleAnim();
				
			}
			
			if(isJoyStickTouched && Input.touchCount > 0)			// if joystick is touched, move the horse based on user input
			{
				touchToWatch = -1;
				for(int i=0; i< Input.touchCount; i++)
				{
					if(Input.GetTouch(i).fingerId == fingerToWatch)
						touchToWatch = i;
				}
				// The joystick's own finger is checked, so lifting it or moving it out of the left
				// quarter of the screen releases the joystick, and other fingers do not.
				if(touchToWatch >= 0 && Input.GetTouch(touchToWatch).position.x < Screen.width/4)
				{
					joyTrans.position = moveJoyStick();
					moveHorseWithRotation();
				}
				else
				{
					isJoyStickTouched = false;
					joyTrans.position = joystickOrigionalpos;
					runIdleAnim();
				}
				
			}
		}
	}

	private Vector3 moveJoyStick()
	{
		// Touch pixels are scaled to 0..1 viewport units to match the GUITexture position.
		float x = Input.GetTouch(touchToWatch).position.x/Screen.width;				// Get Touch Position
		float y = Input.GetTouch(touchToWatch).position.y/Screen.height;
		
		// The stick is clamped to maxJoyDelta around its rest point; with 0.05 a drag of (0.1, 0)
		// gives an offset of (0.05, 0).
		Vector3 ret = Vector3.ClampMagnitude(new Vector3(x - joystickOrigionalpos.x, y - joystickOrigionalpos.y, 0), maxJoyDelta) + joystickOrigionalpos;
		
		// Screen up/down goes to x and left/right to z for the movement and rotation math.
		joyDelta = new Vector3(-1*(ret.y - joystickOrigionalpos.y),0, ret.x - joystickOrigionalpos.x);				// get delta between touch pos & origional pos
		distanceSpeed = Vector3.Distance(ret,joystickOrigionalpos);				// get distance between touch pos & origional pos to calculate speed
		
		// Uses the joystick position from the previous frame, as it is moved only after this
		// returns.
		if(joyTrans.position.y < 0.11)					// 0.11 is the joystick pos - below this co-ordinate, player will move backwards
		{
			isMovingBackWard = true;					// set flag to true
		}
		else
		{
			isMovingBackWard = false;					// set flag to false
		}
		
		// Offset distance sets the speed band: under 0.04 or backward 1, 0.04 to 0.07 gives 2, and
		// above 0.07 gives 3.
		if(distanceSpeed < 0.04 || isMovingBackWard)	// if distance travelled from the joystick origional pos is less than 0.04 or player is moving backwards, speed will be slow
		{
			speed = 1.0f;
			runWalkAnim(2);
		}
		
		else if(distanceSpeed >= 0.04 && distanceSpeed <= 0.07)				// if distance travelled is between 0.04 & 0.07, speed will be medium
		{
			speed = 2.0f;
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
		// Stored before the guard so the jump or attack coroutine can return to it when it ends.
		previous_State_ani = AnimationClipsIdle[animIndex];
		if(!isJumping && !isAttacking)
		{
			player.animation.Play(AnimationClipsIdle[animIndex]);
			// The index cycles through 1 and 2 after the first call, so entry 0 is used only if
			// set elsewhere.
			animIndex++;
			if(animIndex > 2)
				animIndex = 1;
		}
		
	}
	
	public void runWalkAnim(int animIndexX)
	{
	  // This records an idle clip name, not a walk clip, as the state to return to.
	  previous_State_ani = AnimationClipsIdle[animIndex];
		
		if(!isJumping && !isAttacking)
			player.animation.Play(AnimationClipsWalk[animIndexX]);
		
	}
	
	public void moveHorseWithRotation()
	{
		player.Rotate(player.up * joyDelta.z * speed * 15.0f);				// rotate the horse based on the horizontal input speed & delta 
		// Vertical offset drives forward and back; with playerSpeed 0.5 and speed 3 the factor is
		// 15 times joyDelta per second.
		controller.Move((player.forward * joyDelta.x - player.right * joyDelta.z) * playerSpeed * Time.deltaTime * -1.0f * speed * 10.0f);				// move the horse based on vertical input delta & speed
	}
}
