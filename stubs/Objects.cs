// Stand-in for the Unity engine (UnityEngine): objects, components and assets the scripts call.
// Nothing is drawn: renderers, materials and cameras keep their state so the scripts run.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool(Object lObject)
		{
			return !ReferenceEquals(lObject, null);
		}

		/// <summary>
		/// Clones a game object into the current scene, with its own transform, renderer and
		/// animation.
		/// </summary>
		public static Object Instantiate(Object lOriginal, Vector3 lPosition, Quaternion lRotation)
		{
			GameObject lSource = (GameObject)lOriginal;
			GameObject lClone = new GameObject(lSource.name + "(Clone)");
			lClone.transform.position = lPosition;
			lClone.transform.rotation = lRotation;
			lClone.transform.localScale = lSource.transform.localScale;
			lClone.renderer.enabled = lSource.renderer.enabled;
			lClone.renderer.sharedMaterials = lSource.renderer.sharedMaterials;
			return lClone;
		}
	}

	/// <summary>
	/// Every object has a transform, a renderer with two materials and an animation that has every
	/// clip it is asked for, the blank placeholder a scene's named objects stand for.
	/// </summary>
	public class GameObject : Object
	{
		readonly List<Component> Components = new List<Component>();
		public Transform transform;
		public Renderer renderer;
		public Animation animation;

		public GameObject(string lName)
		{
			name = lName;
			transform = (Transform)AddComponent(typeof(Transform));
			renderer = (Renderer)AddComponent(typeof(Renderer));
			animation = (Animation)AddComponent(typeof(Animation));
			Host.Objects.Add(this);
		}

		public static GameObject Find(string lName)
		{
			return Host.Objects.Find(lObject => lObject.name == lName);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)Components.Find(lComponent => lComponent is T);
		}

		public List<T> GetComponents<T>() where T : Component
		{
			return Components.FindAll(lComponent => lComponent is T).ConvertAll(lComponent => (T)lComponent);
		}

		public Component AddComponent(Type lType)
		{
			Component lComponent = (Component)Activator.CreateInstance(lType);
			lComponent.gameObject = this;
			lComponent.name = name;
			Components.Add(lComponent);
			return lComponent;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Renderer renderer
		{
			get { return gameObject.renderer; }
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class ScriptableObject : Object
	{
	}

	public class GUISkin : ScriptableObject
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		/// <summary>
		/// Turns the forward axis (z) toward the point, with no roll.
		/// </summary>
		public void LookAt(Vector3 lTarget)
		{
			Vector3 lDir = lTarget - position;
			float lFlat = (float)Math.Sqrt(lDir.x * lDir.x + lDir.z * lDir.z);
			eulerAngles = new Vector3((float)(-Math.Atan2(lDir.y, lFlat) * 180 / Math.PI), (float)(Math.Atan2(lDir.x, lDir.z) * 180 / Math.PI), 0);
		}
	}

	/// <summary>
	/// As in the engine, reading material or materials gives this renderer its own copies of the
	/// shared materials (once), so a change to them leaves other renderers alone.
	/// </summary>
	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] Shared = { new Material(), new Material() };
		bool Instanced;

		public Material[] sharedMaterials
		{
			get { return (Material[])Shared.Clone(); }
			set
			{
				Shared = (Material[])value.Clone();
				Instanced = false;
			}
		}

		public Material[] materials
		{
			get
			{
				Instance();
				return (Material[])Shared.Clone();
			}
		}

		public Material material
		{
			get
			{
				Instance();
				return Shared[0];
			}
		}

		public Material sharedMaterial
		{
			get { return Shared[0]; }
			set { Shared[0] = value; }
		}

		void Instance()
		{
			if (!Instanced)
				Shared = Array.ConvertAll(Shared, lMaterial => lMaterial.Copy());
			Instanced = true;
		}
	}

	public class Material : Object
	{
		Dictionary<string, Texture> Textures = new Dictionary<string, Texture>();

		public Texture mainTexture
		{
			get { return Textures.GetValueOrDefault("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public void SetTexture(string lProperty, Texture lTexture)
		{
			Textures[lProperty] = lTexture;
		}

		public Material Copy()
		{
			return new Material { name = name, Textures = new Dictionary<string, Texture>(Textures) };
		}
	}

	public enum TextureFormat
	{
		RGB24,
		RGBA32
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		Color[] Pixels;

		public Texture2D(int lWidth, int lHeight, TextureFormat lFormat, bool lMipmap)
		{
			width = lWidth;
			height = lHeight;
			Pixels = new Color[lWidth * lHeight];
		}

		public Color[] GetPixels()
		{
			return (Color[])Pixels.Clone();
		}

		public void SetPixels(Color[] lColors)
		{
			Pixels = (Color[])lColors.Clone();
		}

		public void Apply()
		{
		}
	}

	public class RenderTexture : Texture
	{
		/// <summary>How many times a camera has rendered into it.</summary>
		public int renderedCount;

		public RenderTexture(int lWidth, int lHeight, int lDepth)
		{
			width = lWidth;
			height = lHeight;
			name = "RenderTexture";
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public RenderTexture targetTexture;

		public static Camera main
		{
			get
			{
				GameObject lObject = Host.Objects.Find(lFound => lFound.GetComponent<Camera>() != null);
				return lObject ? lObject.GetComponent<Camera>() : null;
			}
		}

		public static Camera mainCamera
		{
			get { return main; }
		}

		/// <summary>
		/// Draws nothing (no renderer is rebuilt); it only marks the target texture as rendered.
		/// </summary>
		public void Render()
		{
			if (targetTexture)
				targetTexture.renderedCount++;
		}
	}

	public enum WrapMode
	{
		Once,
		Loop
	}

	public class AnimationState
	{
		public float speed = 1;
		public WrapMode wrapMode;
	}

	/// <summary>
	/// Has every clip it is asked for and remembers which one plays.
	/// </summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> States = new Dictionary<string, AnimationState>();
		public string playing;

		public AnimationState this[string lClip]
		{
			get
			{
				if (!States.ContainsKey(lClip))
					States[lClip] = new AnimationState();
				return States[lClip];
			}
		}

		public bool Play(string lClip)
		{
			playing = lClip;
			return true;
		}

		public void CrossFade(string lClip, float lFadeLength)
		{
			playing = lClip;
		}

		public bool IsPlaying(string lClip)
		{
			return playing == lClip;
		}

		public void Stop()
		{
			playing = null;
		}

		public void SyncLayer(int lLayer)
		{
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	/// <summary>
	/// Plays nothing aloud: a clip counts as playing from Play until its length has passed, and
	/// every clip started is logged with the channel (its place among the object's sources).
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		float EndTime;

		public bool isPlaying
		{
			get { return Host.Time < EndTime; }
		}

		int Channel
		{
			get { return gameObject.GetComponents<AudioSource>().IndexOf(this); }
		}

		public void Play()
		{
			if (!clip)
				return;
			EndTime = Host.Time + clip.length;
			Host.Clips.Add(gameObject.name + "[" + Channel + "] " + clip.name);
		}

		public void PlayOneShot(AudioClip lClip, float lVolume)
		{
			Host.Clips.Add(gameObject.name + "[" + Channel + "] " + lClip.name + " (one shot)");
		}

		public void Stop()
		{
			EndTime = 0;
		}
	}
}
