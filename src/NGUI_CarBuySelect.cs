/*
 * Handles a click on a car slot in the shop, either buying one more car or making this slot's car
 * the current one. A purchase takes coins, raises the owned-car count that NGUI_Market reads to
 * decide which slot buttons to show, refreshes that market list and saves. A selection stores the
 * slot id, tells LevelHandler to swap the car and saves.
 */
using UnityEngine;
///////*******///////*******///////*******///////*******///////*******///////*******///////*******
public class NGUI_CarBuySelect : MonoBehaviour
{
    public int i_CurUnitId;
    bool b_Buy = false;
    public int i_Cost = 1000;
    public NGUI_Market m_NGUI_Market;

    void OnClick()
    {
        if (b_Buy)
        {

            // The coin check is strict: with 1000 coins and a cost of 1000 the purchase is
            // refused, while 1001 coins buys it and leaves 1.
            if (ProFile.str_PlayerData.iCoins > i_Cost)
            {

                ProFile.str_PlayerData.iCoins -= i_Cost;
                // i_Car counts owned cars; NGUI_Market.SetCarUnitList shows every slot whose index
                // is at most this count.
                ProFile.str_PlayerData.i_Car++;

                if (m_NGUI_Market != null) m_NGUI_Market.SetCarUnitList();

                ProFile.SaveCurentPlayer();
                ProFile.SaveProFile();


            }
        }
        else
        {
            // The chosen id is stored in the player data before the car is swapped, so the
            // following saves write the new selection.
            ProFile.str_PlayerData.i_SelectCar = i_CurUnitId;
            LevelHandler.instace.SetNewCar(i_CurUnitId);

            ProFile.SaveCurentPlayer();
            ProFile.SaveProFile();



        }



    }
}
