/*
 * Forwards each press event on this widget to LevelHandler.SetBulldozer and logs the call.
 */
using UnityEngine;

///////*******///////*******///////*******///////*******///////*******///////*******///////*******
public class NGUI_Acceleration : MonoBehaviour
{
    void OnPress()
    {
        LevelHandler.instace.SetBulldozer();
        Debug.Log("OnPress()");
    }
}
