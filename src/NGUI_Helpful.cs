/*
 * Shows a one-time tip prefab chosen by en_Helpful, the first time SetHelpful is called for a tip
 * the player has not seen. Each tip type has its own flag in the player data; the flag is set to 1
 * in memory as the tip is shown, and this method itself makes no save call. Only one tip instance
 * is kept: a new tip destroys the one shown before it.
 */
using UnityEngine;
///////*******///////*******///////*******///////*******///////*******///////*******///////*******
public class NGUI_Helpful : MonoBehaviour
{
    public GameObject m_CurentHelpful;
    public GameObject m_HelpfulParent;
    public GameObject[] m_HelpfulPrefab;
    /// <summary>
    /// Each value's number is the index of its prefab in m_HelpfulPrefab, so the array must follow
    /// this order and hold at least 10 entries for all tip cases; HEPL_COUNT_ITEM matches no case
    /// and never shows a tip.
    /// </summary>
    public enum enum_Helpful
    {
        HEPL_LIFT_KEY_BULDOZER = 0,
        HEPL_LIFT_COUNTER,
        HEPL_LIFT_CONSTRUCTION_BARS,
        HEPL_LIFT_TIME_LIMIT,
        HEPL_TIP_UNDERSIZED,
        HEPL_TIP_GREETING,
        HEPL_TIP_VOLUME,
        HEPL_TIP_DIFFICULCT,
        HEPL_TIC_MUSIC,
        HEPL_TIP_INFINIT_LIFT,
        HEPL_COUNT_ITEM,


    }
    public enum_Helpful en_Helpful;

    /// <summary>
    /// Returns 1 when a tip was created on this call and 0 when the tip was already seen, the type
    /// has no case, or no instance exists afterwards.
    /// </summary>
    public int SetHelpful()
    {

        int iState = 0;
        switch (en_Helpful)
        {

            case enum_Helpful.HEPL_LIFT_KEY_BULDOZER:

                // A flag of 0 means not yet shown; any other value, not just 1, counts as seen.
                if (ProFile.str_PlayerData.iShowHelpful_01 == 0)
                {
                    iState = 1;
                    ProFile.str_PlayerData.iShowHelpful_01 = 1;
                }
                break;

            case enum_Helpful.HEPL_LIFT_COUNTER:

                if (ProFile.str_PlayerData.iShowHelpful_02 == 0)
                {
                    iState = 1;
                    ProFile.str_PlayerData.iShowHelpful_02 = 1;
                }

                break;

            case enum_Helpful.HEPL_LIFT_CONSTRUCTION_BARS:

                if (ProFile.str_PlayerData.iShowHelpful_03 == 0)
                {
                    iState = 1;
                    ProFile.str_PlayerData.iShowHelpful_03 = 1;
                }

                break;

            case enum_Helpful.HEPL_LIFT_TIME_LIMIT:

                if (ProFile.str_PlayerData.iShowHelpful_04 == 0)
                {
                    iState = 1;
                    ProFile.str_PlayerData.iShowHelpful_04 = 1;
                }

                break;

            case enum_Helpful.HEPL_TIP_UNDERSIZED:

                if (ProFile.str_PlayerData.iShowHelpful_05 == 0)
                {
                    iState = 1;
                    ProFile.str_PlayerData.iShowHelpful_05 = 1;
                }

                break;

            case enum_Helpful.HEPL_TIP_GREETING:

                if (ProFile.str_PlayerData.iShowHelpful_06 == 0)
                {
                    iState = 1;
                    ProFile.str_PlayerData.iShowHelpful_06 = 1;
                }

                break;

            case enum_Helpful.HEPL_TIP_VOLUME:

                if (ProFile.str_PlayerData.iShowHelpful_07 == 0)
                {
                    iState = 1;
                    ProFile.str_PlayerData.iShowHelpful_07 = 1;
                }

                break;

            case enum_Helpful.HEPL_TIP_DIFFICULCT:

                if (ProFile.str_PlayerData.iShowHelpful_08 == 0)
                {
                    iState = 1;
                    ProFile.str_PlayerData.iShowHelpful_08 = 1;
                }

                break;

            case enum_Helpful.HEPL_TIC_MUSIC:

                if (ProFile.str_PlayerData.iShowHelpful_09 == 0)
                {
                    iState = 1;
                    ProFile.str_PlayerData.iShowHelpful_09 = 1;
                }

                break;

            case enum_Helpful.HEPL_TIP_INFINIT_LIFT:

                if (ProFile.str_PlayerData.iShowHelpful_10 == 0)
                {
                    iState = 1;
                    ProFile.str_PlayerData.iShowHelpful_10 = 1;
                }

                break;


        }

        // The previous tip is destroyed before the new one is created, so m_CurentHelpful only
        // ever refers to the latest tip.
        if (iState == 1)
        {
            if (m_CurentHelpful != null)
            {

                Destroy(m_CurentHelpful);
            }

            m_CurentHelpful = null;

            // Example: HEPL_TIP_GREETING has value 5, so m_HelpfulPrefab[5] is created at the
            // parent's position, unrotated and as a child of m_HelpfulParent.
            m_CurentHelpful = Instantiate(m_HelpfulPrefab[(int)en_Helpful], m_HelpfulParent.transform.position,
                Quaternion.identity, m_HelpfulParent.transform);



        }

        // Guards the return value so that 1 is only reported when a tip instance actually exists.
        if (m_CurentHelpful == null)
        {
            iState = 0;
        }


        return iState;
    }

}
