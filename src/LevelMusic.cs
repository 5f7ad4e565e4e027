using UnityEngine;

/// <summary>
/// Plays the level's two looped tracks, one clip for each enumLevelMusikType, at the music volume.
/// LEVEL_MUSIK_NULL stops a track.
/// </summary>
public class LevelMusic : MonoBehaviour
{
	public static LevelMusic instance;
	/// <summary>
	/// Indexed by enumLevelMusikType value.
	/// </summary>
	public AudioClip[] MusicClip;
	public AudioSource m_MusicSource_01;
	public AudioSource m_MusicSource_02;

	void Awake()
	{
		instance = this;
	}

	public void PlayMusic(enumLevelMusikType en_Music_01, enumLevelMusikType en_Music_02)
	{
		PlayTrack (m_MusicSource_01, en_Music_01);
		PlayTrack (m_MusicSource_02, en_Music_02);
	}

	void PlayTrack(AudioSource m_Source, enumLevelMusikType en_Music)
	{
		m_Source.Stop ();
		if (en_Music == enumLevelMusikType.LEVEL_MUSIK_NULL) {
			return;
		}
		m_Source.clip = MusicClip [(int)en_Music];
		m_Source.loop = true;
		m_Source.volume = GameParameter.instace.fMusicVolume;
		m_Source.Play ();
	}
}
