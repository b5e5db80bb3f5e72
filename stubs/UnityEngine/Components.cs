// Stand-in for the Unity engine's built-in components and assets: Animator, Animation, AudioSource, AudioClip,
// Sprite, SpriteRenderer, the 2D colliders, Collision2D, and the UI's Image and Text. Nothing is drawn or played.

namespace UnityEngine {
	public struct AnimatorStateInfo { }

	public class Animator : Behaviour {
		public void SetInteger(string name, int value) { }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
	}

	// The host says whether the animation still plays.
	public class Animation : Behaviour {
		public bool isPlaying;
	}

	// The host says when the clip has stopped.
	public class AudioSource : Behaviour {
		public bool isPlaying;
		public AudioClip clip;
		public void Play() { isPlaying = true; }
	}

	public class AudioClip : Object { }
	public class Sprite : Object { }

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class Collider2D : Behaviour { }
	public class BoxCollider2D : Collider2D { }
	public class CircleCollider2D : Collider2D { }

	// A contact, as the host delivers it.
	public class Collision2D {
		public GameObject gameObject;
	}
}

namespace UnityEngine.UI {
	public class Image : MonoBehaviour {
		public Color color;
		public Sprite sprite;
		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public class Text : MonoBehaviour {
		public string text;
	}
}
