/// <summary>
/// Obstacle kinds; coin pickups count as obstacles here.
/// </summary>
public enum enum_ObstaclesType
    {
        OBSTACLE_SPRINGBOARD    = 0,
        OBSTACLE_WALL           = 1,
        OBSTACLE_LOOT_COIN      = 2

    }
