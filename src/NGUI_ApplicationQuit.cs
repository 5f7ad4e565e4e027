/*
 * Quits the application when the widget is clicked; Unity ignores Application.Quit while running
 * in the Editor.
 */
using UnityEngine;

///////*******///////*******///////*******///////*******///////*******///////*******///////*******
public class NGUI_ApplicationQuit : MonoBehaviour
{

    void OnClick()
    {
        Application.Quit();

    }
}
