using UnityEngine;

/// <summary>
/// Plays the loop sound on the camera's first audio source and one-off sounds on its second.
/// </summary>
public class SoundPlayer : MonoBehaviour {

static SoundPlayer Instance;
AudioSource[] sources;

	void Awake () {
		Instance = this;
		sources = new AudioSource[] { gameObject.AddComponent<AudioSource>(), gameObject.AddComponent<AudioSource>() };
	}
	
	public void PlayLoopSound(string name) {
		Play(sources[0], name, true);
	}
	
	public static void PlaySound(string name, bool loop) {
		Play(Instance.sources[1], name, loop);
	}
	
	static void Play(AudioSource source, string name, bool loop) {
		source.clip = Resources.Load<AudioClip>(name);
		source.loop = loop;
		source.Play();
	}
}
