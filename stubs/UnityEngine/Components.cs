// Stand-in for the game engine (UnityEngine): the built-in components that the scripts use.
// Nothing is drawn or heard; each component keeps the state that it is given.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material
	{
		public Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void SetColor(string propertyName, Color color)
		{
			colors[propertyName] = color;
		}
	}

	/// <summary>
	/// Bounds here are a box the size of localScale centred on the position, unlike Unity, whose
	/// renderer bounds come from the rendered mesh in world space.
	/// </summary>
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		// a box of the object's scale around its position
		public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
	}

	public class MeshRenderer : Renderer
	{
	}

	// moved by the host's physics step
	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public Vector3 velocity;
		public float mass = 1;
		internal Vector3 force;

		public void AddForce(float x, float y, float z)
		{
			force += new Vector3(x, y, z);
		}

		public void Sleep()
		{
			velocity = Vector3.zero;
		}
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;

		public Collision(GameObject other)
		{
			gameObject = other;
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 1;

		public float aspect { get { return (float)Screen.width / Screen.height; } }
	}

	public enum WrapMode { Default, Once, Loop }

	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		public float length;
		public float frameRate = 60;
		public List<AnimationEvent> events = new List<AnimationEvent>();

		public AnimationClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}

		public void AddEvent(AnimationEvent evt)
		{
			events.Add(evt);
		}
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public float time;
		public float speed = 1;
		public bool enabled;

		public float length { get { return clip.length; } }
	}

	// Clips only keep their time; a clip's events call their function on the Animation's object
	// when the playing clip passes the event's time.
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public WrapMode wrapMode;
		public string lastPlayed;
		private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] { get { return states[name]; } }

		public void AddClip(AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState { clip = clip };
		}

		public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame, bool addLoopFrame)
		{
			AddClip(new AnimationClip(newName, (lastFrame - firstFrame) / clip.frameRate), newName);
		}

		public void Play()
		{
			Play(clip.name);
		}

		public void Play(string animation)
		{
			foreach (AnimationState state in states.Values)
				state.enabled = false;
			states[animation].enabled = true;
			lastPlayed = animation;
		}

		internal void Advance(float deltaTime)
		{
			foreach (AnimationState state in new List<AnimationState>(states.Values))
			{
				if (!state.enabled)
					continue;
				float from = state.time;
				state.time += deltaTime * state.speed;
				foreach (AnimationEvent evt in state.clip.events)
				{
					if (System.Math.Min(from, state.time) < evt.time && evt.time <= System.Math.Max(from, state.time))
						SendMessage(evt.functionName);
				}
				if (state.time > state.length || state.time < 0)
				{
					if (wrapMode == WrapMode.Loop)
					{
						state.time -= state.length * (float)System.Math.Floor(state.time / state.length);
					}
					else
					{
						state.enabled = false;
						state.time = 0;
					}
				}
			}
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		public AudioClip lastPlayed;

		public void Play()
		{
			isPlaying = true;
			lastPlayed = clip;
		}

		public void Pause()
		{
			isPlaying = false;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			lastPlayed = oneShot;
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition)
		{
			// Only pixelInset is tested here, unlike Unity, where a GUITexture's screen rectangle
			// also depends on its transform's position and scale.
			return pixelInset.Contains(screenPosition);
		}
	}

	public class GUIText : Behaviour
	{
		public Vector2 pixelOffset;
	}

	public class ParticleEmitter : Behaviour
	{
		public bool emit;
	}
}
