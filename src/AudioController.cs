/*
 * Plays the game's audio through three AudioSources: background music, pet sounds and other named
 * clips. Awake keeps a single instance alive across scenes, and other code reaches it through the
 * static _init. Each source is fetched lazily by a getter that caches it in its field. The volume
 * setters write both to the source and to GameController's save data, and FixedUpdate restarts the
 * music every 240 seconds.
 */
using UnityEngine;

/// <summary>
/// Singleton that survives scene loads; only the first instance is stored in _init and kept by
/// DontDestroyOnLoad, a later one is destroyed.
/// </summary>
public class AudioController : MonoBehaviour {

	public static AudioController _init;

	public AudioSource _BGMAudioSource;
	public AudioSource _clipAudioSource;
	public AudioSource _OtherSource;

	float timer;
	private void Awake () {
		if (_init == null) {
			_init = this;
		} else {
			Destroy (gameObject);
			return;
		}
		DontDestroyOnLoad (this);
	}

	// Use this for initialization
	void Start () {
		timer = 0;
	}

	/// <summary>
	/// Inside FixedUpdate, Time.deltaTime reads as the fixed step, so timer counts game seconds. At
	/// 240 the music is played again from the start, which matters because a BGM source created
	/// here does not loop.
	/// </summary>
	void FixedUpdate () {
		timer += Time.deltaTime;
		if (timer >= 240) {
			ToPlayBGM ();
			timer = 0;
		}
	}

	AudioSource ToGetBGMAudioSouce () {
		if (_BGMAudioSource != null) {
			return _BGMAudioSource;
		}
		// When no child named BGM exists, Find returns null and GetComponent throws, so the catch
		// builds a child source instead.
		try {
			_BGMAudioSource = transform.Find ("BGM").GetComponent<AudioSource> ();
		} catch {
			_BGMAudioSource = new GameObject("BGM").AddComponent<AudioSource>();
			_BGMAudioSource.transform.SetParent (transform);
			_BGMAudioSource.loop = false;
			_BGMAudioSource.playOnAwake = true;
		}
		return _BGMAudioSource;
	}

	AudioSource ToGetClipAudioSouce () { 
		if (_clipAudioSource != null) {
			return _clipAudioSource;
		}
		try {
			_clipAudioSource = transform.Find ("SFX").GetComponent<AudioSource>();
		}catch {
			_clipAudioSource = new GameObject ("SFX").AddComponent<AudioSource>();
			_clipAudioSource.transform.SetParent (transform);
			_clipAudioSource.loop = false;
			_clipAudioSource.playOnAwake = false;
		}
		return _clipAudioSource;
	}

	AudioSource OtherAudioSouce () { 
		// This source is only looked up by name; no source is created here when the child is
		// missing.
		if (_OtherSource == null) {
			_OtherSource = transform.Find ("Other").GetComponent<AudioSource> ();
		}
		return _OtherSource;
	}

	public void ToPlayClip (AllEnum.EPet pet, int clipNameID = 0) {
		string str = null;
		if (pet == AllEnum.EPet.Cat ) {
			str = "cat_1";
		} else {
			str = "dog_1";
		}
		ToGetClipAudioSouce ().clip = Resources.Load<AudioClip >(AllStatic.audioClipPath + str);
		ToGetClipAudioSouce ().Play ();
	}

	public void ToPlayClip (string clipName) {
		OtherAudioSouce ().clip = Resources.Load<AudioClip >(AllStatic.otherClipPath + clipName);
		OtherAudioSouce ().Play ();
	}

	public void ToPlayBGM () {
		ToGetBGMAudioSouce ().Play ();
	}

	public void ToSetBGMVolume (float a) {
		ToGetBGMAudioSouce ().volume = a;
		GameController._init._save._bgmVolume = a;
	}

	public void ToSetClipVolume (float a) {
		ToGetClipAudioSouce ().volume = a;
		OtherAudioSouce ().volume = a;
		GameController._init._save._clipVolume = a;
	}

	public float ToGetBGMVolume () {
		return ToGetBGMAudioSouce ().volume;
	}

	public float ToGetClipVolume () {
		return ToGetClipAudioSouce ().volume;
	}
}
