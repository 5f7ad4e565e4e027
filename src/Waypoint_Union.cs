using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A walker's route: the waypoints in order, each with its type.
/// </summary>
public class Waypoint_Union : MonoBehaviour
{
	[System.Serializable]
	public class WayPoint
	{
		public Transform t_Waypoint_Node;
		public enum_WayPointType en_WayPointType;
	}

	public List<WayPoint> WayPointsList;
}
