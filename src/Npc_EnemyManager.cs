/*
 * Drives a legacy Animation component for an NPC through a per-frame callback. A caller picks a
 * behaviour with SetNpcAiAnimState, which cross-fades a clip and stores a matching handler in
 * animationState, and Update invokes that handler every frame. Idle and greeting handlers poll
 * their clip's normalized time. Once it passes fMainIdleLenghtTime_01, they hand over to
 * SetRandomIdle, which steps through four idles and the second greeting in a fixed rotation.
 * b_FreeFor_Hi is cleared when a greeting is requested and set again when a greeting handler
 * finishes.
 */
using UnityEngine;

public class Npc_EnemyManager : MonoBehaviour
{
    public Npc_AI m_Npc_AI;

    /// <summary>
    /// Inspector-editable description of one clip. s_AnimationName must match a clip on the
    /// Animation component, because every use indexes the component by that name and dereferences
    /// the resulting state. speedAnimation is applied to that state right after each cross-fade.
    /// Only walk_01's bUseCurentAnimation is ever read.
    /// </summary>
    [System.Serializable]
    public class AnimationSet
    {
        public string s_AnimationName;
        public bool bUseCurentAnimation = false;
        public float speedAnimation = 1f;
    }

    public AnimationSet idle_00;
    public AnimationSet idle_01;
    public AnimationSet idle_02;
    public AnimationSet idle_03;

    public AnimationSet hi_01;
    public AnimationSet hi_02;

    public AnimationSet walk_01;

    public delegate void AnimationHandle();
    /// <summary>
    /// Handler called once per frame by Update. Null means nothing is polled, which is the state
    /// SetAnimation leaves behind.
    /// </summary>
    public AnimationHandle animationState;

    public float f_CrossFadeTime = 0.35f;
    /// <summary>
    /// Normalized-time threshold at which idle and greeting handlers move on. With 0.95 and a 2 s
    /// clip at speed 1, the switch happens after about 1.9 s.
    /// </summary>
    public float fMainIdleLenghtTime_01 = 0.95f;

    private Animation m_Animation;
    /// <summary>
    /// Position in the SetRandomIdle rotation, 0 to 4. A value above 4 plays nothing on the next
    /// call and then wraps to 0.
    /// </summary>
    public int i_Idle_Counter;
    public int i_Hi_Counter;

    public bool b_FreeFor_Hi = true;
    public bool bUseEmptyAttack;
    private bool bEmptyAttackCount;

    /// <summary>
    /// Looks up the AI in a parent only when the inspector left it empty. The Animation must sit on
    /// this same GameObject.
    /// </summary>
    void Awake()
    {
        if (m_Npc_AI == null)
        {
            m_Npc_AI = GetComponentInParent<Npc_AI>();
        }
        m_Animation = GetComponent<Animation>();
    }

    void Start()
    {

    }

    /// <summary>
    /// Runs the current handler. Replacing animationState changes what gets polled from the next
    /// frame on.
    /// </summary>
    void Update()
    {
        if (animationState != null)
        {
            animationState();
        }
    }

    #region Idles

