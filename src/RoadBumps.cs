/*
 * Sends the level into LEVEL_CRASH the first time the blade's trigger touches this bump; the flag
 * makes later contacts do nothing.
 */
using UnityEngine;

public class RoadBumps : MonoBehaviour
{
    private bool b_EnterTriger = true;
    void OnTriggerEnter(Collider col)
    {
        if(col.tag == "BoldozerBlade" && b_EnterTriger)
        {
            Debug.Log("Blade!!!! 2");
            LevelHandler.instace.en_LevelHandlerState = enumLevelHandlerState.LEVEL_CRASH;
            b_EnterTriger = false;

        }
    }
}
