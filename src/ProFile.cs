/*
 * Keeps the game's settings and player progress in one static profile record, loads it from
 * storage the first time the class is used, and writes it back on request. The static constructor
 * fills the record with defaults, keeps slot 0 as the reset template, and then loads.
 * iCurenSaveSistem decides whether LoadProFile and SaveProFile use a binary file (0) or Unity
 * PlayerPrefs (1). Game code works on str_PlayerData, a copy of the slot at iCurentPlayer.
 * LoadCurentPlayer fills that copy from the array, and SaveCurentPlayer must put it back before
 * SaveProFile, because both save paths read only the array.
 */
using System;
using System.IO;
using UnityEngine;

public static class ProFile
{
    /// <summary>
    /// Number of player slots. It sets the array length in the constructor and bounds the binary
    /// read and write loops. It is 1, so the only valid slot index is 0.
    /// </summary>
    private static int NUM_SAVE_BLOOKS;
    /// <summary>
    /// Selects the storage backend: 0 is the binary file and 1 is PlayerPrefs. With any other
    /// value, LoadProFile and SaveProFile do nothing.
    /// </summary>
    private static int iCurenSaveSistem;
    /// <summary>
    /// Working copy of the current slot. structPlayerData is a value type, since the constructor
    /// sets fields on fresh array elements without creating them. Assigning it copies, so edits
    /// here leave the array unchanged until SaveCurentPlayer runs.
    /// </summary>
    public static structPlayerData str_PlayerData;
    /// <summary>
    /// The full persisted record: options plus the slot array. Only this record is read by the save
    /// paths and filled by the load paths.
    /// </summary>
    public static structProFileData str_ProFileData;
    /// <summary>
    /// Default slot values, taken from slot 0 by the constructor before any load. It therefore
    /// holds constructor defaults and never loaded progress.
    /// </summary>
    public static structPlayerData str_ResetPlayerData;
    public static string sGameName;
    /// <summary>
    /// Folder for the binary file. Like sGameName, it is set only when iCurenSaveSistem is 0 at
    /// construction.
    /// </summary>
    public static string sCurentDirectory;
    /// <summary>
    /// Full path of the binary profile file, used by both Ios_ methods. It stays null under the
    /// PlayerPrefs backend, where those methods are not dispatched.
    /// </summary>
    private static string sCurentPat;
    
