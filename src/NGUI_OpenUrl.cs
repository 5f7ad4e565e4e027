/*
 * Opens the configured address with the system's default handler when the widget is clicked.
 */
using UnityEngine;

///////*******///////*******///////*******///////*******///////*******///////*******///////*******
public class NGUI_OpenUrl : MonoBehaviour
{
    public string sUrlAdress;


    void OnClick()
    {
        Application.OpenURL(sUrlAdress);
    }
}
