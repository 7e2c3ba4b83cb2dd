/*
 * Gives each assigned clip its own AudioSource on this GameObject and plays them by integer code
 * through playMusic. All playback through playMusic and playButtonClickSound checks the static
 * soundsEnabled flag first. Most codes skip a sound that is still playing rather than restart it.
 * The background music is stopped by code -2, and stopWalkingSound stops the attack and run
 * sounds.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour {

	public AudioClip HowlingClip;
	public AudioClip DeerDeathClip;
	public AudioClip bgMusic;
	public AudioClip tigerAttackClip;
	public AudioClip CrocodileAttackClip;
	public AudioClip LevelCompleteClip;
	public AudioClip LevelFailClip;
	public AudioClip eatingClip;
	public AudioClip buttonClick;
	public AudioClip tigerDeathClip;
	public AudioClip smallAttackClip;
	public AudioClip runClip;
	public AudioClip waterSplashClip;
	public AudioClip HorseDeathClip;
	public AudioClip ZebraDeathClip;
	public AudioClip ElephantClip;
	public AudioClip crashClip;

	AudioSource HowlingSource;
	AudioSource DeerDeathSource;
	AudioSource HorseDeathSource;
	AudioSource ZebraDeathSource;
	AudioSource bgMusicAudioSource;
	AudioSource tigerAttackSource;
	AudioSource CrocodileAttackSource;
	AudioSource LevelCompleteSource;
	AudioSource LevelFailSource;
	AudioSource eatingSource;
	AudioSource buttonClickSource;
	AudioSource tigerDeathSource;
	AudioSource smallAttackSource;
	AudioSource runSource;
	AudioSource crashSource;
	AudioSource waterSplashSource;
	AudioSource ElephantSource;



	// Use this for initialization
	void Start () {
		// Time.timeScale is global and keeps its value across scene loads, so this puts the game
		// back to normal speed if it was left slowed, for example at 0.5 by CollisionScript.
		Time.timeScale = 1;
	}

	/// <summary>
	/// Every call adds one more AudioSource component to this same GameObject, so Awake leaves it
	/// with seventeen sources, one per clip field.
	/// </summary>
	AudioSource getAudioSource(AudioClip clip,bool loop,bool playAwake,float vol){
		AudioSource newAudio = (AudioSource)this.gameObject.AddComponent ("AudioSource");
		newAudio.clip=clip;
		newAudio.loop = loop;
		newAudio.playOnAwake = playAwake;
		newAudio.volume = vol;
		return newAudio;
	}

	/// <summary>
	/// Sources are built in Awake rather than Start so they exist before this component's Start
	/// runs and before playMusic can be called.
	/// </summary>
	void Awake(){
		// Only the background music loops, and it plays at half volume.
		bgMusicAudioSource = getAudioSource (bgMusic, true, true, 0.5f);
		tigerAttackSource = getAudioSource (tigerAttackClip, false, false, 1f);
		CrocodileAttackSource = getAudioSource (CrocodileAttackClip, false, false, 3f);
		LevelCompleteSource = getAudioSource (LevelCompleteClip, false, false, 1f);
		LevelFailSource = getAudioSource (LevelFailClip, false, false, 1f);
		eatingSource = getAudioSource (eatingClip, false, false, 0.5f);
		tigerDeathSource = getAudioSource (tigerDeathClip, false, false, 1f);
		smallAttackSource = getAudioSource (smallAttackClip, false, false, 1f);
		runSource = getAudioSource (runClip, false, false, 0.1f);
		waterSplashSource = getAudioSource (waterSplashClip, false, false, 1f);
		HowlingSource = getAudioSource (HowlingClip, false, false, 1f);
		ElephantSource = getAudioSource (ElephantClip, false, false, 1f);
		DeerDeathSource = getAudioSource (DeerDeathClip, false, false, 1f);
		HorseDeathSource = getAudioSource (HorseDeathClip, false, false, 1f);
		ZebraDeathSource = getAudioSource (ZebraDeathClip, false, false, 1f);
		buttonClickSource = getAudioSource (buttonClick, false, false, 1f);
		crashSource = getAudioSource (crashClip, false, false, 1f);
	}

	/// <summary>
	/// Codes 0 to 9 and 11 to 15 each select one source. Unknown codes, including 10, do nothing.
	/// Codes 2 (eating) and -1 (music) have no isPlaying check, so calling them again restarts the
	/// sound from the beginning.
	/// </summary>
	public void playMusic(int animation){

		if (StaticVariables.soundsEnabled) {
			if (animation == 0 && !tigerAttackSource.isPlaying) {
				tigerAttackSource.Play();
					} else if (animation == 1 && !CrocodileAttackSource.isPlaying) {
						CrocodileAttackSource.Play ();
					} else if (animation == 3 && !LevelCompleteSource.isPlaying) {
						LevelCompleteSource.Play ();
					} else if (animation == 4 && !LevelFailSource.isPlaying) {
						LevelFailSource.Play ();
					} else if (animation == 2) {
						eatingSource.Play ();
					} else if (animation == -1) {
						bgMusicAudioSource.Play ();
					} else if (animation == 5) {
						if(!tigerDeathSource.isPlaying){
							tigerDeathSource.Play ();
						}
					} else if(animation==6) {
						if(!smallAttackSource.isPlaying){
							smallAttackSource.Play();
						}
					} else if(animation==7){
						if(!runSource.isPlaying){
							runSource.Play ();
						}
					} else if (animation == 8 && !waterSplashSource.isPlaying) {
						waterSplashSource.Play ();
					} else if (animation == 9 && !crashSource.isPlaying) {
						crashSource.Play ();
					}else if (animation == 11 && !HowlingSource.isPlaying) {
						HowlingSource.Play ();
					}else if (animation == 12 && !DeerDeathSource.isPlaying ) {
						DeerDeathSource.Play();
					}else if (animation == 14 && !HorseDeathSource.isPlaying ) {
						HorseDeathSource.Play();
					}else if (animation == 15 && !ZebraDeathSource.isPlaying ) {
						ZebraDeathSource.Play();
					}else if (animation == 13 && !ElephantSource.isPlaying ) {
						ElephantSource.Play();
					}

				}else if(animation==-2){
				// This branch belongs to the soundsEnabled check, so code -2 stops the music only
				// while sounds are disabled. With sounds on, -2 matches no case and does nothing.
				bgMusicAudioSource.Stop();
			}



	}

	public void playButtonClickSound(){
		if (StaticVariables.soundsEnabled) {
						buttonClickSource.Play ();
				}
	}

	/// <summary>
	/// Runs regardless of soundsEnabled, since stopping a silent source has no effect.
	/// </summary>
	public void stopWalkingSound()
	{
		tigerAttackSource.Stop();
		runSource.Stop();
	}

}
