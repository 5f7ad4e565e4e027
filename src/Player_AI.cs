/*
 * Moves a character around a loop of waypoints with a NavMeshAgent, switching between walking,
 * waiting and greeting in a per-frame state machine. Start resolves the manager and agent, counts
 * waypoints and calls SpawnNpc, which either starts the walk or parks the agent in the wait state.
 * While walking, each waypoint reached advances the index with wraparound. A waypoint of type
 * WAIPOINT_WAITING stops the agent and switches to waiting. State changes are passed to
 * Player_Manager.SetPlayerAiAnimState when a manager exists, and SetNavMeshSpeed sets the agent's
 * speed for walking.
 */
using UnityEngine;
using UnityEngine.AI;

public class Player_AI : MonoBehaviour
{
    public enum_PlayerAiState en_PlayerAiState;
    public enum_PlayerAiState en_PreviousPlayerAiState;
    public Player_Manager m_Player_Manager;
    public NavMeshAgent m_NavMeshAgent;

    public bool bUseWait = false;

    public Waypoint_Union m_Waypoint_Union;

    public float fCurentMoveSpeed = 1f;
    public float fCurentRotSpeed = 1f;
    public float fWalkSpeed = 5f;
    public float fRunSpeed = 10f;
    private float fCalmRotSpeed = 5f;
    private float fFreezeAgentTime = 1f;

    private int iWaypointCountDirect = 1;
    public int iFirstWaypoint;

    private Vector3 vCurWayPoint;
    public int iCurWayPoint;
    public int iTotalWayPoint;
    /// <summary>
    /// Arrival radius for waypoints. SpawnNpc overwrites the inspector value at startup.
    /// </summary>
    public float fWayPointDistCorrect = 1f;

    private Vector3 vStartPosition;
    /// <summary>
    /// Seconds spent in the wait state so far, compared with fTimeCounter_End. That limit starts at
    /// 10, is 3 when spawning straight into a wait, and after each greeting becomes 5 to 9 s.
    /// </summary>
    public float fTimeCounter_01 = 0;
    private float fTimeCounter_End = 10f;
    /// <summary>
    /// Interval between footstep times while walking. SetNavMeshSpeed overwrites it with
    /// f_RunFootStepsTime on entering the run state, and nothing here restores it.
    /// </summary>
    public float f_WalkFootStepsTime = 0.5f;
    public float f_RunFootStepsTime = 0.3f;

    private float fTimeCounter_02 = 0;
    private int iCounter_01;
    private int iChangeStateDelay;
    private Vector3 vCurentShift;

    public bool bFreezeAgent;
    public bool b_UseFootSteps;
    /// <summary>
    /// Time.time at which the next footstep is due.
    /// </summary>
    public float f_CurentFootStepsTime;

    /// <summary>
    /// Acceleration 100 means that with fWalkSpeed 5 the agent reaches walking speed in 0.05 s.
    /// iTotalWayPoint keeps its serialized value when no waypoint union is assigned.
    /// </summary>
    private void Start()
    {
        if (m_Player_Manager == null)
        {
            m_Player_Manager = GetComponentInChildren<Player_Manager>();
        }
        if (m_NavMeshAgent == null)
        {
            m_NavMeshAgent = GetComponent<NavMeshAgent>();
        }
        m_NavMeshAgent.acceleration = 100f;

        if (m_Waypoint_Union != null)
        {
            iTotalWayPoint = m_Waypoint_Union.WayPointsList.Count;
        }
        SpawnNpc();
    }

