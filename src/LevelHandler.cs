/*
 * Runs each level as a per-frame state machine in en_LevelHandlerState, and other scripts reach it
 * through the static instace. During play it sets the car's top speed from the bulldozer toggle
 * and drives the blade state. While the blade works it grows the current ball, adds score and
 * ramps up haptics and a rising-pitch tick. Lifting the blade launches the ball. Once the ball
 * level passes i_MegaBallStartCounter, the ball is launched as a mega ball instead, which asks
 * RoadHandler for a mega road and boosts car speed until mega mode ends. The win, crash and
 * recovery states run one-shot effects and analytics, then move on.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelHandler : MonoBehaviour
{
	public RoadHandler m_RoadHandler;
	/// <summary>
	/// Set in Awake; NextLevel and RoadHandler reach this component through it, so with more than
	/// one LevelHandler in a scene the last one to wake wins.
	/// </summary>
	public static LevelHandler instace;
	public enumLevelHandlerState en_LevelHandlerState;
	public CarHandler m_CarHandler;
	public NumCounter m_NumCounter;
	/// <summary>
	/// Read by RoadHandler as the z behind which road segments are destroyed; nothing in this file
	/// writes it.
	/// </summary>
	public float fCurentGarbageLine;
	/// <summary>
	/// The car's z position as used by this class and RoadHandler; it is compared with
	/// fStopMegaRoadLine to end mega mode. Nothing in this file writes it.
	/// </summary>
	public float fCurentCarLine;
	public float f_StatrBallForce = 50f;
	public float f_StatrBallMass = 10f;
	public float f_StatrBallDrag = 1f;
	/// <summary>
	/// Ball growth factors: radius = f_StatrBallRadius * f_BallTime * f_BallSizeIndex, and ball
	/// level = radius * f_BallLevelSizeIndex truncated to an int.
	/// </summary>
	public float f_BallSizeIndex = 1f;
	public float f_BallLevelSizeIndex = 1f;
	public GameObject m_Ball;
	public GameObject m_BallClone;
	/// <summary>
	/// Starts at 1 in BallCreate and grows by the frame time only while the blade works outside
	/// mega mode.
	/// </summary>
	public float f_BallTime;
	public float f_BallMass = 1f;
	public float f_CurentBallRadius = 0.5f;
	public float f_StatrBallRadius = 0.5f;
	public float f_DefaultVibrateTime = 0.8f;
	public float f_StartVibrateTime = 0.8f;
	public float f_CurentVibrateTime = 0.8f;
	public float f_VibrateTimeStep = 0.1f;
	public Vector3 v_BallScale;
	/// <summary>
	/// Level from the previous working frame, so NumCounter.SetNum is called only when the level
	/// changes.
	/// </summary>
	private int i_OldBallLevel;
	public int i_BallLevel;
	public bool b_Bulldozer;
	public float f_CarDozerSpeed = 60f;
	public float f_CarNormalSpeed = 50f;
	public bool b_ShowResults;
	/// <summary>
	/// Strength of the continuous haptic: it ramps by 0.1 per second of blade work, is capped at
	/// 0.35 and resets to 0 when the blade starts.
	/// </summary>
	public float f_HapticTime;
	public bool b_MegaBall;
	/// <summary>
	/// Raised in the working branch when the level passes i_MegaBallStartCounter, and consumed
	/// later in the same Update.
	/// </summary>
	public bool b_ReleaseMegaBall;
	public bool b_UseStopMegaRoadLine = true;
	/// <summary>
	/// The z line that ends mega mode once fCurentCarLine passes it; MegaBallRelease resets it to
	/// 10000 and RoadHandler moves it to each new mega section it lays.
	/// </summary>
	public float fStopMegaRoadLine = 10000f;
	public float f_CarBonusSpeedRatio = 1.5f;
	/// <summary>
	/// Multiplies the car's top speed: f_CarBonusSpeedRatio during mega mode, otherwise 1.
	/// </summary>
	private float f_CurentCarSpeedRatio = 1f;
	public int i_MegaBallStartCounter = 6;
	/// <summary>
	/// Absolute Time.time at which mega mode ends when b_UseStopMegaRoadLine is off.
	/// </summary>
	private float f_CurentMegaBallTime;
	public float f_MegaBallTime = 3f;
	/// <summary>
	/// Tick sound schedule: f_MegaSoundStart is the next time to play, and each play shortens the
	/// interval by f_MegaSoundStepDelta and raises pitch by 0.05. With step 1 and delta 0.1 the
	/// gaps are 0.9 s, 0.8 s, 0.7 s.
	/// </summary>
	public float f_MegaSoundStart;
	public float f_MegaSoundStep;
	public float f_CurentMegaSoundStep;
	public float f_MegaSoundStepDelta;
	public AudioSource a_NextLevelBall;
	/// <summary>
	/// Mega mode ends into a 1.5-second after period; the super blade is hidden when that period
	/// runs out.
	/// </summary>
	private float f_AfterMegaBallTime;
	private bool b_AfterMegaBall;

	void Awake()
	{
		instace = this;
	}

	/// <summary>
	/// Falls back to this object's AudioSource when none is assigned; a saved vibration option of 0
	/// turns haptics off, and any other value turns them on.
	/// </summary>
	void Start()
	{
		if (a_NextLevelBall == null) {
			a_NextLevelBall = GetComponent<AudioSource> ();
		}
		a_NextLevelBall.volume = GameParameter.instace.fSoundVolume;
		a_NextLevelBall.pitch = 1f;
		if (ProFile.str_ProFileData.OPTONS_iVibration == 0) {
			MoreMountains.NiceVibrations.MMVibrationManager.SetHapticsActive (false);
		} else {
			MoreMountains.NiceVibrations.MMVibrationManager.SetHapticsActive (true);
		}
	}

	void Update()
	{

		switch (en_LevelHandlerState) {
		// LEVEL_START lasts only one frame.
		case enumLevelHandlerState.LEVEL_START:
			en_LevelHandlerState = enumLevelHandlerState.LEVEL_PLAY;
			break;
		case enumLevelHandlerState.LEVEL_PLAY:
			// Mega mode ends by one of two rules, chosen by b_UseStopMegaRoadLine: the car passing
			// fStopMegaRoadLine, or the timer set in MegaBallRelease running out. Both branches do
			// the same teardown and start the after period.
			if (b_MegaBall) {
				if (b_UseStopMegaRoadLine) {
					if (fStopMegaRoadLine < fCurentCarLine) {
						b_MegaBall = false;
						b_AfterMegaBall = true;
						f_AfterMegaBallTime = Time.time + 1.5f;
						m_NumCounter.ResetCounter ();
						f_CurentCarSpeedRatio = 1f;
						m_CarHandler.m_BladeParticleHighSpeed.ParticleStop ();
						m_CarHandler.m_HighSpeedMist.ParticleStop ();
					}
				} else {
					if (f_CurentMegaBallTime < Time.time) {
						b_MegaBall = false;
						b_AfterMegaBall = true;
						f_AfterMegaBallTime = Time.time + 1.5f;
						m_NumCounter.ResetCounter ();
						f_CurentCarSpeedRatio = 1f;
						m_CarHandler.m_BladeParticleHighSpeed.ParticleStop ();
						m_CarHandler.m_HighSpeedMist.ParticleStop ();
					}
				}
			} else {
				// Outside mega mode the speed ratio is forced back to 1 each frame. This also
				// undoes the bonus when MegaBallRelease got false from StartMegaRoad.
				f_CurentCarSpeedRatio = 1f;
			}
			if (b_AfterMegaBall) {
				// MegaBallRelease clears b_AfterMegaBall, so a new mega ball cancels a pending
				// blade hide.
				if (f_AfterMegaBallTime < Time.time) {
					b_AfterMegaBall = false;
					m_CarHandler.m_SuperBuldozerBlade.SetActive (false);
				}
			}
			if (b_Bulldozer) {
				// Example: dozer speed 60 times bonus ratio 1.5 gives 90 during mega mode, and 60
				// otherwise.
				m_CarHandler.f_Topspeed = f_CarDozerSpeed * f_CurentCarSpeedRatio;
				if ((m_CarHandler.en_BullBladeState == enumBulldozerBladeState.BLADE_IDLE)
				   || (m_CarHandler.en_BullBladeState == enumBulldozerBladeState.BLADE_STOP)) {
					// The vibration timers and the haptic ramp reset only when the blade goes from
					// rest (idle) or stopped to started.
					m_CarHandler.en_BullBladeState = enumBulldozerBladeState.BLADE_START;
					f_StartVibrateTime = f_DefaultVibrateTime;
					f_CurentVibrateTime = Time.deltaTime;
					f_HapticTime = 0f;
					MoreMountains.NiceVibrations.MMVibrationManager.StopContinuousHaptic (false);
				}
			} else {
				m_CarHandler.f_Topspeed = f_CarNormalSpeed * f_CurentCarSpeedRatio;
				// Lifting the blade stops any active blade state. Only stopping from BLADE_WORK
				// asks for a ball release, which is handled at the end of this same frame.
				if ((m_CarHandler.en_BullBladeState == enumBulldozerBladeState.BLADE_START)
				   || (m_CarHandler.en_BullBladeState == enumBulldozerBladeState.BLADE_DOWN)
				   || (m_CarHandler.en_BullBladeState == enumBulldozerBladeState.BLADE_WORK)) {
					if (m_CarHandler.en_BullBladeState == enumBulldozerBladeState.BLADE_WORK) {
						m_CarHandler.b_ReleaseBall = true;
					}
					m_CarHandler.en_BullBladeState = enumBulldozerBladeState.BLADE_STOP;
				}
			}
			m_CarHandler.b_CarMove = true;
			// Blade state and b_CarMove are set before UpdateBulldozer so the car acts on this
			// frame's values.
			m_CarHandler.UpdateBulldozer ();
			if (m_CarHandler.b_StartBall) {
				// No new ball spawns during mega mode; a pending b_StartBall waits until mega mode
				// ends.
				if (!b_MegaBall) {
					m_CarHandler.b_StartBall = false;
					BallCreate ();
					i_BallLevel = 0;
					i_OldBallLevel = 0;
				}
			}
			if (m_CarHandler.en_BullBladeState == enumBulldozerBladeState.BLADE_WORK) {
				// Score per working frame is 1000 times the frame time, truncated: about 16 at 60
				// fps. It is then multiplied by the ball level, which is 0 early on, or by 7 in
				// mega mode; for example 16 * 3 = 48.
				int GarbageScore = (int)(1000f * Time.deltaTime);
				if (!b_MegaBall) {
					// The ramp reaches the 0.35 cap after 3.5 seconds of work.
					f_HapticTime = f_HapticTime + (Time.deltaTime * 0.1f);
					if (f_HapticTime > 0.35f) {
						f_HapticTime = 0.35f;
					}
					MoreMountains.NiceVibrations.MMVibrationManager.ContinuousHaptic (f_HapticTime, 0f, 0.5f, MoreMountains.NiceVibrations.HapticTypes.MediumImpact,this,false);
				} else {
					MoreMountains.NiceVibrations.MMVibrationManager.ContinuousHaptic (0.35f, 0.35f, 0.5f, MoreMountains.NiceVibrations.HapticTypes.HeavyImpact,this,false);
				}
				if (!b_MegaBall) {
					i_OldBallLevel = i_BallLevel;
					f_BallTime = f_BallTime + Time.deltaTime;
					// Trace: start radius 0.5 and size index 1 give 0.5 on the first frame, where
					// f_BallTime is 1. Three seconds later f_BallTime is 4 and the radius is 2, so
					// with level index 1 the level is 2.
					f_CurentBallRadius = f_StatrBallRadius * (f_BallTime * f_BallSizeIndex);
					i_BallLevel = (int)(f_CurentBallRadius * f_BallLevelSizeIndex);
					if (i_BallLevel != i_OldBallLevel) {
						m_NumCounter.SetNum (i_BallLevel);
					}
					if (f_MegaSoundStart < Time.time) {
						f_CurentMegaSoundStep = f_CurentMegaSoundStep - f_MegaSoundStepDelta;
						f_MegaSoundStart = Time.time + f_CurentMegaSoundStep;
						a_NextLevelBall.pitch = a_NextLevelBall.pitch + 0.05f;
						a_NextLevelBall.volume = GameParameter.instace.fSoundVolume/2f;
						a_NextLevelBall.Play ();
					}
					// Strict comparison: with the counter at 6, the mega launch triggers when the
					// level reaches 7.
					if (i_BallLevel > i_MegaBallStartCounter) {
						b_ReleaseMegaBall = true;
					}
					// The uniform scale equals the radius, matching how BallCreate reads the start
					// radius from localScale.x.
					v_BallScale.x = f_CurentBallRadius;
					v_BallScale.y = f_CurentBallRadius;
					v_BallScale.z = f_CurentBallRadius;
					if (m_BallClone != null) {
						m_BallClone.transform.localScale = v_BallScale;
					}
					GarbageScore = GarbageScore * i_BallLevel;
				} else {
					GarbageScore = GarbageScore * 7;
				}
				GameParameter.instace.iScores += GarbageScore;
				GameParameter.instace.iUpdateHut = 1;

			}

			// Handled before the normal release: it clears b_ReleaseBall and drops m_BallClone, so
			// the check below cannot also launch the same ball.
			if (b_ReleaseMegaBall) {
				b_ReleaseMegaBall = false;
				m_CarHandler.m_HighSpeedMist.ParticleStart ();
				m_CarHandler.b_ReleaseBall = false;
				m_CarHandler.en_BullBladeState = enumBulldozerBladeState.BLADE_STOP;
				if (m_BallClone != null) {
					MegaBallRelease ();
					m_BallClone = null;
				}
			}
				
			// The counter resets and the ball reference is dropped even when no ball exists.
			if (m_CarHandler.b_ReleaseBall) {
				m_CarHandler.b_ReleaseBall = false;
				if (m_BallClone != null) {
					BallRelease ();
				}
				m_NumCounter.ResetCounter ();
				m_BallClone = null;
			}
			break;
		case enumLevelHandlerState.LEVEL_WIN:
			// Runs once, then moves to LEVEL_FINISH; NextLevel sets LEVEL_WIN when the player
			// reaches the end trigger.
			MoreMountains.NiceVibrations.MMVibrationManager.Haptic (MoreMountains.NiceVibrations.HapticTypes.Success);
			m_CarHandler.LevelWin ();
			en_LevelHandlerState = enumLevelHandlerState.LEVEL_FINISH;
			a_NextLevelBall.Stop();
			a_NextLevelBall.pitch = 1f;

			// Elapsed level time, truncated to whole seconds for the event.
			str_LevelStatistic.fSpendTime = Time.time - str_LevelStatistic.fStartTime;
			int iSpendTime = (int)str_LevelStatistic.fSpendTime;

			Dictionary<string, object> eventValue = new Dictionary<string, object>();
			eventValue.Add(AnalyticsParameter.Level, ProFile.str_PlayerData.i_TotalLevelCount);
			// Level and time go out together in one level_completed event, which SendEventsBuffer
			// then flushes.
			eventValue.Add(AnalyticsParameter.Time, iSpendTime);
			AppMetrica.Instance.ReportEvent(AnalyticsEvent.LevelCompleted, eventValue);


			AppMetrica.Instance.SendEventsBuffer();

			break;
		case enumLevelHandlerState.LEVEL_FINISH:
			m_CarHandler.b_CarMove = false;
			// Results wait until the car has nearly stopped; b_ShowResults keeps the panel from
			// opening again on every frame.
			if ((m_CarHandler.f_CurentSpeed < 1f)&&!b_ShowResults) {
				b_ShowResults = true;
				GameParameter.instace.bTaskFail = false;
				GameBarManager.instance.SetResultsPanel ();
			}
			break;
		case enumLevelHandlerState.LEVEL_CRASH:
			// Runs once: crushes the blade, destroys any held ball, reports the failed event and
			// moves to LEVEL_LOSE.
			MoreMountains.NiceVibrations.MMVibrationManager.Haptic (MoreMountains.NiceVibrations.HapticTypes.Failure);
			m_NumCounter.ResetCounter ();
			en_LevelHandlerState = enumLevelHandlerState.LEVEL_LOSE;
			m_CarHandler.en_BullBladeState = enumBulldozerBladeState.BLADE_CRUSH;
			m_CarHandler.BladeCrush ();
			if (m_BallClone != null) {
				m_BallClone.GetComponent<Ball> ().BallDestroy ();
			}
			a_NextLevelBall.Stop();
			a_NextLevelBall.pitch = 1f;

			Dictionary<string, object> eventValueFailed = new Dictionary<string, object>();
			eventValueFailed.Add(AnalyticsParameter.Level, ProFile.str_PlayerData.i_TotalLevelCount);
			AppMetrica.Instance.ReportEvent(AnalyticsEvent.LevelFailed, eventValueFailed);

			break;
		case enumLevelHandlerState.LEVEL_LOSE:
			m_CarHandler.b_CarMove = false;
			if ((m_CarHandler.f_CurentSpeed < 1f)&&!b_ShowResults) {
				b_ShowResults = true;
				// Same as LEVEL_FINISH, but marks the task as failed.
				GameParameter.instace.bTaskFail = true;
				GameBarManager.instance.SetResultsPanel ();
			}
			break;
		case enumLevelHandlerState.LEVEL_WAIT_RECOVERY:
			// Waits one frame before recovering.
			en_LevelHandlerState = enumLevelHandlerState.LEVEL_RECOVERY;
			break;
		case enumLevelHandlerState.LEVEL_RECOVERY:
			MoreMountains.NiceVibrations.MMVibrationManager.Haptic (MoreMountains.NiceVibrations.HapticTypes.Selection);
			m_CarHandler.en_BullBladeState = enumBulldozerBladeState.BLADE_RECOVERY;
			en_LevelHandlerState = enumLevelHandlerState.LEVEL_PLAY;
			// Cleared so a later finish or loss can show the results panel again.
			b_ShowResults = false;
			a_NextLevelBall.Stop();
			a_NextLevelBall.pitch = 1f;
			break;
		
		}
	}

	public void SetBulldozer()
	{
		// Toggled from outside; Update reads it on every play frame to pick speed and blade state.
		b_Bulldozer = !b_Bulldozer;
	}

	public void BallCreate()
	{
		// Spawns the ball at the car's spawn point and takes its start radius from the spawned
		// object's x scale. The sound tick is scheduled for now so it plays on the first working
		// frame.
		f_BallTime = 1f;
		f_BallMass = 1f;
		m_BallClone = Instantiate (m_Ball, m_CarHandler.t_BallInstantiatePoit.position, Quaternion.identity);
		if (m_BallClone != null) {
			f_StatrBallRadius = m_BallClone.transform.localScale.x;
		}
		f_CurentBallRadius = f_StatrBallRadius;
		f_MegaSoundStart = Time.time;
		f_CurentMegaSoundStep = f_MegaSoundStep;
	}

	public void BallRelease()
	{
		MoreMountains.NiceVibrations.MMVibrationManager.Haptic (MoreMountains.NiceVibrations.HapticTypes.LightImpact);
		// The impulse is f_StatrBallForce forward along z and the current radius upward, so bigger
		// balls get more lift: radius 2 with force 50 gives (0, 2, 50). Update calls this only
		// when m_BallClone is not null.
		Vector3 newForce = Vector3.zero;
		newForce.z = f_StatrBallForce;
		newForce.y = f_CurentBallRadius;
		a_NextLevelBall.Stop();
		a_NextLevelBall.pitch = 1f;
		m_BallClone.GetComponent<Rigidbody> ().drag = f_StatrBallDrag;
		m_BallClone.GetComponent<Rigidbody> ().mass = f_StatrBallMass;
		m_BallClone.GetComponent<Rigidbody> ().AddForce (newForce, ForceMode.Impulse);
		m_BallClone.GetComponent<Ball> ().b_Release = true;
		SoundManager.instance.PlaySfxSound (enumSoundType.LAUNCH_BALL);
	}

	/// <summary>
	/// Launches the held ball like BallRelease and also adds a constant push of (0, radius, force /
	/// 2). fStopMegaRoadLine is reset before StartMegaRoad so an old line cannot end the new mega
	/// mode at once, and b_MegaBall takes StartMegaRoad's result.
	/// </summary>
	public void MegaBallRelease()
	{
		MoreMountains.NiceVibrations.MMVibrationManager.Haptic (MoreMountains.NiceVibrations.HapticTypes.RigidImpact);
		f_CurentMegaBallTime = Time.time + f_MegaBallTime;
		fStopMegaRoadLine = 10000f;
		b_MegaBall = m_RoadHandler.StartMegaRoad (m_BallClone.transform.position.z);
		f_CurentCarSpeedRatio = f_CarBonusSpeedRatio;
		a_NextLevelBall.Stop();
		a_NextLevelBall.pitch = 1f;
		Vector3 newForce = Vector3.zero;
		newForce.z = f_StatrBallForce;
		newForce.y = f_CurentBallRadius;
		m_BallClone.GetComponent<Rigidbody> ().drag = f_StatrBallDrag;
		m_BallClone.GetComponent<Rigidbody> ().mass = f_StatrBallMass;
		m_BallClone.GetComponent<Rigidbody> ().AddForce (newForce, ForceMode.Impulse);
		m_BallClone.GetComponent<Ball> ().b_Release = true;
		m_BallClone.GetComponent<Ball> ().SetMegaBall (f_MegaBallTime);
		newForce.z = f_StatrBallForce / 2;
		m_BallClone.GetComponent<ConstantForce> ().force = newForce;
		SoundManager.instance.PlaySfxSound (enumSoundType.LAUNCH_MEGA_BALL);
		m_CarHandler.b_StartBall = false;
		b_AfterMegaBall = false;
	}

	public void ChangeSoundVolume()
	{
		m_CarHandler.ChangeSoundVolume ();
	}

	public void SetNewCar(int iSelectCar)
	{ 
		
	}
}
