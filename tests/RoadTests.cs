/*
 * Checks, for eight seeds, the road that a new run builds: 21 segments laid 8 units apart along z,
 * snow first and the finish last, and rules for where ramps, walls and debris may sit next to snow
 * and clean segments. Has<T> looks for a component anywhere under a segment's road link.
 */
using UnityEngine;
using Xunit;

public class RoadTests
{
    static bool Has<T>(RoadSegment segment) { return segment.m_RoadLink.GetComponentInChildren<T>() != null; }

    [Fact]
    public void TheRoadRunsFromSnowToTheFinishWithPropsObstaclesAndDebris()
    {
        int ramps = 0, walls = 0, debris = 0;
        // Each seed gets a new run, and Play.Start seeds Unity's random state with it, so eight
        // different roads are checked.
        for (int seed = 1; seed <= 8; seed++)
        {
            Play.Start(seed: seed);
            RoadSegment[] road = Play.Road.m_RoadSegment;
            Assert.Equal(21, road.Length);
            Assert.Equal(enum_RoadType.ROAD_SNOW, road[0].en_RoadType);
            Assert.Equal(enum_RoadType.ROAD_FINISH, road[20].en_RoadType);
            Assert.True(Has<NextLevel>(road[20]));
            for (int i = 0; i < 21; i++)
            {
                // Segment i sits at z = 8 * i, so the finish at index 20 sits at z = 160.
                Assert.Equal(new Vector3(0f, 0f, 8f * i), road[i].m_RoadLink.transform.position);
                enum_RoadType type = road[i].en_RoadType;
                Assert.True(i == 20 || type != enum_RoadType.ROAD_FINISH);
                Assert.Equal(i < 20, Has<Destroyable>(road[i]));
                // Index i + 1 stays in range because segment 20 is the finish, never a clean
                // start.
                if (type == enum_RoadType.ROAD_CLEAN_START) Assert.NotEqual(enum_RoadType.ROAD_SNOW, road[i + 1].en_RoadType);
                // Index i - 1 stays in range because segment 0 is snow.
                if (type == enum_RoadType.ROAD_CLEAN || type == enum_RoadType.ROAD_CLEAN_END) Assert.NotEqual(enum_RoadType.ROAD_SNOW, road[i - 1].en_RoadType);
                bool clean = type != enum_RoadType.ROAD_SNOW;
                if (Has<TrashRoadSide>(road[i])) { debris++; Assert.False(clean); }
                if (Has<WallTrigers>(road[i])) { walls++; Assert.False(clean); }
                // A ramp sits on snow, right after snow and right before a clean start or clean
                // centre.
                if (Has<RoadBumps>(road[i]))
                {
                    ramps++;
                    Assert.False(clean);
                    Assert.Equal(enum_RoadType.ROAD_SNOW, road[i - 1].en_RoadType);
                    Assert.Contains(road[i + 1].en_RoadType, new[] { enum_RoadType.ROAD_CLEAN_START, enum_RoadType.ROAD_CLEAN_CENTER });
                }
            }
        }
        // The counts add up over all eight seeds, so each kind must appear in at least one road,
        // not in every road.
        Assert.True(ramps > 0 && walls > 0 && debris > 0);
    }
}
