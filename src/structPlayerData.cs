/// <summary>
/// Mutable value type holding one player's name plus int counters, options and flags. It has no
/// methods, so any rule on valid values is kept by the code using it. As a struct it is copied on
/// assignment, so changing a local copy of an array element leaves the array unchanged until the
/// copy is written back. A default instance has a null name and every int set to zero. The bonus
/// fields start at 02, while the helpful and collect-part groups run from 01 to 10.
/// </summary>
public struct structPlayerData
    {
        public string sPlayerName;
        public int iUseCurentSlot;
        public int iGameFail;
        public int iDifficult;
        public int iScoress;
        public int iCoins;
        public int iShowHelp;

        public int iUpdateHut;

        public int iTopScores;
        public int iCurentLife;
        public int i_FerstStart;

        public int i_TimeLimit;

        public int iGameWiner;
        
        public int i_Car;
        public int i_TotalLevelCount;
        public int i_CurentLevel;
        public int i_CurentSubLevel;
        public int i_SelectCar;

        public int iBonus02;
        public int iBonus03;
        public int iBonus04;
        public int iBonus05;
        public int iBonus06;
        public int iBonus07;
        public int iBonus08;
        public int iBonus09;
        public int iBonus10;

        public int iShowHelpful_01;
        public int iShowHelpful_02;
        public int iShowHelpful_03;
        public int iShowHelpful_04;
        public int iShowHelpful_05;
        public int iShowHelpful_06;
        public int iShowHelpful_07;
        public int iShowHelpful_08;
        public int iShowHelpful_09;
        public int iShowHelpful_10;

        public int iItemCollectParts_01;
        public int iItemCollectParts_02;
        public int iItemCollectParts_03;
        public int iItemCollectParts_04;
        public int iItemCollectParts_05;
        public int iItemCollectParts_06;
        public int iItemCollectParts_07;
        public int iItemCollectParts_08;
        public int iItemCollectParts_09;
        public int iItemCollectParts_10;
    }