    /// <summary>
    /// Runs once, before the first use of any ProFile member. Touching the class therefore loads
    /// the stored profile as a side effect.
    /// </summary>
    static ProFile()
    {
        NUM_SAVE_BLOOKS = 1;
        iCurenSaveSistem = 1;
        // iCurenSaveSistem was just set to 1, so this block is skipped and the path fields keep
        // their null default.
        if (iCurenSaveSistem == 0)
        {
            sGameName = "/HuperCasual_01";
            sCurentDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + sGameName;
            sCurentPat = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + sGameName + "/ProFile.dat";
        }
        // Allocates the slot array before any field of it is written. The loop below and both load
        // paths index into it.
        str_ProFileData.strPlayerData = new structPlayerData[NUM_SAVE_BLOOKS];
        str_ProFileData.iUseCurentProfile = 0;
        str_ProFileData.iCurentPlayer = 0;
        str_ProFileData.OPTONS_iAntiAliasing = 0;
        str_ProFileData.OPTONS_iFullScren = 0;
        str_ProFileData.OPTONS_iVibration = 1;
        str_ProFileData.OPTONS_iScrHeight = 768;
        str_ProFileData.OPTONS_dAspectRatio = 1.3329999446868896;
        str_ProFileData.OPTONS_dSoundVol = 1;
        str_ProFileData.OPTONS_dMusicVol = 1;
        str_ProFileData.OPTONS_dSFXVol = 1;
        str_ProFileData.OPTONS_Sensitivity = 18;
        str_ProFileData.OPTONS_Rezerv_02 = 0;
        str_ProFileData.OPTONS_Rezerv_03 = 0;
        str_ProFileData.OPTONS_Rezerv_04 = 0;
        // Gives each slot a full set of defaults. For example, index 0 is named "Player_0", starts
        // with iCurentLife 4, iDifficult 1 and i_TotalLevelCount 1, and has every bonus, helpful
        // and collect-parts counter at 0.
        for (int i = 0; i < NUM_SAVE_BLOOKS; i++)
        {
            str_ProFileData.strPlayerData[i].sPlayerName = "Player_" + i;
            str_ProFileData.strPlayerData[i].iUseCurentSlot = 0;
            str_ProFileData.strPlayerData[i].iGameFail = 0;
            str_ProFileData.strPlayerData[i].iDifficult = 1;
            str_ProFileData.strPlayerData[i].iTopScores = 0;
            str_ProFileData.strPlayerData[i].i_TotalLevelCount = 1;
            str_ProFileData.strPlayerData[i].iScoress = 0;
            str_ProFileData.strPlayerData[i].i_CurentLevel = 0;
            str_ProFileData.strPlayerData[i].iCoins = 0;
            str_ProFileData.strPlayerData[i].iShowHelp = 1;
            str_ProFileData.strPlayerData[i].iUpdateHut = 0;
            str_ProFileData.strPlayerData[i].iCurentLife = 4;
            str_ProFileData.strPlayerData[i].i_FerstStart = 0;
            str_ProFileData.strPlayerData[i].i_TimeLimit = 1;
            str_ProFileData.strPlayerData[i].iGameWiner = 0;
            str_ProFileData.strPlayerData[i].i_CurentSubLevel = 0;
            str_ProFileData.strPlayerData[i].i_Car = 0;
            str_ProFileData.strPlayerData[i].i_SelectCar = 0;
            str_ProFileData.strPlayerData[i].iBonus02 = 0;
            str_ProFileData.strPlayerData[i].iBonus03 = 0;
            str_ProFileData.strPlayerData[i].iBonus04 = 0;
            str_ProFileData.strPlayerData[i].iBonus05 = 0;
            str_ProFileData.strPlayerData[i].iBonus06 = 0;
            str_ProFileData.strPlayerData[i].iBonus07 = 0;
            str_ProFileData.strPlayerData[i].iBonus08 = 0;
            str_ProFileData.strPlayerData[i].iBonus09 = 0;
            str_ProFileData.strPlayerData[i].iBonus10 = 0;
            str_ProFileData.strPlayerData[i].iShowHelpful_01 = 0;
            str_ProFileData.strPlayerData[i].iShowHelpful_02 = 0;
            str_ProFileData.strPlayerData[i].iShowHelpful_03 = 0;
            str_ProFileData.strPlayerData[i].iShowHelpful_04 = 0;
            str_ProFileData.strPlayerData[i].iShowHelpful_05 = 0;
            str_ProFileData.strPlayerData[i].iShowHelpful_06 = 0;
            str_ProFileData.strPlayerData[i].iShowHelpful_07 = 0;
            str_ProFileData.strPlayerData[i].iShowHelpful_08 = 0;
            str_ProFileData.strPlayerData[i].iShowHelpful_09 = 0;
            str_ProFileData.strPlayerData[i].iShowHelpful_10 = 0;
            str_ProFileData.strPlayerData[i].iItemCollectParts_01 = 0;
            str_ProFileData.strPlayerData[i].iItemCollectParts_02 = 0;
            str_ProFileData.strPlayerData[i].iItemCollectParts_03 = 0;
            str_ProFileData.strPlayerData[i].iItemCollectParts_04 = 0;
            str_ProFileData.strPlayerData[i].iItemCollectParts_05 = 0;
            str_ProFileData.strPlayerData[i].iItemCollectParts_06 = 0;
            str_ProFileData.strPlayerData[i].iItemCollectParts_07 = 0;
            str_ProFileData.strPlayerData[i].iItemCollectParts_08 = 0;
            str_ProFileData.strPlayerData[i].iItemCollectParts_09 = 0;
            str_ProFileData.strPlayerData[i].iItemCollectParts_10 = 0;
        }
        // Must come before the load calls. Taken afterwards, the reset template would capture the
        // player's saved progress instead of the defaults.
        SetResetPlayerData();
        LoadCurentPlayer();
        LoadProFile();
    }

    public static void InitProFile()
    {
    }

    /// <summary>
    /// Dispatches on iCurenSaveSistem. Exactly one branch runs for 0 or 1, and both branches end by
    /// refreshing str_PlayerData from the loaded slot.
    /// </summary>
    public static void LoadProFile()
    {
        if (iCurenSaveSistem == 0) Ios_LoadProFile();
        if (iCurenSaveSistem == 1) PlayerPrefs_LoadProFile();
    }

