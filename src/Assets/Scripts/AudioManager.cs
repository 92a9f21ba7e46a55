using UnityEngine;

public class AudioManager : MonoBehaviour
{
	private static AudioSource coinGUIAudio;

	private static AudioSource coinAudio;

	private static AudioSource musicAudio;

	private static AudioManager instance;

	public AudioClip menuMusic;

	public AudioClip coinCollectClip;

	public AudioClip fuelCollectClip;

	public AudioClip clockTickClip;

	public AudioClip coinCounterClip;

	public bool isMuted;

	public float SfxVolume = 1f;

	public static AudioManager Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject audioObject = new GameObject("AudioManager");
				DontDestroyOnLoad(audioObject);
				instance = audioObject.AddComponent<AudioManager>();
			}
			return instance;
		}
	}

	private void Awake()
	{
		musicAudio = gameObject.AddComponent<AudioSource>();
		musicAudio.loop = true;
		coinAudio = gameObject.AddComponent<AudioSource>();
		coinGUIAudio = gameObject.AddComponent<AudioSource>();
	}

	private void Start()
	{
		musicAudio.clip = menuMusic;
		musicAudio.Play();
	}

	public void MuteMenuMusic(bool mute)
	{
		isMuted = mute;
		musicAudio.mute = mute;
	}

	public void LowerMenuMusic()
	{
		musicAudio.volume = 0.3f;
	}

	public void PlayCoinCollect()
	{
		PlaySFX(coinAudio, coinCollectClip, false);
	}

	public void PlayFuelCollect()
	{
		PlaySFX(coinAudio, fuelCollectClip, false);
	}

	public void PlayClockTick()
	{
		PlaySFX(coinGUIAudio, clockTickClip, true);
	}

	public void StopClockTick()
	{
		coinGUIAudio.Stop();
	}

	public void PlayCoinCounter()
	{
		PlaySFX(coinGUIAudio, coinCounterClip, true);
	}

	public void StopCoinCounter()
	{
		coinGUIAudio.Stop();
	}

	public void StopAllSFX()
	{
		coinAudio.Stop();
		coinGUIAudio.Stop();
	}

	private void PlaySFX(AudioSource source, AudioClip clip, bool loop)
	{
		source.clip = clip;
		source.loop = loop;
		source.volume = SfxVolume;
		source.Play();
	}
}
