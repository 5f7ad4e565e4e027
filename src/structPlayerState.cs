/// <summary>
/// Its one field is static, so instances hold no data and all code shares a single iLevel.
/// </summary>
internal struct structPlayerState
    {
        public static int iLevel;

    }
