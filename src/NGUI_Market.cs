/*
 * Lists the car slots in the shop and shows a slot's button only when the player owns enough cars
 * to reach it. Ids are assigned from array positions each refresh, and the list is refreshed on
 * enable and by NGUI_CarBuySelect after a purchase.
 */
using UnityEngine;
///////*******///////*******///////*******///////*******///////*******///////*******///////*******
public class NGUI_Market : MonoBehaviour
{


    [System.Serializable]
    public class CarUnit
    {
        public int iCarUnitId;
        public GameObject m_CarUnitButton;
        public GameObject m_CarUnit;
    }

    public void SetCarUnitList()
    {
        for (int i = 0; i < m_CarUnitList.Length; i++)
        {
            m_CarUnitList[i].iCarUnitId = i;

            // i_Car > i - 1 means i <= i_Car: with i_Car 2, buttons 0, 1 and 2 are shown and 3
            // onward hidden; with i_Car 0 only slot 0 is shown.
            if (ProFile.str_PlayerData.i_Car > (i - 1))
            {
                NGUITools.SetActive(m_CarUnitList[i].m_CarUnitButton, true);
            }
            else
            {

                NGUITools.SetActive(m_CarUnitList[i].m_CarUnitButton, false);
            }

        }
    }

    private void OnEnable()
    {

        SetCarUnitList();
    }



    public CarUnit[] m_CarUnitList;
}
