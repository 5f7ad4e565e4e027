/*
 * Drives an NPC with a NavMeshAgent through a small state machine run each frame: it walks a
 * waypoint list, pauses at waiting waypoints, and after a random wait asks the enemy manager to
 * play a greeting animation. Start finds the agent and manager, reads the waypoint count and calls
 * SpawnNpc, which either starts walking or parks the NPC in the wait state. SetWalk, MoveToward
 * and SetNavMeshSpeed set the agent's destination and speed. State changes are passed to the enemy
 * manager.
 */
using UnityEngine;
using UnityEngine.AI;

public class Npc_AI : MonoBehaviour
{
    public enum_NpcAiState en_NpcAiState;
    public enum_NpcAiState en_PreviousNpcAiState;

    public Npc_EnemyManager m_EnemyManager;

    public NavMeshAgent m_NavMeshAgent;

    public float fCurentMoveSpeed = 1.0f;

    public float fCurentRotSpeed = 1.0f;

    public float fWalkSpeed = 5.0f;

    public float fRunSpeed = 10.0f;

    private float fCalmRotSpeed = 5.0f;

    private float fFreezeAgentTime = 1.0f;

    //Waypoint System
    public bool bUseWait;

    public Waypoint_Union m_Waypoint_Union;

    public bool bLoopWayPoint;

    public int iFirstWaypoint;

    public bool bFreezeAgent;

    private Vector3 vCurWayPoint;

    public int iCurWayPoint;

    public int iTotalWayPoint;

    private Vector3 vStartPosition;

    /// <summary>
    /// Step direction for ping-pong patrols, either 1 or -1.
    /// </summary>
    private int iWaypointCountDirect = 1;//1,-1

    public float fWayPointDistCorrect = 1.0f;

    public float fTimeCounter_01;

    private float fTimeCounter_02;

    /// <summary>
    /// Seconds to stay in the wait state; SpawnNpc and each finished wait overwrite it.
    /// </summary>
    private float fTimeCounter_End = 10.0f;

    private int iCounter_01;

    private int iChangeStateDelay;

    private Vector3 vCurentShift;

    //Footsteps
    public bool b_UseFootSteps;

    public float f_CurentFootStepsTime;

    public float f_WalkFootStepsTime = 0.5f;

    public float f_RunFootStepsTime = 0.3f;

    // Start is called before the first frame update
    void Start()
    {
        if (m_EnemyManager == null)
        {
            m_EnemyManager = GetComponentInChildren<Npc_EnemyManager>();
        }

        if(m_NavMeshAgent == null)
        {
            m_NavMeshAgent = GetComponent<NavMeshAgent>();
        }
        // A high acceleration lets speed changes take effect almost at once.
        m_NavMeshAgent.acceleration = 100.0f;

        if (m_Waypoint_Union != null)
        {
            // The count is read once here, so later changes to the list are not seen.
            this.iTotalWayPoint = this.m_Waypoint_Union.WayPointsList.Count;
        }

        this.SpawnNpc();
    }