    public static void PlayerPrefs_LoadProFile()
    {
        // This marker key separates a first run from a returning one. While it exists, every field
        // is read back. Any key that is missing despite the marker comes back as PlayerPrefs'
        // default of 0, 0.0 or "", and does not keep the constructor default. For example,
        // iCurentLife would be 0 and not 4.
        if (PlayerPrefs.HasKey("RuneStonenQuest_2_Ver"))
        {
            // The key strings are the stored names, and several do not match the field they hold,
            // such as "Ad_iScrWidth" holding vibration and "Ad_Bo01" holding i_SelectCar. Renaming
            // a key here or in PlayerPrefs_SaveProFile makes existing saves load as 0.
            str_ProFileData.iUseCurentProfile = PlayerPrefs.GetInt("Ad_iUse");
            str_ProFileData.iCurentPlayer = PlayerPrefs.GetInt("Ad_iCurentPlayer");
            str_ProFileData.OPTONS_iAntiAliasing = PlayerPrefs.GetInt("Ad_iVideoMode");
            str_ProFileData.OPTONS_iFullScren = PlayerPrefs.GetInt("Ad_iFullScren");
            // The same key is written in PlayerPrefs_SaveProFile, so both sides must change
            // together.
            str_ProFileData.OPTONS_iVibration = PlayerPrefs.GetInt("Ad_iScrWidth");
            str_ProFileData.OPTONS_iScrHeight = PlayerPrefs.GetInt("Ad_iScrHeight");
            str_ProFileData.OPTONS_dAspectRatio = PlayerPrefs.GetFloat("Ad_dAspectRatio");
            str_ProFileData.OPTONS_dSoundVol = PlayerPrefs.GetFloat("Ad_dSoundVol");
            str_ProFileData.OPTONS_dMusicVol = PlayerPrefs.GetFloat("Ad_dMusicVol");
            str_ProFileData.OPTONS_dSFXVol = PlayerPrefs.GetFloat("Ad_dSFXVol");
            str_ProFileData.OPTONS_Sensitivity = PlayerPrefs.GetFloat("Ad_Rezerv_01");
            str_ProFileData.OPTONS_Rezerv_02 = PlayerPrefs.GetFloat("Ad_Rezerv_02");
            str_ProFileData.OPTONS_Rezerv_03 = PlayerPrefs.GetFloat("Ad_Rezerv_03");
            str_ProFileData.OPTONS_Rezerv_04 = PlayerPrefs.GetFloat("Ad_Rezerv_04");
            // The PlayerPrefs path reads and writes only index 0, whatever NUM_SAVE_BLOOKS is.
            // With more slots, the others would keep their constructor defaults under this
            // backend.
            str_ProFileData.strPlayerData[0].sPlayerName = PlayerPrefs.GetString("Ad_sPlayerName");
            str_ProFileData.strPlayerData[0].iUseCurentSlot = PlayerPrefs.GetInt("Ad_Reserv_05");
            str_ProFileData.strPlayerData[0].iGameFail = PlayerPrefs.GetInt("Ad_iUseCurSl");
            str_ProFileData.strPlayerData[0].iDifficult = PlayerPrefs.GetInt("Ad_iDiff");
            str_ProFileData.strPlayerData[0].iTopScores = PlayerPrefs.GetInt("Ad_SpeedLimit");
            str_ProFileData.strPlayerData[0].i_TotalLevelCount = PlayerPrefs.GetInt("Ad_CurLevel");
            str_ProFileData.strPlayerData[0].iScoress = PlayerPrefs.GetInt("Ad_iScoress");
            str_ProFileData.strPlayerData[0].i_CurentLevel = PlayerPrefs.GetInt("Ad_i_CurentLevel");
            str_ProFileData.strPlayerData[0].iCoins = PlayerPrefs.GetInt("Ad_iCoins");
            str_ProFileData.strPlayerData[0].iShowHelp = PlayerPrefs.GetInt("Ad_iShowHelp");
            str_ProFileData.strPlayerData[0].iUpdateHut = PlayerPrefs.GetInt("Ad_UpdateHut");
            str_ProFileData.strPlayerData[0].iCurentLife = PlayerPrefs.GetInt("Ad_Reserv_03");
            str_ProFileData.strPlayerData[0].i_FerstStart = PlayerPrefs.GetInt("Ad_Reserv_04");
            str_ProFileData.strPlayerData[0].i_TimeLimit = PlayerPrefs.GetInt("Ad_Reserv_06");
            str_ProFileData.strPlayerData[0].iGameWiner = PlayerPrefs.GetInt("Ad_Reserv_07");
            str_ProFileData.strPlayerData[0].i_CurentSubLevel = PlayerPrefs.GetInt("Ad_i_CurentSubLevel");
            str_ProFileData.strPlayerData[0].i_Car = PlayerPrefs.GetInt("Ad_i_Car");
            str_ProFileData.strPlayerData[0].i_SelectCar = PlayerPrefs.GetInt("Ad_Bo01");
            str_ProFileData.strPlayerData[0].iBonus02 = PlayerPrefs.GetInt("Ad_Bo02");
            str_ProFileData.strPlayerData[0].iBonus03 = PlayerPrefs.GetInt("Ad_Bo03");
            str_ProFileData.strPlayerData[0].iBonus04 = PlayerPrefs.GetInt("Ad_Bo04");
            str_ProFileData.strPlayerData[0].iBonus05 = PlayerPrefs.GetInt("Ad_Bo05");
            str_ProFileData.strPlayerData[0].iBonus06 = PlayerPrefs.GetInt("Ad_Bo06");
            str_ProFileData.strPlayerData[0].iBonus07 = PlayerPrefs.GetInt("Ad_Bo07");
            str_ProFileData.strPlayerData[0].iBonus08 = PlayerPrefs.GetInt("Ad_Bo08");
            str_ProFileData.strPlayerData[0].iBonus09 = PlayerPrefs.GetInt("Ad_Bo09");
            str_ProFileData.strPlayerData[0].iBonus10 = PlayerPrefs.GetInt("Ad_Bo10");
            str_ProFileData.strPlayerData[0].iShowHelpful_01 = PlayerPrefs.GetInt("Ad_UnloLe_01");
            str_ProFileData.strPlayerData[0].iShowHelpful_02 = PlayerPrefs.GetInt("Ad_UnloLe_02");
            str_ProFileData.strPlayerData[0].iShowHelpful_03 = PlayerPrefs.GetInt("Ad_UnloLe_03");
            str_ProFileData.strPlayerData[0].iShowHelpful_04 = PlayerPrefs.GetInt("Ad_UnloLe_04");
            str_ProFileData.strPlayerData[0].iShowHelpful_05 = PlayerPrefs.GetInt("Ad_UnloLe_05");
            str_ProFileData.strPlayerData[0].iShowHelpful_06 = PlayerPrefs.GetInt("Ad_UnloLe_06");
            str_ProFileData.strPlayerData[0].iShowHelpful_07 = PlayerPrefs.GetInt("Ad_UnloLe_07");
            str_ProFileData.strPlayerData[0].iShowHelpful_08 = PlayerPrefs.GetInt("Ad_UnloLe_08");
            str_ProFileData.strPlayerData[0].iShowHelpful_09 = PlayerPrefs.GetInt("Ad_UnloLe_09");
            str_ProFileData.strPlayerData[0].iShowHelpful_10 = PlayerPrefs.GetInt("Ad_UnloLe_10");
            str_ProFileData.strPlayerData[0].iItemCollectParts_01 = PlayerPrefs.GetInt("Ad_ItCoPa_01");
            str_ProFileData.strPlayerData[0].iItemCollectParts_02 = PlayerPrefs.GetInt("Ad_ItCoPa_02");
            str_ProFileData.strPlayerData[0].iItemCollectParts_03 = PlayerPrefs.GetInt("Ad_ItCoPa_03");
            str_ProFileData.strPlayerData[0].iItemCollectParts_04 = PlayerPrefs.GetInt("Ad_ItCoPa_04");
            str_ProFileData.strPlayerData[0].iItemCollectParts_05 = PlayerPrefs.GetInt("Ad_ItCoPa_05");
            str_ProFileData.strPlayerData[0].iItemCollectParts_06 = PlayerPrefs.GetInt("Ad_ItCoPa_06");
            str_ProFileData.strPlayerData[0].iItemCollectParts_07 = PlayerPrefs.GetInt("Ad_ItCoPa_07");
            str_ProFileData.strPlayerData[0].iItemCollectParts_08 = PlayerPrefs.GetInt("Ad_ItCoPa_08");
            str_ProFileData.strPlayerData[0].iItemCollectParts_09 = PlayerPrefs.GetInt("Ad_ItCoPa_09");
            str_ProFileData.strPlayerData[0].iItemCollectParts_10 = PlayerPrefs.GetInt("Ad_ItCoPa_10");
        }
        else
        {
            // First run: set the marker and save the constructor defaults at once.
            // PlayerPrefs.Save at the end of the save path commits the marker and the values
            // together, so the next launch takes the read branch.
            PlayerPrefs.SetInt("RuneStonenQuest_2_Ver", 1);
            SaveProFile();
        }
        // Refreshes the working copy from the slot that was just loaded. iCurentPlayer comes from
        // storage here, so it must be 0 while there is one slot, or the array index throws.
        LoadCurentPlayer();
    }

