/*
 * Drives NPC and player walkers along routes and checks the order of their target waypoints, their
 * waiting state and the clips they play. Route builds the node list; Walker assembles an inactive
 * object with a NavMeshAgent, the walker, and a child holding an Animation and a manager, then
 * activates it. Clip reads the name of the clip playing on that child.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class WalkerTests
{
    static Waypoint_Union Route(params enum_WayPointType[] types)
    {
        Waypoint_Union route = new GameObject("Route").AddComponent<Waypoint_Union>();
        for (int i = 0; i < types.Length; i++)
        {
            GameObject node = new GameObject("Node_" + i);
            // Node i sits at x = 4 * i, so a three-node route ends at x = 8.
            node.transform.position = new Vector3(4f * i, 0f, 0f);
            route.WayPointsList.Add(new Waypoint_Union.WayPoint { t_Waypoint_Node = node.transform, en_WayPointType = types[i] });
        }
        return route;
    }

    /// <summary>A walker with its agent and, on a child, its animation and manager.</summary>
    static T Walker<T, TManager>(Waypoint_Union route) where T : Component where TManager : Npc_EnemyManager
    {
        GameObject go = new GameObject("Walker");
        // The object stays inactive while its parts are added and is activated only after the
        // route and the manager are in place.
        go.SetActive(false);
        go.AddComponent<NavMeshAgent>();
        T walker = go.AddComponent<T>();
        // Set by reflection because T is only known as a Component; T must have a public
        // m_Waypoint_Union field or this call throws.
        walker.GetType().GetField("m_Waypoint_Union").SetValue(walker, route);
        GameObject body = new GameObject("Body");
        body.transform.parent = go.transform;
        body.AddComponent<Animation>();
        TManager manager = body.AddComponent<TManager>();
        // Each AnimationSet field of the manager gets its own field name as clip name, so the
        // names asserted below, such as "idle_00" or "hi_01", are the names of those fields.
        foreach (var field in typeof(Npc_EnemyManager).GetFields())
            if (field.GetValue(manager) is Npc_EnemyManager.AnimationSet set) set.s_AnimationName = field.Name;
        go.SetActive(true);
        return walker;
    }

    static string Clip(Component walker) { return walker.GetComponentInChildren<Animation>().m_PlayingName; }

    [Fact]
    public void AnNpcWalksToAWaitingPointIdlesThenGreets()
    {
        Play.Start();
        Npc_AI npc = Walker<Npc_AI, Npc_EnemyManager>(Route(enum_WayPointType.WAIPOINT_DEFAULT, enum_WayPointType.WAIPOINT_WAITING, enum_WayPointType.WAIPOINT_DEFAULT));
        npc.bLoopWayPoint = true;
        Play.Frames(60);

        // After 60 frames the NPC has stopped near the waiting node at x = 4, at most 0.7 units
        // short, and its target has already moved on to index 2.
        Assert.Equal(enum_NpcAiState.NPC_AI_WAIT, npc.en_NpcAiState);
        Assert.True(npc.GetComponent<NavMeshAgent>().isStopped);
        Assert.InRange(npc.transform.position.x, 3.3f, 4f);
        Assert.Equal(2, npc.iCurWayPoint);
        List<string> clips = new List<string> { Clip(npc) };
        // Only changes of clip are kept, so the list is the sequence of distinct clips over 250
        // frames.
        for (int i = 0; i < 250; i++)
        {
            Play.Frames(1);
            if (Clip(npc) != clips[clips.Count - 1]) clips.Add(Clip(npc));
        }
        Assert.Equal(new[] { "idle_00", "idle_01", "idle_02", "idle_03", "hi_02", "idle_00" }, clips);

        Play.Frames(260);
        Assert.Equal("hi_01", Clip(npc));
        // Once the greeting has played, the manager is no longer free to greet and the NPC is back
        // in its default state.
        Assert.False(npc.m_EnemyManager.b_FreeFor_Hi);
        Assert.Equal(enum_NpcAiState.NPC_AI_DEFAULT, npc.en_NpcAiState);
    }

    [Fact]
    public void RoutesLoopOrGoBackAndForthAndThePlayerGreetsAgainAfterEachWait()
    {
        Play.Start();
        enum_WayPointType plain = enum_WayPointType.WAIPOINT_DEFAULT;
        Npc_AI npc = Walker<Npc_AI, Npc_EnemyManager>(Route(plain, plain, plain));
        Player_AI player = Walker<Player_AI, Player_Manager>(Route(plain, plain, enum_WayPointType.WAIPOINT_WAITING));
        List<int> npcTargets = new List<int>();
        List<int> playerTargets = new List<int>();
        for (int i = 0; i < 240; i++)
        {
            Play.Frames(1);
            if (npcTargets.Count == 0 || npcTargets[npcTargets.Count - 1] != npc.iCurWayPoint) npcTargets.Add(npc.iCurWayPoint);
            if (playerTargets.Count == 0 || playerTargets[playerTargets.Count - 1] != player.iCurWayPoint) playerTargets.Add(player.iCurWayPoint);
        }
        // Without bLoopWayPoint the NPC goes back and forth along its route; only the first six
        // targets are compared.
        Assert.Equal(new[] { 1, 2, 1, 0, 1, 2 }, npcTargets.GetRange(0, 6));
        // The player's last node is a waiting point; its target wraps from 2 to 0 and stays there
        // while it waits.
        Assert.Equal(new[] { 1, 2, 0 }, playerTargets);

        Assert.Equal(enum_PlayerAiState.PLAYER_AI_WAIT, player.en_PlayerAiState);
        int greetings = 0;
        string clip = Clip(player);
        for (int i = 0; i < 1800; i++)
        {
            Play.Frames(1);
            // Only a switch into "hi_01" counts, so a greeting held over several frames counts
            // once.
            if (Clip(player) != clip && Clip(player) == "hi_01") greetings++;
            clip = Clip(player);
        }
        Assert.True(greetings >= 2);
        Assert.Equal(enum_PlayerAiState.PLAYER_AI_WAIT, player.en_PlayerAiState);
    }
}