    // Update is called once per frame
    void Update()
    {
        switch (this.en_NpcAiState)
        {
            case enum_NpcAiState.NPC_AI_SET_WALK:
                {
                    this.SetWalk();
                    // SetWalk has just set the walk state, but it is replaced here, so the frames
                    // that follow do nothing until the state is set again.
                    this.en_NpcAiState = enum_NpcAiState.NPC_AI_DEFAULT;
                    break;
                }
            case enum_NpcAiState.NPC_AI_SET_HI:
                {
                    // The greeting only goes to the manager when it reports itself free for it. In
                    // either case the state then drops to default.
                    if (this.m_EnemyManager != null && this.m_EnemyManager.b_FreeFor_Hi)
                    {
                        this.en_NpcAiState = enum_NpcAiState.NPC_AI_SET_HI;
                        this.m_EnemyManager.SetNpcAiAnimState(this.en_NpcAiState);
                    }

                    this.en_NpcAiState = enum_NpcAiState.NPC_AI_DEFAULT;
                    break;
                }

            case enum_NpcAiState.NPC_AI_WALK:
                {
                    // Arrival uses the threshold computed in SpawnNpc, not the agent's own
                    // stopping logic.
                    if (Vector3.Distance(this.vCurWayPoint, this.transform.position) < fWayPointDistCorrect)
                    {
                        // Keeps the waypoint just reached, so the waiting check below looks at
                        // that point and not at the next target.
                        int iCheckCurentWayPoint = this.iCurWayPoint;
                        if (this.bLoopWayPoint)
                        {
                            this.iCurWayPoint++;
                            if (this.iCurWayPoint > this.iTotalWayPoint - 1)
                            {
                                this.iCurWayPoint = 0;
                            }
                        }
                        else
                        {
                            // Ping-pong example with 4 points: 3 + 1 = 4 goes past the end, so the
                            // direction becomes -1 and the index 2. At the other end, 0 - 1 = -1
                            // sets the direction to 1 and the index to 1.
                            this.iCurWayPoint = this.iCurWayPoint + iWaypointCountDirect;
                            if (this.iCurWayPoint > this.iTotalWayPoint - 1)
                            {
                                this.iWaypointCountDirect = -1;
                                this.iCurWayPoint = this.iCurWayPoint - 2;
                            }
                            if (this.iCurWayPoint < 0)
                            {
                                this.iWaypointCountDirect = 1;
                                this.iCurWayPoint = 1;
                            }
                        }

                        this.vCurWayPoint = this.m_Waypoint_Union.WayPointsList[this.iCurWayPoint].t_Waypoint_Node.position;

                        this.MoveToward(this.vCurWayPoint);

                        this.SetNavMeshSpeed(this.en_NpcAiState);

                        // Npc use wait-waypoint
                        if (this.m_Waypoint_Union.WayPointsList[iCheckCurentWayPoint].en_WayPointType == enum_WayPointType.WAIPOINT_WAITING)
                        {
                            // The new destination has already been set, so once the wait ends the
                            // agent can resume toward it.
                            this.bFreezeAgent = true;
                            this.SetFreezeAgentState(this.bFreezeAgent);
                            this.m_NavMeshAgent.isStopped = true;

                            en_PreviousNpcAiState = this.en_NpcAiState;
                            this.en_NpcAiState = enum_NpcAiState.NPC_AI_WAIT;
                            if (this.m_EnemyManager != null)
                            {
                                this.m_EnemyManager.SetNpcAiAnimState(this.en_NpcAiState);
                            }
                        }
                    }

                    if (this.b_UseFootSteps)
                    {
                        this.UpdateFootSteps();
                    }

                    break;
                }

            case enum_NpcAiState.NPC_AI_WAIT:
                {
                    // Wait time counts up in seconds with the frame time.
                    fTimeCounter_01 +=Time.deltaTime;
                    if (fTimeCounter_01 > fTimeCounter_End)
                    {
                        fTimeCounter_01 = 0.0f;
                        // The integer overload of Random.Range excludes its upper bound, so the
                        // next wait lasts 5 to 9 whole seconds.
                        this.fTimeCounter_End = 5.0f + Random.Range(0, 5);
                        en_PreviousNpcAiState = this.en_NpcAiState;
                        this.en_NpcAiState = enum_NpcAiState.NPC_AI_SET_HI;

                        if (this.m_EnemyManager != null)
                        {
                            this.m_EnemyManager.SetNpcAiAnimState(this.en_NpcAiState);
                        }
                    }

                    break;
                }
            default:
                break;
        }
    }
    private void SpawnNpc()
    {
        // Example: a stopping distance of 0.5 and a radius of 0.5 give an arrival threshold of 0.5
        // + 0.5 + 0.2 = 1.2 units.
        this.fWayPointDistCorrect = this.m_NavMeshAgent.stoppingDistance;
        this.fWayPointDistCorrect += this.m_NavMeshAgent.radius;
        this.fWayPointDistCorrect += 0.2f;
        this.iCurWayPoint = this.iFirstWaypoint;

        // Without a waypoint list, or when bUseWait is set, the agent stays stopped and waits 3
        // seconds before its first greeting.
        if (this.m_Waypoint_Union != null && !this.bUseWait)
        {
            this.SetWalk();
        }
        else
        {
            this.m_NavMeshAgent.isStopped = true;
            this.bUseWait = true;
            this.en_NpcAiState = enum_NpcAiState.NPC_AI_WAIT;
            this.fTimeCounter_End = 3.0f;
        }
    }

