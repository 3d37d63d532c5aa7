/*
 * Plays one-shot sound effects through the AudioSource on this object. Each private method plays
 * one clip at a fixed volume. Other scripts reach these methods by SendMessage using the method
 * name, as the block scripts do with CrashSFX, BoostSFX and GoalSFX.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {

	public AudioClip fallSFX;
	public AudioClip cdSFX;
	public AudioClip rdySFX;
	public AudioClip goSFX;

	public AudioClip turnLeftSFX;
	public AudioClip turnRightSFX;
	public AudioClip jumpSFX;
	public AudioClip crashSFX;
	
	public AudioClip boostSFX;
	public AudioClip bumpSFX;
	
	public AudioClip goalSFX;

	/// <summary>
	/// SendMessage finds methods by name whatever their access, so renaming one breaks its string
	/// callers without a compile error.
	/// </summary>
	private void FallSFX()
	{
		GetComponent<AudioSource>().PlayOneShot(fallSFX, 0.7f);
	}

	private void CDSFX()
	{
		GetComponent<AudioSource>().PlayOneShot(cdSFX, 1f);
	}
	
	private void RdySFX()
	{
		GetComponent<AudioSource>().PlayOneShot(rdySFX, 1f);
	}
	
	private void GoSFX()
	{
		GetComponent<AudioSource>().PlayOneShot(goSFX, 1f);
	}
	
	private void TurnLeftSFX()
	{
		GetComponent<AudioSource>().PlayOneShot(turnLeftSFX, 1f);
	}
	
	private void TurnRightSFX()
	{
		GetComponent<AudioSource>().PlayOneShot(turnRightSFX, 1f);
	}
	
	private void JumpSFX()
	{
		// Jump, boost and bump play at half volume, fall and goal at 0.7, and the rest at full
		// volume.
		GetComponent<AudioSource>().PlayOneShot(jumpSFX, 0.5f);
	}
	
	private void CrashSFX()
	{
		GetComponent<AudioSource>().PlayOneShot(crashSFX, 1f);
	}
	
	private void BoostSFX()
	{
		GetComponent<AudioSource>().PlayOneShot(boostSFX, 0.5f);
	}
	
	private void BumpSFX()
	{
		GetComponent<AudioSource>().PlayOneShot(bumpSFX, 0.5f);
	}
	
	private void GoalSFX()
	{
		GetComponent<AudioSource>().PlayOneShot(goalSFX, 0.7f);
	}

}
