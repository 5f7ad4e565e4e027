/// <summary>
/// The single member TYPE_COIN equals 0, so any default enumLootType value is TYPE_COIN.
/// </summary>
public enum enumLootType
	{
		TYPE_COIN				= 0
	}
