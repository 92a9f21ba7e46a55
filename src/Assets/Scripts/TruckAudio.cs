using UnityEngine;

// The car's engine sound, on the car's AudioSource.
public class TruckAudio : MonoBehaviour
{
	private AudioSource engineAudio;

	private void Awake()
	{
		engineAudio = GetComponent<AudioSource>();
	}

	private void Start()
	{
		StartAudio();
	}

	public void StartAudio()
	{
		engineAudio.Play();
	}

	public void StopAudio()
	{
		engineAudio.Stop();
	}
}