    void Update()
    {
        switch (en_PlayerAiState)
        {
            // One-frame request to start walking again from the current waypoint index.
            case enum_PlayerAiState.PLAYER_AI_SET_WALK:
                SetWalk();
                break;
            // Greeting request, passed on only while the manager reports b_FreeFor_Hi. Either way
            // the state drops back to waiting on the same frame.
            case enum_PlayerAiState.PLAYER_AI_SET_HI:
                if (m_Player_Manager != null && m_Player_Manager.b_FreeFor_Hi == true)
                {
                    en_PlayerAiState = enum_PlayerAiState.PLAYER_AI_SET_HI;
                    m_Player_Manager.SetPlayerAiAnimState(en_PlayerAiState);
                }
                en_PlayerAiState = enum_PlayerAiState.PLAYER_AI_WAIT;
                break;
            case enum_PlayerAiState.PLAYER_AI_WAIT:
                fTimeCounter_01 += Time.deltaTime;
                if (fTimeCounter_01 > fTimeCounter_End)
                {
                    fTimeCounter_01 = 0f;
                    // Random.Range(0, 5) uses the int overload, which returns 0 to 4, so the next
                    // wait lasts 5 to 9 seconds.
                    fTimeCounter_End = 5f + Random.Range(0, 5);

                    // Within this class, waiting only leads to a greeting, which returns to
                    // waiting. Walking resumes only when SetWalk is called or PLAYER_AI_SET_WALK
                    // is set from outside.
                    en_PreviousPlayerAiState = en_PlayerAiState;
                    en_PlayerAiState = enum_PlayerAiState.PLAYER_AI_SET_HI;

                    if (m_Player_Manager != null)
                    {
                        m_Player_Manager.SetPlayerAiAnimState(en_PlayerAiState);
                    }
                }
                break;
            case enum_PlayerAiState.PLAYER_AI_WALK:
                // On arrival the destination moves on before the waiting check, so the type tested
                // is that of the waypoint just reached. With 4 waypoints, reaching index 3 targets
                // index 0.
                if (Vector3.Distance(vCurWayPoint, transform.position) < fWayPointDistCorrect)
                {
                    int iCheckCurentWayPoint = iCurWayPoint;
                    iCurWayPoint += 1;
                    if (iCurWayPoint > iTotalWayPoint - 1)
                    {
                        iCurWayPoint = 0;
                    }
                    vCurWayPoint = m_Waypoint_Union.WayPointsList[iCurWayPoint].t_Waypoint_Node.position;
                    MoveToward(vCurWayPoint);
                    SetNavMeshSpeed(en_PlayerAiState);

                    if (m_Waypoint_Union.WayPointsList[iCheckCurentWayPoint].en_WayPointType == enum_WayPointType.WAIPOINT_WAITING)
                    {
                        bFreezeAgent = true;
                        SetFreezeAgentState(bFreezeAgent);
                        // The agent stops with its next destination already chosen, so a later
                        // SetWalk heads for that next waypoint.
                        m_NavMeshAgent.isStopped = true;

                        en_PreviousPlayerAiState = en_PlayerAiState;
                        en_PlayerAiState = enum_PlayerAiState.PLAYER_AI_WAIT;

                        if (m_Player_Manager != null)
                            m_Player_Manager.SetPlayerAiAnimState(en_PlayerAiState);
                    }
                }
                // Footsteps are scheduled only in the walk state.
                if (b_UseFootSteps)
                {
                    UpdateFootSteps();
                }
                break;
        }
    }

    /// <summary>
    /// Arrival radius = stopping distance + agent radius + 0.2. For example, 0.5 + 0.5 + 0.2 = 1.2,
    /// so arrival is detected farther out than the distance at which the agent halts.
    /// </summary>
    private void SpawnNpc()
    {
        fWayPointDistCorrect = m_NavMeshAgent.stoppingDistance;
        fWayPointDistCorrect += m_NavMeshAgent.radius;
        fWayPointDistCorrect += 0.2f;

        iCurWayPoint = iFirstWaypoint;

        // Without waypoints, or with bUseWait set, the agent starts parked in the wait state and
        // greets after 3 s instead of the default 10.
        if (m_Waypoint_Union != null && !bUseWait)
        {
            SetWalk();
        }
        else
        {
            m_NavMeshAgent.isStopped = true;
            bUseWait = true;
            en_PlayerAiState = enum_PlayerAiState.PLAYER_AI_WAIT;
            fTimeCounter_End = 3f;
        }
    }

