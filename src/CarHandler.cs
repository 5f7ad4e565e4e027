/*
 * Moves the bulldozer forward along world Z each physics step, accelerating toward top speed while
 * b_CarMove is set and braking to zero otherwise. It writes its Z to LevelHandler as the car and
 * garbage lines. At start it hands its camera anchors to CameraHandler, and it steps the camera
 * after every move. A separate blade state machine lowers the blade, turns on its trigger, trail
 * and particles, and raises it again; it advances only when UpdateBulldozer is called. BladeCrush
 * and LevelWin stop the effects.
 */
using UnityEngine;

public class CarHandler : MonoBehaviour
{
    public float f_CarAcceleration = 1f;
    public float f_CarBrakePower = 1f;
    public float f_Topspeed = 200f;

    public float f_CurentSpeed;
    public float f_TargetSpeed;
    public Vector3 v_CarPos ;
    public bool b_CarMove;
    public Transform t_BallInstantiatePoit;
    public TrailRenderer m_TrailRenderer;
    public Transform t_CarCameraPos;
    public Transform t_CarCameraPosFrom;
    public enumBulldozerBladeState en_BullBladeState;
    public GameObject m_BulldozerBlade;
    public GameObject m_NormalBulldozerBlade;
    public GameObject m_CrushBulldozerBlade;
    public GameObject m_CrushBulldozerBladeSFX;
    public GameObject m_SuperBuldozerBlade;
    public BoxCollider t_BladeTriger;
    public float f_BulldozerShift_Y;
    public float f_BulldozerBladeSpeed_Y = 1f;
    public Vector3 v_BulldozerPos;
    public Vector3 v_BulldozerCur;
    public float f_BulldozerDown_Y;
    public bool b_StartBall;
    public bool b_ReleaseBall;
    public float f_LocalTime;
    public float f_LocalDeltaTime;
    public ParticleList m_BladeParticleNormal;
    public ParticleList m_BladeParticleHighSpeed;
    public ParticleList m_HighSpeedMist;
    public AudioSource a_CarEngine;
    // Start is called before the first frame update
    void Start()
    {
        // This needs CameraHandler.Awake to have run; the camera then blends from
        // t_CarCameraPosFrom to t_CarCameraPos.
        CameraHandler.instace.m_TransformTo = t_CarCameraPos;
        CameraHandler.instace.m_TransForm = t_CarCameraPosFrom;
        if (m_CrushBulldozerBlade != null )
        {
            m_CrushBulldozerBlade.SetActive(false);
        }
        if (m_SuperBuldozerBlade != null)
        {
            m_SuperBuldozerBlade.SetActive(false);
        }
        // The blade's rest height is captured once, and the working height is rest minus
        // f_BulldozerShift_Y; for example, rest 1.2 and shift 0.5 give 0.7.
        v_BulldozerPos = m_BulldozerBlade.transform.localPosition;
        f_BulldozerDown_Y = v_BulldozerPos.y - f_BulldozerShift_Y;
        m_TrailRenderer.emitting = false;
        // The blade trigger stays off until the blade is fully down.
        t_BladeTriger.enabled = false;
        m_BladeParticleNormal.ParticleStop();
        m_BladeParticleHighSpeed.ParticleStop();
        m_HighSpeedMist.ParticleStop();
        if (a_CarEngine == null)
        {
            a_CarEngine = GetComponent<AudioSource>();
        }
        a_CarEngine.volume = GameParameter.instace.fSoundVolume;
        a_CarEngine.pitch = 0.8f;
        // Seeding f_LocalTime here keeps the first FixedUpdate delta from covering the whole time
        // since load.
        f_LocalTime = Time.time;
        f_LocalDeltaTime = Time.time - f_LocalTime;
    }

    private void FixedUpdate()
    {
        if (b_CarMove)
        {
            f_TargetSpeed = f_Topspeed;
        }
        else
        {
            f_TargetSpeed = 0;
        }
        // The delta comes from Time.time between calls, and inside FixedUpdate Time.time reads the
        // fixed-step clock.
        f_LocalDeltaTime = Time.time - f_LocalTime;
        f_LocalTime = Time.time;
        Move();
        CameraHandler.instace.CameraUpdate();
    }

    public void Move()
    {
        // Speed ramps linearly and is clamped so it never passes the target; with acceleration 1
        // it gains 1 per second, so reaching the default 200 takes 200 seconds.
        if(f_CurentSpeed < f_TargetSpeed)
        {
            f_CurentSpeed += f_LocalDeltaTime * f_CarAcceleration;
            if (f_CurentSpeed > f_TargetSpeed)
                f_CurentSpeed = f_TargetSpeed;
        }

        // Once speed is clamped to the target this test is false, so at most one branch changes
        // speed per call.
        if (f_CurentSpeed > f_TargetSpeed)
        {
            f_CurentSpeed -= f_LocalDeltaTime * f_CarBrakePower;
            if (f_CurentSpeed < f_TargetSpeed)
                f_CurentSpeed = f_TargetSpeed;
        }
        // Pitch rises by 1 for every 75 units of speed: 0.8 at rest, 1.8 at 75.
        a_CarEngine.pitch = 0.8f + f_CurentSpeed / 75;

        v_CarPos = transform.position;
        // Only Z changes, so the car travels along world Z whatever its rotation.
        v_CarPos.z += f_CurentSpeed * f_LocalDeltaTime;

        transform.position = v_CarPos;
         LevelHandler.instace.fCurentCarLine = v_CarPos.z;
        // The garbage line trails the car by a fixed 32 units; a car at z 100 gives 68.
        LevelHandler.instace.fCurentGarbageLine = v_CarPos.z - 32f;
    }