    public static void PlayerPrefs_SaveProFile()
    {
        // Writes every field under the same keys PlayerPrefs_LoadProFile reads, so the two methods
        // form one key map and must stay in step.
        PlayerPrefs.SetInt("Ad_iUse", str_ProFileData.iUseCurentProfile);
        PlayerPrefs.SetInt("Ad_iCurentPlayer", str_ProFileData.iCurentPlayer);
        PlayerPrefs.SetInt("Ad_iVideoMode", str_ProFileData.OPTONS_iAntiAliasing);
        PlayerPrefs.SetInt("Ad_iFullScren", str_ProFileData.OPTONS_iFullScren);
        PlayerPrefs.SetInt("Ad_iScrWidth", str_ProFileData.OPTONS_iVibration);
        PlayerPrefs.SetInt("Ad_iScrHeight", str_ProFileData.OPTONS_iScrHeight);
        // PlayerPrefs holds only floats, so each double option is narrowed here and widened again
        // on load. A value that a float cannot hold exactly drifts: a volume of 0.1 comes back as
        // about 0.10000000149.
        PlayerPrefs.SetFloat("Ad_dAspectRatio", (float) str_ProFileData.OPTONS_dAspectRatio);
        PlayerPrefs.SetFloat("Ad_dSoundVol", (float) str_ProFileData.OPTONS_dSoundVol);
        PlayerPrefs.SetFloat("Ad_dMusicVol", (float) str_ProFileData.OPTONS_dMusicVol);
        PlayerPrefs.SetFloat("Ad_dSFXVol", (float) str_ProFileData.OPTONS_dSFXVol);
        PlayerPrefs.SetFloat("Ad_Rezerv_01", (float) str_ProFileData.OPTONS_Sensitivity);
        PlayerPrefs.SetFloat("Ad_Rezerv_02", (float) str_ProFileData.OPTONS_Rezerv_02);
        PlayerPrefs.SetFloat("Ad_Rezerv_03", (float) str_ProFileData.OPTONS_Rezerv_03);
        PlayerPrefs.SetFloat("Ad_Rezerv_04", (float) str_ProFileData.OPTONS_Rezerv_04);
        PlayerPrefs.SetString("Ad_sPlayerName", str_ProFileData.strPlayerData[0].sPlayerName);
        PlayerPrefs.SetInt("Ad_Reserv_05", str_ProFileData.strPlayerData[0].iUseCurentSlot);
        PlayerPrefs.SetInt("Ad_iUseCurSl", str_ProFileData.strPlayerData[0].iGameFail);
        PlayerPrefs.SetInt("Ad_iDiff", str_ProFileData.strPlayerData[0].iDifficult);
        PlayerPrefs.SetInt("Ad_SpeedLimit", str_ProFileData.strPlayerData[0].iTopScores);
        PlayerPrefs.SetInt("Ad_CurLevel", str_ProFileData.strPlayerData[0].i_TotalLevelCount);
        PlayerPrefs.SetInt("Ad_iScoress", str_ProFileData.strPlayerData[0].iScoress);
        PlayerPrefs.SetInt("Ad_i_CurentLevel", str_ProFileData.strPlayerData[0].i_CurentLevel);
        PlayerPrefs.SetInt("Ad_iCoins", str_ProFileData.strPlayerData[0].iCoins);
        PlayerPrefs.SetInt("Ad_iShowHelp", str_ProFileData.strPlayerData[0].iShowHelp);
        PlayerPrefs.SetInt("Ad_UpdateHut", str_ProFileData.strPlayerData[0].iUpdateHut);
        PlayerPrefs.SetInt("Ad_Reserv_03", str_ProFileData.strPlayerData[0].iCurentLife);
        PlayerPrefs.SetInt("Ad_Reserv_04", str_ProFileData.strPlayerData[0].i_FerstStart);
        PlayerPrefs.SetInt("Ad_Reserv_06", str_ProFileData.strPlayerData[0].i_TimeLimit);
        PlayerPrefs.SetInt("Ad_Reserv_07", str_ProFileData.strPlayerData[0].iGameWiner);
        PlayerPrefs.SetInt("Ad_i_CurentSubLevel", str_ProFileData.strPlayerData[0].i_CurentSubLevel);
        PlayerPrefs.SetInt("Ad_i_Car", str_ProFileData.strPlayerData[0].i_Car);
        PlayerPrefs.SetInt("Ad_Bo01", str_ProFileData.strPlayerData[0].i_SelectCar);
        PlayerPrefs.SetInt("Ad_Bo02", str_ProFileData.strPlayerData[0].iBonus02);
        PlayerPrefs.SetInt("Ad_Bo03", str_ProFileData.strPlayerData[0].iBonus03);
        PlayerPrefs.SetInt("Ad_Bo04", str_ProFileData.strPlayerData[0].iBonus04);
        PlayerPrefs.SetInt("Ad_Bo05", str_ProFileData.strPlayerData[0].iBonus05);
        PlayerPrefs.SetInt("Ad_Bo06", str_ProFileData.strPlayerData[0].iBonus06);
        PlayerPrefs.SetInt("Ad_Bo07", str_ProFileData.strPlayerData[0].iBonus07);
        PlayerPrefs.SetInt("Ad_Bo08", str_ProFileData.strPlayerData[0].iBonus08);
        PlayerPrefs.SetInt("Ad_Bo09", str_ProFileData.strPlayerData[0].iBonus09);
        PlayerPrefs.SetInt("Ad_Bo10", str_ProFileData.strPlayerData[0].iBonus10);
        PlayerPrefs.SetInt("Ad_UnloLe_01", str_ProFileData.strPlayerData[0].iShowHelpful_01);
        PlayerPrefs.SetInt("Ad_UnloLe_02", str_ProFileData.strPlayerData[0].iShowHelpful_02);
        PlayerPrefs.SetInt("Ad_UnloLe_03", str_ProFileData.strPlayerData[0].iShowHelpful_03);
        PlayerPrefs.SetInt("Ad_UnloLe_04", str_ProFileData.strPlayerData[0].iShowHelpful_04);
        PlayerPrefs.SetInt("Ad_UnloLe_05", str_ProFileData.strPlayerData[0].iShowHelpful_05);
        PlayerPrefs.SetInt("Ad_UnloLe_06", str_ProFileData.strPlayerData[0].iShowHelpful_06);
        PlayerPrefs.SetInt("Ad_UnloLe_07", str_ProFileData.strPlayerData[0].iShowHelpful_07);
        PlayerPrefs.SetInt("Ad_UnloLe_08", str_ProFileData.strPlayerData[0].iShowHelpful_08);
        PlayerPrefs.SetInt("Ad_UnloLe_09", str_ProFileData.strPlayerData[0].iShowHelpful_09);
        PlayerPrefs.SetInt("Ad_UnloLe_10", str_ProFileData.strPlayerData[0].iShowHelpful_10);
        PlayerPrefs.SetInt("Ad_ItCoPa_01", str_ProFileData.strPlayerData[0].iItemCollectParts_01);
        PlayerPrefs.SetInt("Ad_ItCoPa_02", str_ProFileData.strPlayerData[0].iItemCollectParts_02);
        PlayerPrefs.SetInt("Ad_ItCoPa_03", str_ProFileData.strPlayerData[0].iItemCollectParts_03);
        PlayerPrefs.SetInt("Ad_ItCoPa_04", str_ProFileData.strPlayerData[0].iItemCollectParts_04);
        PlayerPrefs.SetInt("Ad_ItCoPa_05", str_ProFileData.strPlayerData[0].iItemCollectParts_05);
        PlayerPrefs.SetInt("Ad_ItCoPa_06", str_ProFileData.strPlayerData[0].iItemCollectParts_06);
        PlayerPrefs.SetInt("Ad_ItCoPa_07", str_ProFileData.strPlayerData[0].iItemCollectParts_07);
        PlayerPrefs.SetInt("Ad_ItCoPa_08", str_ProFileData.strPlayerData[0].iItemCollectParts_08);
        PlayerPrefs.SetInt("Ad_ItCoPa_09", str_ProFileData.strPlayerData[0].iItemCollectParts_09);
        PlayerPrefs.SetInt("Ad_ItCoPa_10", str_ProFileData.strPlayerData[0].iItemCollectParts_10);
        // Commits the values to disk at once and does not wait for Unity to do it on exit. The
        // first-run branch of the loader relies on this to save its marker.
        PlayerPrefs.Save();
    }