    /// <summary>
    /// Pattern shared by the four idle handlers: once the clip passes the threshold, SetRandomIdle
    /// replaces animationState, so this handler stops being polled.
    /// </summary>
    public void Idle_00()
    {
        if (m_Animation[idle_00.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01)
        {
            SetRandomIdle();
        }
    }

    public void Idle_01()
    {
        if (m_Animation[idle_01.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01)
        {
            SetRandomIdle();
        }
    }

    public void Idle_02()
    {
        if (m_Animation[idle_02.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01)
        {
            SetRandomIdle();
        }
    }

    public void Idle_03()
    {
        if (m_Animation[idle_03.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01)
        {
            SetRandomIdle();
        }
    }

    #endregion

    #region Others

    /// <summary>
    /// Same completion check as the idles, but it also reopens b_FreeFor_Hi, which NPC_AI_SET_HI
    /// cleared when the greeting began.
    /// </summary>
    public void Hi_01()
    {
        if (m_Animation[hi_01.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01)
        {
            SetRandomIdle();
            b_FreeFor_Hi = true;
        }
    }

    public void Hi_02()
    {
        if (m_Animation[hi_02.s_AnimationName].normalizedTime > fMainIdleLenghtTime_01)
        {
            SetRandomIdle();
            b_FreeFor_Hi = true;
        }
    }

    /// <summary>
    /// Handler that does nothing. Installing it replaces whatever handler was running with one that
    /// never switches clips.
    /// </summary>
    public void Walk_01()
    {

    }
    
    public void Run()
    {

    }

    #endregion

    /// <summary>
    /// Maps an AI state to a clip. States with an empty case leave the current clip and handler
    /// running unchanged.
    /// </summary>
    public void SetNpcAiAnimState(enum_NpcAiState en_CurentNpcAiState)
    {
        Debug.Log(en_CurentNpcAiState.ToString());
        switch (en_CurentNpcAiState)
        {
            case enum_NpcAiState.NPC_AI_WAIT:
                SetRandomIdle();
                Debug.Log("!!! NPC_AI_WAIT");
                break;
            case enum_NpcAiState.NPC_AI_SET_HI:
                // Alternates the two greetings. Counter 0 plays hi_01 and becomes 1; counter 1
                // plays hi_02 and wraps to 0.
                switch (i_Hi_Counter)
                {
                    case 0:
                        animationState = new AnimationHandle(Hi_01);
                        m_Animation.CrossFade(hi_01.s_AnimationName, f_CrossFadeTime);
                        m_Animation[hi_01.s_AnimationName].speed = hi_01.speedAnimation;
                        Debug.Log(hi_01.s_AnimationName);
                        break;
                    case 1:
                        animationState = new AnimationHandle(Hi_02);
                        m_Animation.CrossFade(hi_02.s_AnimationName, f_CrossFadeTime);
                        m_Animation[hi_02.s_AnimationName].speed = hi_02.speedAnimation;
                        Debug.Log(hi_02.s_AnimationName);
                        break;
                }
                i_Hi_Counter++;
                if (i_Hi_Counter > 1)
                {
                    i_Hi_Counter = 0;
                }
                b_FreeFor_Hi = false;
                break;
            case enum_NpcAiState.NPC_AI_DEFAULT:
                break;
            case enum_NpcAiState.NPC_AI_LOOK_AROUND:
                break;
            case enum_NpcAiState.NPC_AI_WALK:
                // SetAnimation clears animationState, so the handler has to be set after it, not
                // before.
                if (walk_01.bUseCurentAnimation)
                {
                    SetAnimation(walk_01);
                    SetAnimatioHandle(new AnimationHandle(Walk_01));
                }
                break;
            case enum_NpcAiState.NPC_AI_SET_WALK:
                break;
            case enum_NpcAiState.NPC_AI_RUN:
                break;
            case enum_NpcAiState.NPC_AI_WIN:
                break;
        }
    }

    /// <summary>
    /// The choice is a fixed cycle, not random: successive calls play idle_00, idle_01, idle_02,
    /// idle_03 and hi_02, then start over. Case 4 installs the Hi_02 handler, so when that greeting
    /// finishes it re-enters this rotation and sets b_FreeFor_Hi.
    /// </summary>
    public void SetRandomIdle()
    {
        switch (i_Idle_Counter)
        {
            case 0:
                animationState = new AnimationHandle(Idle_00);
                m_Animation.CrossFade(idle_00.s_AnimationName, f_CrossFadeTime);
                m_Animation[idle_00.s_AnimationName].speed = idle_00.speedAnimation;
                Debug.Log(idle_00.s_AnimationName);
                break;
            case 1:
                animationState = new AnimationHandle(Idle_01);
                m_Animation.CrossFade(idle_01.s_AnimationName, f_CrossFadeTime);
                m_Animation[idle_01.s_AnimationName].speed = idle_01.speedAnimation;
                Debug.Log(idle_01.s_AnimationName);
                break;
            case 2:
                animationState = new AnimationHandle(Idle_02);
                m_Animation.CrossFade(idle_02.s_AnimationName, f_CrossFadeTime);
                m_Animation[idle_02.s_AnimationName].speed = idle_02.speedAnimation;
                Debug.Log(idle_02.s_AnimationName);
                break;
            case 3:
                animationState = new AnimationHandle(Idle_03);
                m_Animation.CrossFade(idle_03.s_AnimationName, f_CrossFadeTime);
                m_Animation[idle_03.s_AnimationName].speed = idle_03.speedAnimation;
                Debug.Log(idle_03.s_AnimationName);
                break;
            case 4:
                animationState = new AnimationHandle(Hi_02);
                m_Animation.CrossFade(hi_02.s_AnimationName, f_CrossFadeTime);
                m_Animation[hi_02.s_AnimationName].speed = hi_02.speedAnimation;
                Debug.Log(hi_02.s_AnimationName);
                break;
        }
        i_Idle_Counter++;
        if (i_Idle_Counter > 4)
        {
            i_Idle_Counter = 0;
        }
    }

    /// <summary>
    /// Plays a clip with no completion handler. animationState is cleared so that the previously
    /// polling handler cannot switch away from this clip.
    /// </summary>
    public void SetAnimation(AnimationSet CurAnimSet)
    {
        Debug.Log(CurAnimSet.s_AnimationName);
        m_Animation.CrossFade(CurAnimSet.s_AnimationName, f_CrossFadeTime);
        m_Animation[CurAnimSet.s_AnimationName].speed = CurAnimSet.speedAnimation;
        animationState = null;
    }

    public void SetAnimatioHandle(AnimationHandle CurentAnimationState)
    {
        animationState = CurentAnimationState;
    }
}
