/*
 * Inspector-serialized records used by RoadHandler: RoadList groups the road prefab units for one
 * road type, RoadSegment holds one placed segment's position, type and instance, and the obstacle
 * and trash classes pair prefabs with their kinds.
 */
using UnityEngine;

[System.Serializable]
public class RoadUnit
{
	public GameObject m_Unit;
	public int i_Probability;
	public enum_SpecialRoadSide en_SpecialRoadSide;
	public bool b_UseTrash;
}
[System.Serializable]
public class RoadList
{
	public RoadUnit[] m_RoadUnit;
	public float f_TrashLineLeft;
	public float f_TrashLineRight;
	public enum_RoadType en_RoadType;
	public float f_SegmentLenght = 8;

}
[System.Serializable]
public class RoadSegment
{
	public bool b_UseSegment;
	public Vector3 vCurentRoadPoz;
	/// <summary>
	/// The spawned segment object; sides, obstacles and trash are parented to it, so destroying it
	/// removes them too.
	/// </summary>
	public GameObject m_RoadLink;
	public int i_RoadIndex;
	public int i_RoadListIndex;
	public bool b_RenderSegment = true;
	public enum_RoadType en_RoadType;
	public enum_SpecialRoadSide en_SpecialRoadSide;
}

[System.Serializable]
public class Obstacle
{
	public GameObject m_ObstPref;
}

[System.Serializable]
public class TrashRoad
{
	public GameObject m_TrashPref;
	public enum_TrashType en_TrashType;
}

[System.Serializable]
public class ObstaclesList
{
	public enum_ObstaclesType en_ObstaclesType;
	public Obstacle[] m_Obstacle;
	int i_ObstNum;
}
