/*
 * Shows the game's version string from GameParameter in a label, set once when the component
 * starts.
 */
using UnityEngine;

///////*******///////*******///////*******///////*******///////*******///////*******///////*******
public class NGUI_AvtoVersion : MonoBehaviour
{
    public UILabel s_Version;
    // Use this for initialization
    void Start()
    {
        s_Version.text = GameParameter.instace.s_Version;
    }
}
