// Stand-in for the Unity engine (UnityEngine): the components that the scripts read and set.
// Nothing is drawn or heard: texts and colours are kept, sounds and particles record whether they play.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material[] materials = { new Material() };
	}

	public class SpriteRenderer : Renderer
	{
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Camera : Behaviour
	{
		public static Camera main = new Camera();

		// the host lays the scenes out in screen units
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
	}

	public struct AnimatorStateInfo
	{
		readonly string state;
		public AnimatorStateInfo(string state) { this.state = state; }
		public bool IsName(string name) { return state == name; }
	}

	// Keeps its parameters and a current state. The transitions and clip events that Unity keeps in the
	// controller and animation assets are attached by the host: a clip event calls the method by name on
	// the object's scripts when its state has played for the given time.
	public class Animator : Behaviour
	{
		public readonly SortedDictionary<string, object> parameters = new SortedDictionary<string, object>();
		public string state = "";
		readonly List<string[]> transitions = new List<string[]>();
		readonly List<Tuple<string, float, string>> clipEvents = new List<Tuple<string, float, string>>();

		// condition: a trigger or bool parameter set true, or "!name" for a bool set false; from: null for any state
		public void AddTransition(string condition, string to, string from = null) { transitions.Add(new[] { condition, to, from }); }

		public void AddEvent(string state, float time, string methodName)
		{
			clipEvents.Add(Tuple.Create(state, time, methodName));
		}

		public void Play(string stateName)
		{
			state = stateName;
			foreach (Tuple<string, float, string> e in clipEvents)
			{
				if (e.Item1 != stateName) continue;
				Engine.Post(e.Item2, () => { if (!gameObject.destroyed && state == stateName) gameObject.SendMessage(e.Item3); });
			}
		}

		bool Follow(string condition)
		{
			foreach (string[] t in transitions)
			{
				if (t[0] == condition && (t[2] == null || t[2] == state) && t[1] != state)
				{
					Play(t[1]);
					return true;
				}
			}
			return false;
		}

		public void SetBool(string name, bool value)
		{
			parameters[name] = value;
			Follow(value ? name : "!" + name);
		}

		public bool GetBool(string name)
		{
			object value;
			return parameters.TryGetValue(name, out value) && value is bool && (bool)value;
		}

		public void SetInteger(string name, int value) { parameters[name] = value; }

		public void SetTrigger(string name)
		{
			// a trigger stays set until a transition takes it
			parameters[name] = "trigger";
			if (Follow(name)) parameters.Remove(name);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }
	}
}
