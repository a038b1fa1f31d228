// Stand-in for NGUI's UIPlaySound: plays its clip when asked (Play). The clip is played as a one-shot
// on an AudioSource on this object (added if missing); audio is not heard here.
using UnityEngine;

public class UIPlaySound : MonoBehaviour
{
	public AudioClip audioClip;

	public float volume = 1f;

	public void Play()
	{
		if (audioClip == null)
		{
			return;
		}
		AudioSource source = GetComponent<AudioSource>();
		if (source == null)
		{
			source = gameObject.AddComponent<AudioSource>();
		}
		source.PlayOneShot(audioClip, volume);
	}
}
