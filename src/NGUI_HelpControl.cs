/*
 * Button that turns the help pages by calling NGUI_Help.SetPage with its configured direction when
 * clicked.
 */
using UnityEngine;
///////*******///////*******///////*******///////*******///////*******///////*******///////*******
public class NGUI_HelpControl : MonoBehaviour
{
    public NGUI_Help m_NGUI_Help;
    /// <summary>
    /// Positive values page forward; zero or negative values page back, as NGUI_Help.SetPage treats
    /// them.
    /// </summary>
    public int iListDirect = 0;



    void OnClick()
    {
        if (m_NGUI_Help != null)
        {


            m_NGUI_Help.SetPage(iListDirect);

        }

    }

}
