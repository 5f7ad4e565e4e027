/*
 * Keeps a difficulty popup list in step with the player's saved difficulty. The popup items and
 * the L_DeffList labels are matched by index, so both must hold the levels in the same order. A
 * new selection updates the label, GameParameter.iDifficulty and the player data, then saves the
 * player.
 */
using UnityEngine;
///////*******///////*******///////*******///////*******///////*******///////*******///////*******
public class NGUI_PopUp_Diffficulty : MonoBehaviour
{
    public UIPopupList _PopupListDifficulty;
    public UILabel l_CurentDifficulty;
    public int iListCount = 0;
    public int index;
    public GameObject[] L_DeffList;
    // Start is called before the first frame update
    void Start()
    {
        iListCount = L_DeffList.Length;

        // The saved difficulty is used as an index into both lists, so it must be below their
        // lengths.
        _PopupListDifficulty.value = _PopupListDifficulty.items[ProFile.str_PlayerData.iDifficult];

        l_CurentDifficulty.text = L_DeffList[ProFile.str_PlayerData.iDifficult].GetComponent<UILabel>().text;
    }

    public void OnSelectionChange()
    {
        index = -1;

        // The popup value is turned back into an index by its position in items, which is the
        // index stored as the difficulty.
        int iNowDif = _PopupListDifficulty.items.IndexOf(_PopupListDifficulty.value);

        l_CurentDifficulty.text = L_DeffList[iNowDif].GetComponent<UILabel>().text;

        GameParameter.instace.iDifficulty = iNowDif;
        ProFile.str_PlayerData.iDifficult = GameParameter.instace.iDifficulty;

        ProFile.SaveCurentPlayer();

    }

    /// <summary>
    /// Finds the first L_DeffList label whose text equals the string and stores its position in
    /// index; setting i to iListCount ends the loop, and index keeps its old value when nothing
    /// matches.
    /// </summary>
    void ItemsIndex(string s_CurentString)
    {

        for (int i = 0; i < iListCount; i++)
        {

            if (L_DeffList[i].GetComponent<UILabel>().text == s_CurentString)
            {

                index = i;
                i = iListCount;



            }



        }

    }
}
