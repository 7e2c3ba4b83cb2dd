// Stand-in for the Unity engine's UI (UnityEngine.UI): the values the scripts set; nothing is drawn.
namespace UnityEngine.UI
{
	public sealed class Image : Behaviour
	{
		float fill = 1f;
		public Sprite sprite;
		public Color color = Color.white;

		/// <summary>Clamped to 0..1, as Unity does.</summary>
		public float fillAmount
		{
			get => fill;
			set => fill = value < 0 ? 0 : value > 1 ? 1 : value;
		}
	}

	public sealed class Button : Behaviour
	{
		public bool interactable = true;
	}

	public sealed class Text : Behaviour
	{
		public string text;
	}
}