    public void UpdateBulldozer()
    {
        // START, STOP and RECOVERY only set things up and switch state, so the move itself begins
        // on the next call.
        switch (en_BullBladeState)
        {
            case enumBulldozerBladeState.BLADE_IDLE:
                break;
            case enumBulldozerBladeState.BLADE_START:
                // Reading the current local position lets the descent begin wherever the blade is,
                // even partway up.
                v_BulldozerCur = m_BulldozerBlade.transform.localPosition;
                en_BullBladeState = enumBulldozerBladeState.BLADE_DOWN;
                break;
            case enumBulldozerBladeState.BLADE_DOWN:
                v_BulldozerCur.y -= f_BulldozerBladeSpeed_Y * Time.deltaTime;
                // Reaching the down height turns on the trail, trigger and normal particles
                // together and sets b_StartBall; if LevelHandler's mega-ball flag is set, the
                // super blade and high-speed particles are added.
                if(v_BulldozerCur.y < f_BulldozerDown_Y)
                {
                    v_BulldozerCur.y = f_BulldozerDown_Y;
                    en_BullBladeState = enumBulldozerBladeState.BLADE_WORK;
                    b_StartBall = true;
                    m_TrailRenderer.emitting = true;
                    t_BladeTriger.enabled = true;
                    m_BladeParticleNormal.ParticleStart();
                    if (LevelHandler.instace.b_MegaBall)
                    {
                        m_SuperBuldozerBlade.SetActive(true);
                        m_BladeParticleHighSpeed.ParticleStart();
                    }
                }
                m_BulldozerBlade.transform.localPosition = v_BulldozerCur;
                break;
            case enumBulldozerBladeState.BLADE_STOP:
                v_BulldozerCur = m_BulldozerBlade.transform.localPosition;
                en_BullBladeState = enumBulldozerBladeState.BLADE_UP;
                m_TrailRenderer.emitting = false;
                t_BladeTriger.enabled = false;
                m_SuperBuldozerBlade.SetActive(false);
                m_BladeParticleNormal.ParticleStop();
                // High-speed particles are stopped only when that list reports itself running.
                if (m_BladeParticleHighSpeed.b_EnableParticleList)
                    m_BladeParticleHighSpeed.ParticleStop();
                break;
            case enumBulldozerBladeState.BLADE_UP:
                v_BulldozerCur.y += f_BulldozerBladeSpeed_Y * Time.deltaTime;
                // The rise ends at the rest height captured in Start and returns the machine to
                // IDLE.
                if (v_BulldozerCur.y > v_BulldozerPos.y)
                {
                    v_BulldozerCur.y = v_BulldozerPos.y;
                    en_BullBladeState = enumBulldozerBladeState.BLADE_IDLE;
                    
                }
                m_BulldozerBlade.transform.localPosition = v_BulldozerCur;
                break;
            case enumBulldozerBladeState.BLADE_RECOVERY:
                // Recovery shows the normal blade again after BladeCrush hid it, and restarts
                // driving.
                if (m_NormalBulldozerBlade != null)
                {
                    m_NormalBulldozerBlade.SetActive(true);
                }
                b_CarMove = true;
                en_BullBladeState = enumBulldozerBladeState.BLADE_IDLE;
                break;
        }
    }

    /// <summary>
    /// Hides the normal blade, spawns the crush effect at its pose, and stops the trigger, trail
    /// and particles. The blade is not raised and b_CarMove is left unchanged; BLADE_RECOVERY later
    /// undoes the hiding.
    /// </summary>
    public void BladeCrush()
    {
        if (m_NormalBulldozerBlade != null)
        {
            m_NormalBulldozerBlade.SetActive(false);
        }
        if (m_CrushBulldozerBladeSFX != null)
        {
            Instantiate(m_CrushBulldozerBladeSFX, m_NormalBulldozerBlade.transform.position, m_NormalBulldozerBlade.transform.rotation);
        }
        en_BullBladeState = enumBulldozerBladeState.BLADE_IDLE;
        m_TrailRenderer.emitting = false;
        t_BladeTriger.enabled = false;
        m_BladeParticleNormal.ParticleStop();
        m_BladeParticleHighSpeed.ParticleStop();
        m_HighSpeedMist.ParticleStop();
        SoundManager.instance.PlayEnemySound(enumSoundType.CRACH_BLADE);
    }

    /// <summary>
    /// Clearing b_CarMove makes Move brake to zero, and BLADE_STOP makes the blade rise on later
    /// UpdateBulldozer calls.
    /// </summary>
    public void LevelWin()
    {
        b_CarMove = false;
        en_BullBladeState = enumBulldozerBladeState.BLADE_STOP;
        m_TrailRenderer.emitting = false;
        m_BladeParticleNormal.ParticleStop();
        m_BladeParticleHighSpeed.ParticleStop();
        m_HighSpeedMist.ParticleStop();
    }

    /// <summary>
    /// Reapplies the shared volume when the setting changes after Start.
    /// </summary>
    public void ChangeSoundVolume()
    {
        a_CarEngine.volume = GameParameter.instace.fSoundVolume;
    }
}