    public static void Ios_LoadProFile()
    {
        // A missing file means a first run and leads to the else branch, which creates and writes
        // a default file.
        if (File.Exists(sCurentPat))
        {
            // Reads the fields strictly in the order Ios_SaveProFile writes them. The format has
            // no field names or version, so a change of order, type or count on one side shifts
            // every later value.
            var binReader = new BinaryReader(File.Open(sCurentPat, FileMode.Open));
            str_ProFileData.iUseCurentProfile = binReader.ReadInt32();
            str_ProFileData.iCurentPlayer = binReader.ReadInt32();
            str_ProFileData.OPTONS_iAntiAliasing = binReader.ReadInt32();
            str_ProFileData.OPTONS_iFullScren = binReader.ReadInt32();
            str_ProFileData.OPTONS_iVibration = binReader.ReadInt32();
            str_ProFileData.OPTONS_iScrHeight = binReader.ReadInt32();
            // Each option from here on is a double of 8 bytes. With the six 4-byte ints before
            // them, the header comes to 24 + 64 = 88 bytes.
            str_ProFileData.OPTONS_dAspectRatio = binReader.ReadDouble();
            str_ProFileData.OPTONS_dSoundVol = binReader.ReadDouble();
            str_ProFileData.OPTONS_dMusicVol = binReader.ReadDouble();
            str_ProFileData.OPTONS_dSFXVol = binReader.ReadDouble();
            str_ProFileData.OPTONS_Sensitivity = binReader.ReadDouble();
            str_ProFileData.OPTONS_Rezerv_02 = binReader.ReadDouble();
            str_ProFileData.OPTONS_Rezerv_03 = binReader.ReadDouble();
            str_ProFileData.OPTONS_Rezerv_04 = binReader.ReadDouble();
            for (int i = 0; i < NUM_SAVE_BLOOKS; i++)
            {
                // Reads the length-prefixed string that BinaryWriter.Write(string) produces. The
                // default "Player_0" takes 1 length byte plus 8 bytes.
                str_ProFileData.strPlayerData[i].sPlayerName = binReader.ReadString();
                // Each slot then holds 46 Int32 values, 184 bytes. The default single-slot file is
                // 88 + 9 + 184 = 281 bytes.
                str_ProFileData.strPlayerData[i].iUseCurentSlot = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iGameFail = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iDifficult = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iTopScores = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].i_TotalLevelCount = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iScoress = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].i_CurentLevel = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iCoins = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iShowHelp = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iUpdateHut = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iCurentLife = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].i_FerstStart = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].i_TimeLimit = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iGameWiner = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].i_CurentSubLevel = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].i_Car = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].i_SelectCar = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iBonus02 = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iBonus03 = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iBonus04 = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iBonus05 = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iBonus06 = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iBonus07 = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iBonus08 = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iBonus09 = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iBonus10 = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iShowHelpful_01 = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iShowHelpful_02 = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iShowHelpful_03 = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iShowHelpful_04 = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iShowHelpful_05 = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iShowHelpful_06 = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iShowHelpful_07 = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iShowHelpful_08 = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iShowHelpful_09 = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iShowHelpful_10 = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iItemCollectParts_01 = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iItemCollectParts_02 = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iItemCollectParts_03 = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iItemCollectParts_04 = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iItemCollectParts_05 = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iItemCollectParts_06 = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iItemCollectParts_07 = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iItemCollectParts_08 = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iItemCollectParts_09 = binReader.ReadInt32();
                str_ProFileData.strPlayerData[i].iItemCollectParts_10 = binReader.ReadInt32();
            }
            // Copies the loaded slot at iCurentPlayer into str_PlayerData. The value read into
            // iCurentPlayer must be a valid slot index.
            LoadCurentPlayer();
            binReader.Close();
        }
        else
        {
            // File.Open with FileMode.Create fails if the folder is missing, so the folder has to
            // exist before the default save.
            if (!Directory.Exists(sCurentDirectory))
            {
                Directory.CreateDirectory(sCurentDirectory);
            }
            // Goes through the dispatcher, which routes to Ios_SaveProFile because this method
            // runs only under backend 0. It writes the constructor defaults as the first file.
            SaveProFile();
            LoadCurentPlayer();
        }
    }

    /// <summary>
    /// Writes from str_ProFileData only. Progress held in str_PlayerData is lost unless
    /// SaveCurentPlayer copied it into the array first.
    /// </summary>
    public static void SaveProFile()
    {
        if (iCurenSaveSistem == 0) Ios_SaveProFile();
        if (iCurenSaveSistem == 1) PlayerPrefs_SaveProFile();
    }

    public static void Ios_SaveProFile()
    {
        // FileMode.Create makes a new file or truncates an existing one, so each save replaces the
        // whole file and leaves no trailing bytes from an older, longer one.
        var binWriter = new BinaryWriter(File.Open(sCurentPat, FileMode.Create));
        binWriter.Write(str_ProFileData.iUseCurentProfile);
        binWriter.Write(str_ProFileData.iCurentPlayer);
        binWriter.Write(str_ProFileData.OPTONS_iAntiAliasing);
        binWriter.Write(str_ProFileData.OPTONS_iFullScren);
        binWriter.Write(str_ProFileData.OPTONS_iVibration);
        binWriter.Write(str_ProFileData.OPTONS_iScrHeight);
        binWriter.Write(str_ProFileData.OPTONS_dAspectRatio);
        binWriter.Write(str_ProFileData.OPTONS_dSoundVol);
        binWriter.Write(str_ProFileData.OPTONS_dMusicVol);
        binWriter.Write(str_ProFileData.OPTONS_dSFXVol);
        binWriter.Write(str_ProFileData.OPTONS_Sensitivity);
        binWriter.Write(str_ProFileData.OPTONS_Rezerv_02);
        binWriter.Write(str_ProFileData.OPTONS_Rezerv_03);
        binWriter.Write(str_ProFileData.OPTONS_Rezerv_04);
        for (int i = 0; i < NUM_SAVE_BLOOKS; i++)
        {
            // Slot fields follow in the same order Ios_LoadProFile reads them: name first, then
            // the 46 integers.
            binWriter.Write(str_ProFileData.strPlayerData[i].sPlayerName);
            binWriter.Write(str_ProFileData.strPlayerData[i].iUseCurentSlot);
            binWriter.Write(str_ProFileData.strPlayerData[i].iGameFail);
            binWriter.Write(str_ProFileData.strPlayerData[i].iDifficult);
            binWriter.Write(str_ProFileData.strPlayerData[i].iTopScores);
            binWriter.Write(str_ProFileData.strPlayerData[i].i_TotalLevelCount);
            binWriter.Write(str_ProFileData.strPlayerData[i].iScoress);
            binWriter.Write(str_ProFileData.strPlayerData[i].i_CurentLevel);
            binWriter.Write(str_ProFileData.strPlayerData[i].iCoins);
            binWriter.Write(str_ProFileData.strPlayerData[i].iShowHelp);
            binWriter.Write(str_ProFileData.strPlayerData[i].iUpdateHut);
            binWriter.Write(str_ProFileData.strPlayerData[i].iCurentLife);
            binWriter.Write(str_ProFileData.strPlayerData[i].i_FerstStart);
            binWriter.Write(str_ProFileData.strPlayerData[i].i_TimeLimit);
            binWriter.Write(str_ProFileData.strPlayerData[i].iGameWiner);
            binWriter.Write(str_ProFileData.strPlayerData[i].i_CurentSubLevel);
            binWriter.Write(str_ProFileData.strPlayerData[i].i_Car);
            binWriter.Write(str_ProFileData.strPlayerData[i].i_SelectCar);
            binWriter.Write(str_ProFileData.strPlayerData[i].iBonus02);
            binWriter.Write(str_ProFileData.strPlayerData[i].iBonus03);
            binWriter.Write(str_ProFileData.strPlayerData[i].iBonus04);
            binWriter.Write(str_ProFileData.strPlayerData[i].iBonus05);
            binWriter.Write(str_ProFileData.strPlayerData[i].iBonus06);
            binWriter.Write(str_ProFileData.strPlayerData[i].iBonus07);
            binWriter.Write(str_ProFileData.strPlayerData[i].iBonus08);
            binWriter.Write(str_ProFileData.strPlayerData[i].iBonus09);
            binWriter.Write(str_ProFileData.strPlayerData[i].iBonus10);
            binWriter.Write(str_ProFileData.strPlayerData[i].iShowHelpful_01);
            binWriter.Write(str_ProFileData.strPlayerData[i].iShowHelpful_02);
            binWriter.Write(str_ProFileData.strPlayerData[i].iShowHelpful_03);
            binWriter.Write(str_ProFileData.strPlayerData[i].iShowHelpful_04);
            binWriter.Write(str_ProFileData.strPlayerData[i].iShowHelpful_05);
            binWriter.Write(str_ProFileData.strPlayerData[i].iShowHelpful_06);
            binWriter.Write(str_ProFileData.strPlayerData[i].iShowHelpful_07);
            binWriter.Write(str_ProFileData.strPlayerData[i].iShowHelpful_08);
            binWriter.Write(str_ProFileData.strPlayerData[i].iShowHelpful_09);
            binWriter.Write(str_ProFileData.strPlayerData[i].iShowHelpful_10);
            binWriter.Write(str_ProFileData.strPlayerData[i].iItemCollectParts_01);
            binWriter.Write(str_ProFileData.strPlayerData[i].iItemCollectParts_02);
            binWriter.Write(str_ProFileData.strPlayerData[i].iItemCollectParts_03);
            binWriter.Write(str_ProFileData.strPlayerData[i].iItemCollectParts_04);
            binWriter.Write(str_ProFileData.strPlayerData[i].iItemCollectParts_05);
            binWriter.Write(str_ProFileData.strPlayerData[i].iItemCollectParts_06);
            binWriter.Write(str_ProFileData.strPlayerData[i].iItemCollectParts_07);
            binWriter.Write(str_ProFileData.strPlayerData[i].iItemCollectParts_08);
            binWriter.Write(str_ProFileData.strPlayerData[i].iItemCollectParts_09);
            binWriter.Write(str_ProFileData.strPlayerData[i].iItemCollectParts_10);
        }
        // Closing flushes the writer's buffer to the file. Writes that have not been flushed may
        // not reach disk.
        binWriter.Close();
    }

    public static void SaveCurentPlayer()
    {
        // Copies the working copy back into its slot. This must happen before SaveProFile for
        // in-game changes to be stored, and iCurentPlayer must be a valid index, which is only 0
        // with one slot.
        str_ProFileData.strPlayerData[str_ProFileData.iCurentPlayer] = str_PlayerData;
    }

    public static void LoadCurentPlayer()
    {
        // Replaces the working copy with the slot's stored values and drops any unsaved edits in
        // str_PlayerData.
        str_PlayerData = str_ProFileData.strPlayerData[str_ProFileData.iCurentPlayer];
    }

    private static void SetResetPlayerData()
    {
        // Called only from the constructor, before loading, so the template holds slot 0's
        // defaults.
        str_ResetPlayerData = str_ProFileData.strPlayerData[0];
    }

    public static void ResetProFile()
    {
        // Overwrites only the array slot. str_PlayerData keeps its old values until
        // LoadCurentPlayer runs, and storage is unchanged until SaveProFile runs. Options and the
        // other slots are not reset.
        str_ProFileData.strPlayerData[str_ProFileData.iCurentPlayer] = str_ResetPlayerData;
    }
}
