/// <summary>
/// Value type holding profile options and an array of structPlayerData. Copying the struct copies
/// only the array reference, so both copies share the same player entries, and in a default
/// instance that array is null.
/// </summary>
public struct structProFileData
    {
        public int iUseCurentProfile;
        public int iCurentPlayer;

        public int OPTONS_iAntiAliasing;
        public int OPTONS_iFullScren;
        public int OPTONS_iVibration;
        public int OPTONS_iScrHeight;

        public double OPTONS_dAspectRatio;
        public double OPTONS_dSoundVol;
        public double OPTONS_dMusicVol;
        public double OPTONS_dSFXVol;
        public double OPTONS_Sensitivity;

        public double OPTONS_Rezerv_02;
        public double OPTONS_Rezerv_03;
        public double OPTONS_Rezerv_04;

        public structPlayerData[] strPlayerData;
        

    }
