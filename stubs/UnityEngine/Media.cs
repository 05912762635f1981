// Stand-in for the game engine (UnityEngine): sound, animation, rendering and the plain box
// physics that the game's scripts use. Nothing is drawn or heard: sounds are printed, clips
// only keep time.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Component
	{
		public bool mute;

		public void PlayOneShot(AudioClip clip)
		{
			if (!mute) Console.WriteLine("Sound " + clip.name);
		}
	}

	public class Texture : Object
	{
		public Texture(string name)
		{
			this.name = name;
		}
	}

	public class Material
	{
		public Texture mainTexture;

		public void SetTexture(string propertyName, Texture texture)
		{
			mainTexture = texture;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		internal bool inView;
		private Material materialInstance;

		public Material material {
			get {
				if (materialInstance == null) materialInstance = new Material();
				return materialInstance;
			}
		}
	}

	public enum WrapMode
	{
		Default,
		Once,
		Loop,
		ClampForever
	}

	public enum PlayMode
	{
		StopSameLayer,
		StopAll
	}

	public class AnimationClip : Object
	{
		public float length;

		public AnimationClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public float speed = 1f;
		public WrapMode wrapMode = WrapMode.Default;
	}

	/// <summary>
	/// Named clips on scaled time. A clip plays for length/speed seconds; Loop and ClampForever
	/// keep playing. Its first clip plays when its object becomes active.
	/// </summary>
	public class Animation : Component
	{
		internal bool wasActive;
		private List<AnimationState> states = new List<AnimationState>();
		private AnimationState current;
		private double startTime;

		public void AddClip(AnimationClip clip)
		{
			AnimationState state = new AnimationState();
			state.clip = clip;
			states.Add(state);
		}

		public AnimationState this[string name] {
			get { return states.Find(delegate(AnimationState s) { return s.clip.name == name; }); }
		}

		public bool isPlaying {
			get {
				if (current == null) return false;
				if (current.wrapMode == WrapMode.Loop || current.wrapMode == WrapMode.ClampForever) return true;
				return Host.time - startTime < current.clip.length / current.speed;
			}
		}

		/// <summary>
		/// The name of the clip now playing, or null.
		/// </summary>
		public string playingClip {
			get { return isPlaying ? current.clip.name : null; }
		}

		public bool IsPlaying(string name)
		{
			return isPlaying && current.clip.name == name;
		}

		public bool Play()
		{
			return states.Count > 0 && Play(states[0].clip.name);
		}

		/// <summary>
		/// Starts the clip from its beginning unless it is already playing.
		/// </summary>
		public bool Play(string name)
		{
			AnimationState state = this[name];
			if (state == null) return false;
			if (!IsPlaying(name)) {
				current = state;
				startTime = Host.time;
			}
			return true;
		}

		public bool Play(string name, PlayMode mode)
		{
			return Play(name);
		}

		public void CrossFade(string name)
		{
			Play(name);
		}
	}

	/// <summary>
	/// A box of size at its transform's position, moved by center.
	/// </summary>
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = new Vector3(1f, 1f, 1f);
		public Vector3 center;

		internal bool Touches(Collider other)
		{
			Vector3 d = (transform.position + center) - (other.transform.position + other.center);
			return Math.Abs(d.x) <= (size.x + other.size.x) / 2 &&
				Math.Abs(d.y) <= (size.y + other.size.y) / 2 &&
				Math.Abs(d.z) <= (size.z + other.size.z) / 2;
		}
	}

	public class ControllerColliderHit
	{
		public Collider collider;
	}

	public class CharacterController : Collider
	{
		public bool isGrounded;
		private List<Collider> inside = new List<Collider>();

		/// <summary>
		/// Moves the transform, never below y = 0 (grounded there), then checks every other active
		/// collider: a solid one sends OnControllerColliderHit, a trigger sends OnTriggerEnter to
		/// both objects once as they meet.
		/// </summary>
		public void Move(Vector3 motion)
		{
			Vector3 position = transform.position + motion;
			isGrounded = position.y <= 0f;
			if (isGrounded) position.y = 0f;
			transform.position = position;
			List<Collider> touching = new List<Collider>();
			foreach (GameObject go in Host.objects.ToArray()) {
				if (go == gameObject) continue;
				foreach (Component component in go.components.ToArray()) {
					Collider other = component as Collider;
					if (other == null || !go.activeInHierarchy || !Touches(other)) continue;
					if (!other.isTrigger) {
						ControllerColliderHit hit = new ControllerColliderHit();
						hit.collider = other;
						Host.Send(gameObject, "OnControllerColliderHit", hit);
					} else {
						touching.Add(other);
						if (!inside.Contains(other)) {
							Host.Send(gameObject, "OnTriggerEnter", other);
							Host.Send(go, "OnTriggerEnter", this);
						}
					}
				}
			}
			inside = touching;
		}
	}
}
