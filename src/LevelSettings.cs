/*
 * Sets up each level scene: it starts the level's looping music and ambient tracks at the volumes
 * held in GameParameter, then has the persistent GameBarManager show the main menu, so that
 * manager must already exist. Each frame it follows volume changes, loads the current level's
 * scene while in replay state, and plays a random sound clip every few seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement; 

public class LevelSettings : MonoBehaviour {
  public enumMainMenuState en_MainMenuState = enumMainMenuState.GAME_START_MENU;
  public static LevelSettings instance;
  public AudioClip a_LevelMusic;
  public AudioClip a_LevelAmbient;
  public AudioSource m_LevelMusicSource;
  public AudioSource m_LevelAmbientSource;
  public AudioSource m_LevelSoundFxSource;
  public AudioClip[] SoundClip;
  public bool b_UseLevelSoundSfx;
  int i_Leinght;
  /// <summary>
  /// Seconds until the next random sound clip, counted down in Update.
  /// </summary>
  float f_NextSoundSfxTime;
  float f_MusicVolume;
  float f_SoundVolume;
  bool b_UseStartDelay;
  /// <summary>
  /// Seconds waited, once b_UseStartDelay is on, before the game is unpaused and marked as playing.
  /// </summary>
  float f_StartDelay = 0.5f;
	// Use this for initialization
	void Start () {
    f_MusicVolume = GameParameter.instace.fMusicVolume;
    f_SoundVolume = GameParameter.instace.fSoundVolume;
    if (m_LevelMusicSource != null)
    {
      m_LevelMusicSource.volume = f_MusicVolume;
      if (a_LevelMusic != null)
      {
        m_LevelMusicSource.clip = a_LevelMusic;
        m_LevelMusicSource.Play();
        m_LevelMusicSource.loop = true;
      }
    }
    if (m_LevelAmbientSource != null)
    {
      m_LevelAmbientSource.volume = f_SoundVolume;
      if (a_LevelAmbient != null)
      {
        m_LevelAmbientSource.clip = a_LevelAmbient;
        m_LevelAmbientSource.Play();
        m_LevelAmbientSource.loop = true;
      }
    }
    if (m_LevelSoundFxSource != null)
    {
      m_LevelSoundFxSource.volume = f_SoundVolume;
    }
    i_Leinght = SoundClip.Length;
    // Random clips play only when at least one is assigned; an empty array leaves them off.
    if (i_Leinght > 0) {
      b_UseLevelSoundSfx = true;
    }
    // Random.Range with ints excludes its maximum, so the first clip comes after 4 to 8 whole
    // seconds.
    f_NextSoundSfxTime = 4 + Random.Range (0, 5);
    GameBarManager.instance.SetMainMenu ();
	}
	
	// Update is called once per frame
	void Update () {
    if (b_UseStartDelay) {
      f_StartDelay -= Time.deltaTime;
      if (f_StartDelay  < 0) {
        b_UseStartDelay = false;
        GameParameter.instace.pause = false;
        GameParameter.instace.isPlaying = true;
      }
    }
    if (en_MainMenuState == enumMainMenuState.GAME_REPLAY) {
      // The scene name is taken from the quest entry at the player's current level index and
      // stored in GameParameter before loading.
      GameParameter.instace.s_NextLevel = QuestHandler.instance.m_QuestList [ProFile.str_PlayerData.i_CurentLevel].s_Level;
      SceneManager.LoadScene (GameParameter.instace.s_NextLevel);
    }
    // Is music/sound volume change
    if (f_MusicVolume != GameParameter.instace.fMusicVolume)
    {
      // Cached volumes are compared every frame so the sources are changed only when a setting
      // actually differs.
      f_MusicVolume = GameParameter.instace.fMusicVolume;
      if (m_LevelMusicSource != null)
      {
        m_LevelMusicSource.volume = f_MusicVolume;
      }
    }
    if (f_SoundVolume != GameParameter.instace.fSoundVolume)
    {
      f_SoundVolume = GameParameter.instace.fSoundVolume;
      // LevelHandler is also notified whenever the sound volume changes.
      LevelHandler.instace.ChangeSoundVolume();
      if (m_LevelAmbientSource != null)
      {
        m_LevelAmbientSource.volume = f_SoundVolume;
      }
      if (m_LevelSoundFxSource != null)
      {
        m_LevelSoundFxSource.volume = f_SoundVolume;
      }
    }
    if (b_UseLevelSoundSfx) {
      f_NextSoundSfxTime -= Time.deltaTime;
      if (f_NextSoundSfxTime < 0) {
        // Picks an index from 0 to length minus one; an empty slot skips playing, but the timer
        // still restarts.
        int iRand = Random.Range(0, i_Leinght);
        if ((SoundClip[iRand] != null) && (m_LevelSoundFxSource != null)) {
          m_LevelSoundFxSource.volume = GameParameter.instace.fSoundVolume;
          m_LevelSoundFxSource.clip = SoundClip [iRand];
          m_LevelSoundFxSource.PlayOneShot(m_LevelSoundFxSource.clip, 1f);
        }
        // Later clips come every 3 to 7 seconds.
        f_NextSoundSfxTime = 3 + Random.Range (0, 5);  
      }
    }
	}
}
