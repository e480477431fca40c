/*
 * Holds six audio sources assigned in the inspector and wraps single play or stop calls on them
 * for gameplay sounds, background music and event effects.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public AudioSource policeSiren;
	public AudioSource policeRadio;
	public AudioSource bgMusic;
	public AudioSource HumanHitAudio;
	public AudioSource BombBlastAudio;
	public AudioSource WinningAudio;

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Starting gameplay audio also stops the background music so the two do not overlap.
	/// </summary>
	private void PlayGamePlaySounds()
	{
		policeSiren.Play ();
		policeRadio.Play ();
		bgMusic.Stop ();
	}

	private void PlaycharacterBGSound()
	{
		bgMusic.Play ();

	}

	private void StopSirenSound()
	{
		policeSiren.Stop ();
	}

	private void PlaySirenSound()
	{
		policeSiren.Play ();
	}

	private void PlayWinningAudio()
	{
		WinningAudio.Play ();
	}

	private void PlayHumanHitAudio()
	{
		HumanHitAudio.Play ();
	}

	private void PlayBombBlastAudio()
	{
		BombBlastAudio.Play ();
	}

}
