using UnityEngine;

/// <summary>
/// The levels in play order; ProFile's i_CurentLevel indexes m_QuestList.
/// </summary>
public class QuestHandler : MonoBehaviour
{
	[System.Serializable]
	public class Quest
	{
		/// <summary>
		/// Name of the scene that holds this level.
		/// </summary>
		public string s_Level;
	}

	public static QuestHandler instance;
	public Quest[] m_QuestList;

	void Awake()
	{
		instance = this;
	}
}
