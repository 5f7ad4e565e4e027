/// <summary>
/// Both fields are static, so every instance shares one pair of timing values.
/// </summary>
internal struct str_LevelStatistic
    {
        public static float fSpendTime;
        public static float fStartTime;
        
    }
