// Stand-in for the Unity engine: the components the scripts use. Sound, physics and animation
// are not simulated: each keeps the state the scripts set and read, and a sound prints a line.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Holds the state that scripts set on sounds, bodies, animations and textures. Time, forces
	/// and hit tests are computed only as simply as the code shows.
	/// </summary>
	public sealed class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name, length = (float)lengthSamples / frequency };
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		public float volume = 1f;
		internal bool awoken;
		bool playing;
		double since;

		/// <summary>True from Play until Stop, or until the clip's length has passed unless it loops.</summary>
		public bool isPlaying => playing && clip != null && (loop || Player.realtime - since < clip.length);

		public void Play()
		{
			playing = true;
			since = Player.realtime;
			Console.WriteLine("[sound] " + name + (clip != null && clip.name != name ? " " + clip.name : ""));
		}

		public void Stop() => playing = false;
	}

	public sealed class AudioListener : Behaviour
	{
	}

	public enum ForceMode
	{
		Force,
		Impulse
	}

	public sealed class Rigidbody : Component
	{
		public bool isKinematic;
		public float mass = 1f;
		public Vector3 velocity;

		/// <summary>
		/// This stub changes velocity even when isKinematic is set, unlike Unity, where forces do
		/// not move a kinematic body.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode) => velocity += force / mass * (mode == ForceMode.Impulse ? 1f : Time.fixedDeltaTime);
	}

	public class Collider : Component
	{
	}

	public sealed class CharacterController : Collider
	{
		public void Move(Vector3 motion) => transform.position += motion;
	}

	public sealed class WheelCollider : Collider
	{
		public float rpm;
	}

	public sealed class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
	}

	public sealed class AnimationClip : Object
	{
		public float length;
	}

	public sealed class AnimationState
	{
		public float length;
	}

	public sealed class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : null;
		public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { length = clip.length };
		public bool IsPlaying(string name) => playing == name;

		public bool Play(string animation)
		{
			playing = animation;
			return states.ContainsKey(animation);
		}
	}

	public sealed class Material
	{
		public Color color = Color.white;
	}

	public sealed class Renderer : Component
	{
		public Material material = new Material();
	}

	public sealed class Sprite : Object
	{
	}

	public sealed class GUITexture : Behaviour
	{
		public Rect pixelInset;

		/// <summary>True inside the screen rectangle: the position in viewport units plus the pixel inset.</summary>
		public bool HitTest(Vector3 screenPosition)
		{
			float x = transform.position.x * Screen.width + pixelInset.x, y = transform.position.y * Screen.height + pixelInset.y;
			return screenPosition.x >= x && screenPosition.x <= x + pixelInset.width && screenPosition.y >= y && screenPosition.y <= y + pixelInset.height;
		}
	}
}