    private void MoveToward(Vector3 vPosition)
    {
        this.m_NavMeshAgent.SetDestination(vPosition);
    }

    public void SetWalk()
    {
        this.m_NavMeshAgent.isStopped = false;
        this.en_NpcAiState = enum_NpcAiState.NPC_AI_WALK;
        // An out-of-range start index falls back to 0, and iFirstWaypoint is reset to match.
        if (this.iCurWayPoint > this.iTotalWayPoint - 1)
        {
            this.iCurWayPoint = 0;
            this.iFirstWaypoint = 0;
        }

        // This needs m_Waypoint_Union to be set; SpawnNpc only calls this method when it is.
        this.vCurWayPoint = this.m_Waypoint_Union.WayPointsList[this.iCurWayPoint].t_Waypoint_Node.position;

        this.MoveToward(this.vCurWayPoint);
        this.SetNavMeshSpeed(this.en_NpcAiState);

        if (this.m_EnemyManager != null)
        {
            this.m_EnemyManager.SetNpcAiAnimState(this.en_NpcAiState);
        }
    }

    private void RotateTowards(Transform target)
    {
        var lookRotation = Quaternion.LookRotation((target.position - this.transform.position).normalized);
        // The slerp fraction is frame time times speed, so the turn eases toward the target rather
        // than snapping to it.
        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, lookRotation, Time.deltaTime * fCurentRotSpeed);
    }

    private void SetFreezeAgentState(bool bCurentFreeze)
    {
        // Both branches come down to isStopped taking the passed value.
        if (bCurentFreeze)
        {
            this.m_NavMeshAgent.isStopped = bCurentFreeze;
        }
        else
        {
            this.m_NavMeshAgent.isStopped = false;
        }
    }

    public float GetDistanceFromTo(Vector3 v_PositionFrom, Vector3 v_PositionTo)
    {
        return Vector3.Distance(v_PositionFrom, v_PositionTo);
    }//End GetDistanceFromTo

    private void SetNavMeshSpeed(enum_NpcAiState en_NpcAiState)
    {
        switch (en_NpcAiState)
        {
            case enum_NpcAiState.NPC_AI_WAIT:
                {
                    // Speed is set only for the four listed states; any other state leaves the
                    // agent's current speed as it is.
                    fCurentMoveSpeed = 0.0f;
                    this.m_NavMeshAgent.speed = fCurentMoveSpeed;
                    break;
                }
            case enum_NpcAiState.NPC_AI_WALK:
                {
                    fCurentMoveSpeed = fWalkSpeed;
                    this.m_NavMeshAgent.speed = fCurentMoveSpeed;
                    break;
                }
            case enum_NpcAiState.NPC_AI_RUN:
                {
                    fCurentMoveSpeed = fRunSpeed;
                    this.m_NavMeshAgent.speed = fCurentMoveSpeed;
                    // This overwrites the walk interval itself, so footsteps stay at the run pace
                    // from then on.
                    this.f_WalkFootStepsTime = this.f_RunFootStepsTime;
                    break;
                }
            case enum_NpcAiState.NPC_AI_WIN:
                {
                    fCurentMoveSpeed = fWalkSpeed;
                    this.m_NavMeshAgent.speed = fCurentMoveSpeed;
                    break;
                }
            default:
                break;
        }
    }

    private void UpdateFootSteps()
    {
        // Once the current time passes the stored time, the next step is scheduled one interval
        // later; this is checked only in the walk state.
        if (f_CurentFootStepsTime < Time.time)
        {
            this.f_CurentFootStepsTime = Time.time + this.f_WalkFootStepsTime;
        }
    }

    public void TryDestroy()
    {
        // Unity's overloaded equality treats a destroyed component as null, so a second call
        // returns here and does not call Destroy again.
        if (this == null)
        {
            return;
        }
        Destroy(this.gameObject);
    }
}
