/// <summary>
/// Animates the player walker as Npc_EnemyManager does an NPC; enum_PlayerAiState matches
/// enum_NpcAiState one for one.
/// </summary>
public class Player_Manager : Npc_EnemyManager
{
	public void SetPlayerAiAnimState(enum_PlayerAiState en_CurentPlayerAiState)
	{
		SetNpcAiAnimState ((enum_NpcAiState)en_CurentPlayerAiState);
	}
}
