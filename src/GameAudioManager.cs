/*
 * Plays every sound through a single AudioSource added in Awake, so starting any sound replaces
 * the clip and pitch of whatever was playing.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the game's sounds through one AudioSource on its object.
/// </summary>
public class GameAudioManager : MonoBehaviour
{
	public AudioClip MonsterClip;
	public AudioClip JumpClip;
	public AudioClip JumpToGroundClip;
	public AudioClip GlideClip;
	public AudioClip SplatClip;
	public AudioClip HitPropClip;
	public AudioClip EatCoinClip;
	//以DeadType为下标的死亡音效
	public AudioClip[] DeathClips;

	private AudioSource m_AudioSource;

	void Awake()
	{
		// Created only here, so a Play method called before Awake finds no source.
		m_AudioSource = gameObject.AddComponent<AudioSource>();
	}

	void PlayClip(AudioClip clip, float pitch)
	{
		m_AudioSource.clip = clip;
		m_AudioSource.pitch = pitch;
		m_AudioSource.Play();
	}

	public void PlayMonsterSound()
	{
		PlayClip(MonsterClip, 1f);
	}

	public void PlayJumpSound()
	{
		PlayClip(JumpClip, 1f);
	}

	public void PlayJumpToGroundSound()
	{
		PlayClip(JumpToGroundClip, 1f);
	}

	/// <summary>
	/// The glide sound lasts as long as the slide.
	/// </summary>
	public void PlayGlideSound(float time)
	{
		PlayClip(GlideClip, 1f);
		StartCoroutine(StopGlideSound(time));
	}

	IEnumerator StopGlideSound(float time)
	{
		yield return new WaitForSeconds(time);
		// The stop applies only while the glide clip is still the one set, so a sound that
		// replaced the glide during the wait keeps playing.
		if(m_AudioSource.clip == GlideClip)
		{
			m_AudioSource.Stop();
		}
	}

	public void PlaySplatSound()
	{
		PlayClip(SplatClip, 1f);
	}

	public void PlayHitPropSound()
	{
		PlayClip(HitPropClip, 1f);
	}

	public void PlayEatCoinSound(float pitch)
	{
		PlayClip(EatCoinClip, pitch);
	}

	public void PlayDeathSound(DeadType type)
	{
		// The DeadType value is used as the index, so a value past the array's end throws
		// IndexOutOfRangeException.
		PlayClip(DeathClips[(int)type], 1f);
	}
}