    private void MoveToward(Vector3 vPosition)
    {
        m_NavMeshAgent.SetDestination(vPosition);
    }

    public void SetWalk()
    {
        m_NavMeshAgent.isStopped = false;
        en_PlayerAiState = enum_PlayerAiState.PLAYER_AI_WALK;

        // An index past the end restarts the route at waypoint 0. This includes an iFirstWaypoint
        // set too high in the inspector.
        if (iCurWayPoint > iTotalWayPoint - 1)
        {
            iCurWayPoint = 0;
            iFirstWaypoint = 0;
        }

        vCurWayPoint = m_Waypoint_Union.WayPointsList[iCurWayPoint].t_Waypoint_Node.position;
        MoveToward(vCurWayPoint);
        SetNavMeshSpeed(en_PlayerAiState);

        if (m_Player_Manager != null)
            m_Player_Manager.SetPlayerAiAnimState(en_PlayerAiState);
    }
            
    /// <summary>
    /// Each frame this turns the fraction Time.deltaTime * fCurentRotSpeed of the remaining angle,
    /// so the turn slows near the target. At 60 fps and speed 1 that is about 1.7% per frame.
    /// </summary>
    private void RotateTowards(Transform target)
    {
        Quaternion lookRotation = Quaternion.LookRotation((target.position - transform.position).normalized);
        transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * fCurentRotSpeed);
    }

    /// <summary>
    /// Both branches leave isStopped equal to the argument.
    /// </summary>
    private void SetFreezeAgentState(bool bCurentFreeze)
    {
        if (bCurentFreeze)
        {
            m_NavMeshAgent.isStopped = bCurentFreeze;
        }
        else
        {
            m_NavMeshAgent.isStopped = false;
        }
    }

    public float GetDistanceFromTo(Vector3 v_PositionFrom, Vector3 v_PositionTo)
    {
        return Vector3.Distance(v_PositionFrom, v_PositionTo);
    }

    /// <summary>
    /// States not listed leave the agent speed unchanged. The win state reuses walking speed.
    /// </summary>
    private void SetNavMeshSpeed(enum_PlayerAiState en_PlayerAiState)
    {
        switch (en_PlayerAiState)
        {
            case enum_PlayerAiState.PLAYER_AI_WAIT:
                fCurentMoveSpeed = 0;
                m_NavMeshAgent.speed = fCurentMoveSpeed;
                break;
            case enum_PlayerAiState.PLAYER_AI_WALK:
                fCurentMoveSpeed = fWalkSpeed;
                m_NavMeshAgent.speed = fCurentMoveSpeed;

                break;
            case enum_PlayerAiState.PLAYER_AI_RUN:
                fCurentMoveSpeed = fRunSpeed;
                m_NavMeshAgent.speed = fCurentMoveSpeed;
                f_WalkFootStepsTime = f_RunFootStepsTime;
                break;
            case enum_PlayerAiState.PLAYER_AI_WIN:

                fCurentMoveSpeed = fWalkSpeed;
                m_NavMeshAgent.speed = fCurentMoveSpeed;
                break;
        }
    }

    /// <summary>
    /// Once the scheduled time has passed, the next one is set one interval after now rather than
    /// after the previous time, so a late frame delays all later footsteps.
    /// </summary>
    private void UpdateFootSteps()
    {
        if (f_CurentFootStepsTime < Time.time)
        {
            f_CurentFootStepsTime = Time.time + f_WalkFootStepsTime;
        }
    }

    /// <summary>
    /// Unity's overloaded == makes this true once the component has been destroyed, so a repeat
    /// call returns before touching gameObject.
    /// </summary>
    public void TryDestroy()
    {
        if (this == null) return;
        Destroy(gameObject);
    }
}
