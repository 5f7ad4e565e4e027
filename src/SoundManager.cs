using UnityEngine;

/// <summary>
/// Plays the game's sound effects, one clip for each enumSoundType, at the current sound volume.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager instance;
	/// <summary>
	/// Indexed by enumSoundType value; an empty slot plays nothing.
	/// </summary>
	public AudioClip[] SoundClip;
	public AudioSource m_SoundSource;
	float f_SoundVolume;

	void Awake()
	{
		instance = this;
		if (m_SoundSource == null) {
			m_SoundSource = GetComponent<AudioSource> ();
		}
	}

	void Start()
	{
		ChangeSoundVolume (GameParameter.instace.fSoundVolume);
	}

	public void PlaySfxSound(enumSoundType en_SoundType)
	{
		PlaySound (en_SoundType);
	}

	public void PlayEnemySound(enumSoundType en_SoundType)
	{
		PlaySound (en_SoundType);
	}

	public void PlayBonus(enumSoundType en_SoundType)
	{
		PlaySound (en_SoundType);
	}

	public void ChangeSoundVolume(float f_Volume)
	{
		f_SoundVolume = f_Volume;
		m_SoundSource.volume = f_SoundVolume;
	}

	void PlaySound(enumSoundType en_SoundType)
	{
		int i = (int)en_SoundType;
		if ((i < SoundClip.Length) && (SoundClip [i] != null)) {
			m_SoundSource.PlayOneShot (SoundClip [i], f_SoundVolume);
		}
	}
}
