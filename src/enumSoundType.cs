/// <summary>
/// Twelve sound identifiers with consecutive explicit values from 0 to 11. A new member given an
/// existing number would compare equal to that member.
/// </summary>
public enum enumSoundType
	{
		SOUND_MENU_TOGLE		= 0,
		SET_GAME				= 1,
		START_GAME				= 2,
		LEVEL_COMPLITE			= 3,
		LEVEL_FAIL				= 4,
		GAME_MISION_COMPLITE	= 5,
		HUD_RESULTS             = 6,

		LOOT_COIN               = 7,

	    NEXT_LEVEL_BALL         = 8,
	    LAUNCH_BALL             = 9,
	    LAUNCH_MEGA_BALL     = 10,

	    CRACH_BLADE          = 11

    }
