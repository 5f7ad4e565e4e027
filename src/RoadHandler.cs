/*
 * Builds a random road at Start as a row of segments 8 units apart along z. Start fills
 * m_RoadSegment with runs of snow and clean pieces, adds road sides, obstacles and trash keyed off
 * each segment's type, then hides far segments. These passes read en_RoadType and parent to
 * m_RoadLink, so they must follow RoadCreator. Update moves the level bar, periodically destroys
 * segments behind the garbage line and shows those within 160 units ahead. While a mega road runs,
 * it also lays extra snow sections and pushes the rest of the road forward. StartMegaRoad picks
 * where that stretch begins.
 */
using System; 
using UnityEngine; 

public class RoadHandler : MonoBehaviour {
  /// <summary>
  /// Segments 0 to this value are built, so the arrays hold one more entry. Start adds one after
  /// building, so later loops with i &lt; i_TotalRoadLenght include the finish segment.
  /// </summary>
  public int i_TotalRoadLenght = 32; 
  public int i_LastAsphaltRatio = 99; 
  /// <summary>
  /// Percent chance that a new run is snow: with 70, draws 0 to 69 give snow.
  /// </summary>
  public int i_LastSnowRatio = 70; 
  /// <summary>
  /// Exclusive upper bound for Random.Range, so 3 gives clean runs of 1 or 2 segments.
  /// </summary>
  public int iMaxAsphaltLenght = 3; 
  /// <summary>
  /// Snow run length is 2 * Random.Range(iMinSnowLenght, iMaxSnowLenght / 2 + 1); with 3 and 7 that
  /// is always 6 segments.
  /// </summary>
  public int iMaxSnowLenght = 7; 
  public int iMinSnowLenght = 3; 
  private int iCurentSegment; 
  public float f_TrashLineLeft = 2.5F; 
  public float f_TrashLineRight = 2.5F; 
  /// <summary>
  /// Seconds between the garbage and reveal passes in Update; the first pass waits 5 seconds from
  /// Start.
  /// </summary>
  public float f_GarbagecCheckTime = 2.0F; 
  private float f_CurentGarbagecCheckTime = 2.0F; 
  /// <summary>
  /// The z beyond which segments stay inactive; it sits 160 units ahead of the car once Update
  /// runs.
  /// </summary>
  private float f_RenderSegmentLine = 160.0F; 
  public bool b_RoadComplite; 
  /// <summary>
  /// Highest segment index whose z is behind the car line; it only increases.
  /// </summary>
  public int iCurentCarRoadSegment; 
  /// <summary>
  /// True while a mega road is being laid; set by StartMegaRoad and cleared by Update after
  /// i_MegaRoadLenght sections.
  /// </summary>
  public bool b_GenMegaRoad; 
  private int i_StartMegaRoad; 
  private float f_MegaRoadStartShift; 
  /// <summary>
  /// Distance the mega road has grown, at f_MegaRoadSpeed units per second. Every 8 units adds a
  /// section counted in i_MegaRoadShiftCount, and i_MegaRoadShiftOldCount holds the previous
  /// frame's count; its -1 forces the first section.
  /// </summary>
  private float f_MegaRoadShift; 
  public int i_MegaRoadLenght = 16; 
  private float f_MegaRoadSpeed = 50; 
  private int i_MegaRoadShiftCount; 
  private int i_MegaRoadShiftOldCount = -1; 
  public RoadList[] m_RoadList; 
  public GameObject[] RoadSideList; 
  public int i_RoadSideListLenght; 
  public GameObject[] SpecialRoadSideList; 
  public ObstaclesList[] m_ObstaclesList; 
  public TrashRoad[] m_TrashRoadList; 
  public RoadSegment[] m_RoadSegment; 
  /// <summary>
  /// A pool of i_MegaRoadLenght + 4 slots tracking spawned mega sections so the garbage pass can
  /// destroy them.
  /// </summary>
  public RoadSegment[] m_MegaRoadSegment; 
  // Start is called before the first frame update
  private void Start () {
    i_RoadSideListLenght = RoadSideList.Length; 
    m_RoadSegment = new RoadSegment [i_TotalRoadLenght + 1]; 
    m_MegaRoadSegment = new RoadSegment [i_MegaRoadLenght + 4]; 
    // Order matters: RoadCreator assigns the types and m_RoadLink values that the side, obstacle,
    // trash and render passes read.
    RoadCreator (); 
    RoadSideCreator (); 
    RoadObstacleCreator (); 
    RoadTrashCreator (); 
    SetRenderSegment (); 
    i_TotalRoadLenght = (i_TotalRoadLenght + 1); 
    f_CurentGarbagecCheckTime = (Time.time + 5.0F); 
    for (int i = 0; i < m_MegaRoadSegment.Length; i = (i + 1)) {
      m_MegaRoadSegment [i] = new RoadSegment (); 
    }
  }
  // Update is called once per frame
  private void Update () {
    if (!b_RoadComplite) {
      b_RoadComplite = true; 
    }
    if (LevelHandler.instace.m_CarHandler != null) {
      int i; 
      float f_CurentCarLine = LevelHandler.instace.fCurentCarLine; 
      int iRoadSegment = iCurentCarRoadSegment; 
      f_RenderSegmentLine = (f_CurentCarLine + 160.0F); 
      // Advances iCurentCarRoadSegment past every segment the car has passed. When it changed this
      // frame, the level bar shows index / length, for example 16 / 33 = 0.48.
      for (i = 0; i < i_TotalRoadLenght; i = (i + 1)) {
        if ((m_RoadSegment [i].vCurentRoadPoz.z < f_CurentCarLine) && (iCurentCarRoadSegment < i)) {
          iCurentCarRoadSegment = i; 
        }
        if (iRoadSegment != iCurentCarRoadSegment) {
          float fSegment = i_TotalRoadLenght; 
          float f_CurentTrackState = (iCurentCarRoadSegment / fSegment); 
          GameBarManager.instance.SetLevelBar (f_CurentTrackState); 
        }
      }
    }
    // Every f_GarbagecCheckTime seconds, destroys road pieces behind LevelHandler's garbage line
    // and activates hidden ones now inside the render line. The loop stops before the finish
    // segment, so that segment is never destroyed here.
    if (f_CurentGarbagecCheckTime < Time.time) {
      f_CurentGarbagecCheckTime = (Time.time + f_GarbagecCheckTime); 
      if (LevelHandler.instace.m_CarHandler != null) {
        int i; 
        float fBalGarbageLine = LevelHandler.instace.fCurentGarbageLine; 
        for (i = 0; i < (i_TotalRoadLenght - 1); i = (i + 1)) {
          if (m_RoadSegment [i].vCurentRoadPoz.z < fBalGarbageLine) {
            Destroy (m_RoadSegment [i].m_RoadLink); 
          }
          if (!m_RoadSegment [i].b_RenderSegment && (m_RoadSegment [i].vCurentRoadPoz.z < f_RenderSegmentLine)) {
            m_RoadSegment [i].b_RenderSegment = true; 
            m_RoadSegment [i].m_RoadLink.SetActive (true); 
          }
        }
        // Used mega slots behind the garbage line are freed for reuse.
        for (i = 0; i < m_MegaRoadSegment.Length; i = (i + 1)) {
          if (m_MegaRoadSegment [i].b_UseSegment) {
            if (m_MegaRoadSegment [i].vCurentRoadPoz.z < fBalGarbageLine) {
              m_MegaRoadSegment [i].b_UseSegment = false; 
              Destroy (m_MegaRoadSegment [i].m_RoadLink); 
            }
          }
        }
      }
    }
    if (b_GenMegaRoad) {
      int i; 
      float f_MegaRoadSecion; 
      Vector3 vPos = Vector3.zero; 
      // A new snow section is laid 8 units past the last one whenever the count changed on the
      // previous frame. fStopMegaRoadLine follows it, so mega mode ends once the car passes the
      // latest section.
      if (i_MegaRoadShiftOldCount != i_MegaRoadShiftCount) {
        vPos.z = (f_MegaRoadStartShift + (8 * i_MegaRoadShiftCount)); 
        SetMegaSection (enum_RoadType.ROAD_SNOW, vPos); 
        LevelHandler.instace.fStopMegaRoadLine = vPos.z; 
      }
      // At speed 50, a new section is due about every 0.16 s.
      f_MegaRoadShift = (f_MegaRoadShift + (Time.deltaTime * f_MegaRoadSpeed)); 
      f_MegaRoadSecion = (f_MegaRoadShift / 8); 
      i_MegaRoadShiftOldCount = i_MegaRoadShiftCount; 
      i_MegaRoadShiftCount = (int)f_MegaRoadSecion; 
      // With i_MegaRoadLenght 16, generation stops once the shift reaches 136, about 2.7 s at
      // speed 50, and lays one final section.
      if (i_MegaRoadShiftCount > i_MegaRoadLenght) {
        b_GenMegaRoad = false; 
      }
      // Segments from i_StartMegaRoad on are placed at start + shift + 8, + 16 and so on, so the
      // road ahead, including the finish, moves forward with the mega stretch.
      vPos.z = f_MegaRoadStartShift; 
      vPos.z += f_MegaRoadShift; 
      if (!b_GenMegaRoad) {
        vPos.z = (f_MegaRoadStartShift + (8 * i_MegaRoadShiftCount)); 
        SetMegaSection (enum_RoadType.ROAD_SNOW, vPos); 
      }
      for (i = i_StartMegaRoad; i < i_TotalRoadLenght; i = (i + 1)) {
        vPos.z += 8; 
        m_RoadSegment [i].vCurentRoadPoz = vPos; 
        m_RoadSegment [i].m_RoadLink.transform.position = vPos; 
      }
    }
  }
  /// <summary>
  /// Positions all N+1 segments at z = 8 * index, makes index 0 a snow start and index N the
  /// finish, then fills 1 to N-1 with alternating runs. The loop advances by however many segments
  /// each run placed.
  /// </summary>
  public void RoadCreator () {
    iCurentSegment = 0; 
    int i, x; 
    Vector3 vCurentPos = Vector3.zero; 
    enum_RoadType en_CurentRoadType = enum_RoadType.ROAD_SNOW; 
    enum_RoadType en_OldRoadType = enum_RoadType.ROAD_SNOW; 
    enum_RoadType en_LastRoadType = enum_RoadType.ROAD_CLEAN; 
    // Road makeing start 
    for (i = 0; i < (i_TotalRoadLenght + 1); i = (i + 1)) {
      m_RoadSegment [i] = new RoadSegment (); 
      m_RoadSegment [i].i_RoadIndex = i; 
      m_RoadSegment [i].vCurentRoadPoz = vCurentPos; 
      vCurentPos.z = (vCurentPos.z + 8F); 
    }
    SetSection (en_OldRoadType, iCurentSegment); 
    // Set start
    SetSection (enum_RoadType.ROAD_FINISH, i_TotalRoadLenght); 
    // Set end
    iCurentSegment = 1; 
    for (i = 1; i < i_TotalRoadLenght; i = iCurentSegment) {
      en_CurentRoadType = en_OldRoadType; 
      int r = UnityEngine.Random.Range (0, 100); 
      int iLenght, iTemp; 
      int iLastRoadType = 0; 
      // A run is snow on a draw below i_LastSnowRatio, and always after a clean run, so clean runs
      // are never adjacent. The first run is snow because en_LastRoadType starts as clean.
      if (r < i_LastSnowRatio) {
        iLastRoadType = 1; 
      }
      // Clean road
      if (en_LastRoadType == enum_RoadType.ROAD_CLEAN) {
        iLastRoadType = 1; 
      }
      switch (iLastRoadType) {
      case 0:
        // A length of 1, or a single slot left before the finish, gives one CLEAN_CENTER.
        // Otherwise the run is CLEAN_START, then length - 2 CLEAN pieces, then CLEAN_END; for
        // example, length 2 gives start then end.
        iLenght = UnityEngine.Random.Range (1, iMaxAsphaltLenght); 
        if ((iLenght == 1) || ((iCurentSegment + 1) == i_TotalRoadLenght)) {
          en_OldRoadType = enum_RoadType.ROAD_CLEAN_CENTER; 
          SetSection (en_OldRoadType, iCurentSegment); 
          iCurentSegment = (iCurentSegment + 1); 
        } else {
          iLenght = (iLenght - 2); 
          en_OldRoadType = enum_RoadType.ROAD_CLEAN_START; 
          SetSection (en_OldRoadType, iCurentSegment); 
          iCurentSegment = (iCurentSegment + 1); 
          iTemp = (iCurentSegment + iLenght); 
          if (iTemp > (i_TotalRoadLenght - 1)) {
            iTemp = (i_TotalRoadLenght - 1); 
          }
          for (x = iCurentSegment; x < iTemp; x = (x + 1)) {
            en_OldRoadType = enum_RoadType.ROAD_CLEAN; 
            SetSection (en_OldRoadType, iCurentSegment); 
            iCurentSegment = (iCurentSegment + 1); 
          }
          if (iCurentSegment < i_TotalRoadLenght) {
            en_OldRoadType = enum_RoadType.ROAD_CLEAN_END; 
            SetSection (en_OldRoadType, iCurentSegment); 
            iCurentSegment = (iCurentSegment + 1); 
          }
        }
        en_LastRoadType = enum_RoadType.ROAD_CLEAN; 
        break; 

        case 1:
        int iToSnow = ((iMaxSnowLenght / 2) + 1); 
        iLenght = UnityEngine.Random.Range (iMinSnowLenght, iToSnow); 
        iLenght = iLenght * 2; 
        // After a snow segment, a CLEAN_CENTER is laid first as a separator, which the obstacle
        // and trash passes treat as the start of a clean stretch.
        if (en_CurentRoadType == enum_RoadType.ROAD_SNOW) {
          en_OldRoadType = enum_RoadType.ROAD_CLEAN_CENTER; 
          SetSection (en_OldRoadType, iCurentSegment); 
          iCurentSegment = (iCurentSegment + 1); 
        }
        iTemp = (iCurentSegment + iLenght); 
        // Clamped so snow never overwrites the finish at index N.
        if (iTemp > i_TotalRoadLenght) {
          iTemp = i_TotalRoadLenght; 
        }
        for (x = iCurentSegment; x < iTemp; x = (x + 1)) {
          en_OldRoadType = enum_RoadType.ROAD_SNOW; 
          SetSection (en_OldRoadType, iCurentSegment); 
          iCurentSegment = (iCurentSegment + 1); 
        }
        en_LastRoadType = enum_RoadType.ROAD_SNOW; 
        break; 
      }
    }
  }
  /// <summary>
  /// For each segment that starts a clean stretch, counts the unbroken snow run just before it, not
  /// counting index 0. It then places either a springboard on that run's last snow segment or a
  /// wall in its middle.
  /// </summary>
  public void RoadObstacleCreator () {
    int i, x, iCount = 0; 
    int iPos = 0; 
    int iSite = 0; 
    bool bUseMid = false; 
    for (i = 1; i < i_TotalRoadLenght; i = (i + 1)) {
      bUseMid = false; 
      if ((m_RoadSegment [i].en_RoadType == enum_RoadType.ROAD_CLEAN_START) || (m_RoadSegment [i].en_RoadType == enum_RoadType.ROAD_CLEAN_CENTER)) {
        // The springboard side is random, and forced when the next segment is plain CLEAN. A
        // springboard also needs segment i - 2 to be snow and above index 1, and a run no longer
        // than iMaxSnowLenght - 1.
        iSite = UnityEngine.Random.Range (0, 2); 
        if (m_RoadSegment [i + 1].en_RoadType == enum_RoadType.ROAD_CLEAN) {
          iSite = 1; 
        }
        iCount = 0; 
        for (x = (i - 1); x > 0; x = (x - 1)) {
          if (m_RoadSegment [x].en_RoadType == enum_RoadType.ROAD_SNOW) {
            iCount++; 
          } else {
            x = 0; 
          }
        }
        if (iSite == 1) { 
          // Add post
          iPos = i - 2;
          if (iCount <= (iMaxSnowLenght - 1)) {
            if (iPos > 1) {
              if (m_RoadSegment [iPos].en_RoadType == enum_RoadType.ROAD_SNOW) {
                SetObstacles (enum_ObstaclesType.OBSTACLE_SPRINGBOARD, (i - 1));
                bUseMid = true;
              }
            }
          }
        }
        // when lite fild is wolk
        if (!bUseMid) {
          if (iCount <= (iMaxSnowLenght - 1)) {
            // Walls need more than 3 snow segments. For example, a crossing at 10 after a
            // 6-segment run gives iPos 10 - 3 - 1 = 6, inside the run 4 to 9.
            if (iCount > 3) {
              iPos = (i - (iCount / 2)); 
              iPos--;
              SetObstacles (enum_ObstaclesType.OBSTACLE_WALL, iPos); 
            }
          }
        }
      }
    }
  }
  /// <summary>
  /// Walks back over the snow run before each clean stretch, picking trash per segment. TRASH_ONE
  /// leaves the segment empty, TRASH_LOOP fills both sides and repeats on the next segments back,
  /// and other types go on one random side. Right-side pieces are turned 180 degrees.
  /// </summary>
  public void RoadTrashCreator () {
    int i, x, iSite; 
    bool bLeft = false; 
    bool bRight = false; 
    Vector3 vCurentPos = Vector3.zero; 
    for (i = 1; i < i_TotalRoadLenght; i = (i + 1)) {
      if ((m_RoadSegment [i].en_RoadType == enum_RoadType.ROAD_CLEAN_START) || (m_RoadSegment [i].en_RoadType == enum_RoadType.ROAD_CLEAN_CENTER)) {
        bool bCurentLoop = false; 
        int i_CurentLoop = 0; 
        int iTrashPref = -1; 
        for (x = (i - 1); x > 0; x = (x - 1)) {
          if (m_RoadSegment [x].en_RoadType == enum_RoadType.ROAD_SNOW) { 
            //Add trash 
            if (!bCurentLoop) {
              iTrashPref = UnityEngine.Random.Range (0, m_TrashRoadList.Length); 
              if (m_TrashRoadList [iTrashPref].en_TrashType != enum_TrashType.TRASH_ONE) { 
                // Add tupe loop
                if (m_TrashRoadList [iTrashPref].en_TrashType == enum_TrashType.TRASH_LOOP) {
                  bCurentLoop = true; 
                  // A loop covers its first segment plus i_CurentLoop more, so draws of 1 to 3
                  // give 2 to 4 segments.
                  i_CurentLoop = UnityEngine.Random.Range (1, 4); 
                }
              } else {
                iTrashPref = -1; 
              }
            } else {
              i_CurentLoop--; 
              if (i_CurentLoop <= 0) {
                bCurentLoop = false; 
              }
            }
            // Add loop trash
            if (iTrashPref != -1) {
              bLeft = false; 
              bRight = false; 
              if (m_TrashRoadList [iTrashPref].en_TrashType == enum_TrashType.TRASH_LOOP) {
                bLeft = true; 
                bRight = true; 
              } else {
                iSite = UnityEngine.Random.Range (0, 2); 
                if (iSite == 1) {
                  bLeft = true; 
                } else {
                  bRight = true; 						
                }						
              }
              if (bLeft) {
                vCurentPos = m_RoadSegment [x].vCurentRoadPoz; 
                vCurentPos.x = (vCurentPos.x - f_TrashLineLeft); 
                SetTrash (iTrashPref, x, vCurentPos, false, 0, false); 
              }
              if (bRight) {
                vCurentPos = m_RoadSegment [x].vCurentRoadPoz; 
                vCurentPos.x = (vCurentPos.x + f_TrashLineRight); 
                SetTrash (iTrashPref, x, vCurentPos, true, 180, false); 
              }
            }
          } else {
            x = 0; 
          }
        }
      }
    }
  }
  /// <summary>
  /// Runs before the length is increased, so the finish segment gets no side. A segment's special
  /// side indexes SpecialRoadSideList by enum value and is skipped when out of range; other
  /// segments get a random regular side parented to m_RoadLink.
  /// </summary>
  public void RoadSideCreator () {
    int i; 
    int iSpecialRoadSide; 
    int iRoadSide = 0; 
    for (i = 0; i < i_TotalRoadLenght; i = (i + 1)) {
      if (m_RoadSegment [i].en_SpecialRoadSide != enum_SpecialRoadSide.SPECIAL_NONE) {
        iSpecialRoadSide = (int)m_RoadSegment [i].en_SpecialRoadSide; 
        if (iSpecialRoadSide < SpecialRoadSideList.Length) {
          Instantiate (SpecialRoadSideList [iSpecialRoadSide], m_RoadSegment [i].vCurentRoadPoz, SpecialRoadSideList [iSpecialRoadSide].transform.rotation, m_RoadSegment [i].m_RoadLink.transform); 
        }
      } else {
        iRoadSide = UnityEngine.Random.Range (0, i_RoadSideListLenght); 
        Instantiate (RoadSideList [iRoadSide], m_RoadSegment [i].vCurentRoadPoz, RoadSideList [iRoadSide].transform.rotation, m_RoadSegment [i].m_RoadLink.transform); 
      }
    }
  }
  /// <summary>
  /// Deactivates segments beyond the initial 160-unit render line; Update reactivates them as the
  /// car nears.
  /// </summary>
  public void SetRenderSegment () {
    for (int i = 0; i < i_TotalRoadLenght; i = (i + 1)) {
      if (m_RoadSegment [i].vCurentRoadPoz.z > f_RenderSegmentLine) {
        m_RoadSegment [i].b_RenderSegment = false; 
        m_RoadSegment [i].m_RoadLink.SetActive (false); 
      }
    }
  }
  /// <summary>
  /// The obstacle type's enum value indexes m_ObstaclesList, so the Inspector order must match
  /// enum_ObstaclesType. A random variant is parented to the segment.
  /// </summary>
  private void SetObstacles (enum_ObstaclesType en_ObstaclesType, int iCurentSegment) {
    Vector3 vCurentPos = m_RoadSegment [iCurentSegment].vCurentRoadPoz; 
    int iCurentObstacele = (int)en_ObstaclesType; 
    int iObstacle = UnityEngine.Random.Range (0, m_ObstaclesList [iCurentObstacele].m_Obstacle.Length); 
    Instantiate (m_ObstaclesList [iCurentObstacele].m_Obstacle [iObstacle].m_ObstPref, vCurentPos, m_ObstaclesList [iCurentObstacele].m_Obstacle [iObstacle].m_ObstPref.transform.rotation, m_RoadSegment [iCurentSegment].m_RoadLink.transform); 
  }
  private void SetObstacles (enum_ObstaclesType en_ObstaclesType, GameObject m_Go) {
    Vector3 vCurentPos = m_Go.transform.position; 
    int iCurentObstacele = (int)en_ObstaclesType; 
    int iObstacle = UnityEngine.Random.Range (0, m_ObstaclesList [iCurentObstacele].m_Obstacle.Length); 
    Instantiate (m_ObstaclesList [iCurentObstacele].m_Obstacle [iObstacle].m_ObstPref, vCurentPos, m_ObstaclesList [iCurentObstacele].m_Obstacle [iObstacle].m_ObstPref.transform.rotation, m_Go.transform); 
  }
  /// <summary>
  /// Right-side pieces get their y rotation through TrashRoadSide.SetRotate_Y.
  /// </summary>
  private void SetTrash (int iCurentTrash, int iCurentSegment, Vector3 v_CuretnPos, bool b_Rotate, float f_Angel, bool b_Random) {
    GameObject m_Go = Instantiate (m_TrashRoadList [iCurentTrash].m_TrashPref, v_CuretnPos, m_TrashRoadList [iCurentTrash].m_TrashPref.transform.rotation, m_RoadSegment [iCurentSegment].m_RoadLink.transform); 
    if (b_Rotate) {
      m_Go.GetComponent <TrashRoadSide> ().SetRotate_Y (f_Angel, b_Random); 
    }
  }
  private void SetTrash (int iCurentTrash, GameObject mGo, Vector3 v_CuretnPos, bool b_Rotate, float f_Angel, bool b_Random) {
    GameObject m_Go = Instantiate (m_TrashRoadList [iCurentTrash].m_TrashPref, v_CuretnPos, m_TrashRoadList [iCurentTrash].m_TrashPref.transform.rotation, mGo.transform); 
    if (b_Rotate) {
      m_Go.GetComponent <TrashRoadSide> ().SetRotate_Y (f_Angel, b_Random); 
    }
  }
  /// <summary>
  /// Picks a random unit for the type, with m_RoadList indexed by enum_RoadType value. It
  /// instantiates the unit unparented at the segment's position and records the type, list index,
  /// link and special side.
  /// </summary>
  private void SetSection (enum_RoadType en_CurentRoadType, int iCurentSegment) {
    int i; 
    Vector3 vCurentPos = m_RoadSegment [iCurentSegment].vCurentRoadPoz; 
    m_RoadSegment [iCurentSegment].en_RoadType = en_CurentRoadType; 
    i = UnityEngine.Random.Range (0, m_RoadList [(int)en_CurentRoadType].m_RoadUnit.Length); 
    m_RoadSegment [iCurentSegment].i_RoadListIndex = (int)en_CurentRoadType; 
    m_RoadSegment [iCurentSegment].m_RoadLink = Instantiate (m_RoadList [(int)en_CurentRoadType].m_RoadUnit [i].m_Unit, vCurentPos, m_RoadList [(int)en_CurentRoadType].m_RoadUnit [i].m_Unit.transform.rotation); 
    m_RoadSegment [iCurentSegment].en_SpecialRoadSide = m_RoadList [(int)en_CurentRoadType].m_RoadUnit [i].en_SpecialRoadSide; 
  }
  /// <summary>
  /// Lays one mega section: a random snow unit with a random side and a loot coin obstacle, stored
  /// in the first free pool slot, or left untracked if none is free. It adds trash on one side
  /// only, and only for types other than TRASH_ONE and TRASH_LOOP.
  /// </summary>
  private void SetMegaSection (enum_RoadType en_CurentRoadType, Vector3 v_CurentPos) {
    int i; 
    i = UnityEngine.Random.Range (0, m_RoadList [(int)en_CurentRoadType].m_RoadUnit.Length); 
    GameObject m_Go = Instantiate (m_RoadList [(int)en_CurentRoadType].m_RoadUnit [i].m_Unit, v_CurentPos, m_RoadList [(int)en_CurentRoadType].m_RoadUnit [i].m_Unit.transform.rotation); 
    int iRoadSide = UnityEngine.Random.Range (0, i_RoadSideListLenght); 
    Instantiate (RoadSideList [iRoadSide], m_Go.transform.position, RoadSideList [iRoadSide].transform.rotation, m_Go.transform); 
    SetObstacles (enum_ObstaclesType.OBSTACLE_LOOT_COIN, m_Go); 
    for (int x = 0; x < m_MegaRoadSegment.Length; x = (x + 1)) {
      if (m_MegaRoadSegment [x].b_UseSegment == false) {
        m_MegaRoadSegment [x].m_RoadLink = m_Go; 
        m_MegaRoadSegment [x].vCurentRoadPoz = v_CurentPos; 
        m_MegaRoadSegment [x].b_UseSegment = true; 
        x = m_MegaRoadSegment.Length; 
      }
    }
    // Add trash
    i = UnityEngine.Random.Range (0, m_TrashRoadList.Length); 
    if ((m_TrashRoadList [i].en_TrashType != enum_TrashType.TRASH_ONE) && (m_TrashRoadList [i].en_TrashType != enum_TrashType.TRASH_LOOP)) {
      Vector3 vCurentPos = v_CurentPos; 
      iRoadSide = UnityEngine.Random.Range (0, 2); 
      if (iRoadSide == 1) {
        vCurentPos.x = (vCurentPos.x - f_TrashLineLeft); 
        SetTrash (i, m_Go, vCurentPos, false, 0, false); 
      } else {
        vCurentPos.x = (vCurentPos.x + f_TrashLineRight); 
        SetTrash (i, m_Go, vCurentPos, true, 180, false); 
      }
    }
  }
  /// <summary>
  /// First finds the first CLEAN_CENTER or CLEAN_END at or after the first segment ahead of the
  /// ball. From there, after reaching snow, the next CLEAN_CENTER, CLEAN_START or FINISH ends the
  /// search, and the mega road starts on the segment before it. It returns the b_GenMegaRoad field,
  /// so it also returns true while a mega road is already running.
  /// </summary>
  public bool StartMegaRoad (float f_CurentBallPos) {
    int i; 
    int i_StartSegment = 0; 
    bool bFound = false; 
    // Find all 
    for (i = 0; i < i_TotalRoadLenght; i = (i + 1)) {
      if (m_RoadSegment [i].vCurentRoadPoz.z > f_CurentBallPos) {
        bFound = true; 
      }
      if (bFound) {
        Debug.Log ("bFound"); 
        if ((m_RoadSegment [i].en_RoadType == enum_RoadType.ROAD_CLEAN_CENTER) || (m_RoadSegment [i].en_RoadType == enum_RoadType.ROAD_CLEAN_END)) {
          i_StartSegment = i; 
          i = i_TotalRoadLenght; 
        }
      }
    }
    // find start 
    bFound = false; 
    Debug.Log ("i_StartSegment"); 
    Debug.Log (f_CurentBallPos); 
    Debug.Log (i_StartSegment); 
    Debug.Log (i_TotalRoadLenght); 
    // A value of 0 means no start was found; index 0 is a snow start and never matches.
    if (i_StartSegment != 0) {
      for (i = i_StartSegment; i < i_TotalRoadLenght; i = (i + 1)) {
        if (m_RoadSegment [i].en_RoadType == enum_RoadType.ROAD_SNOW) {
          bFound = true; 
        }
        if (bFound) {
          Debug.Log ("bFound"); 
          if ((m_RoadSegment [i].en_RoadType == enum_RoadType.ROAD_CLEAN_CENTER) || (m_RoadSegment [i].en_RoadType == enum_RoadType.ROAD_CLEAN_START) || (m_RoadSegment [i].en_RoadType == enum_RoadType.ROAD_FINISH)) {
            b_GenMegaRoad = true; 
            i_StartMegaRoad = i - 1; 
            f_MegaRoadStartShift = m_RoadSegment [i_StartMegaRoad].vCurentRoadPoz.z; 
            f_MegaRoadShift = 0; 
            i_MegaRoadShiftOldCount = -1; 
            i_MegaRoadShiftCount = 0; 
            i = i_TotalRoadLenght; 
          }
        }
      }
    }
    return b_GenMegaRoad; 
  }
}
