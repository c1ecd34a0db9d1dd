// Stand-in for Unity's engine: components and assets that keep what they are told (nothing is
// drawn or heard here): Camera, Animator, AudioSource, BoxCollider, AudioClip, Material, Texture2D, Font.
using System.Collections.Generic;

namespace UnityEngine {

	public class Camera : Behaviour {

		public float fieldOfView = 60;
		public float nearClipPlane = 0.3f;
	}

	public class Animator : Behaviour {

		public string playing;
		public Dictionary<string, float> floats = new Dictionary<string, float> ();

		public void Play (string stateName) {
			playing = stateName;
		}

		public void SetFloat (string name, float value) {
			floats = new Dictionary<string, float> (floats) { [name] = value };
		}
	}

	public class AudioSource : Behaviour {

		public bool isPlaying;
		public AudioClip lastOneShot;

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip) {
			lastOneShot = clip;
		}
	}

	public class BoxCollider : Behaviour {
	}

	public class AudioClip : Object {
	}

	public class Texture2D : Object {
	}

	public class Material : Object {

		public Texture2D mainTexture;
	}

	public class Font : Object {
	}
}
