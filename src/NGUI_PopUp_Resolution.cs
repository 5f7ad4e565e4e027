/*
 * Fills a popup list with the screen resolutions that are at least 1024 pixels wide and applies
 * the one the user picks. Items are stored as width x height text, and a pick is mapped back to
 * the full Screen.resolutions array by comparing those strings. The current fullscreen mode is
 * kept when a resolution is applied.
 */
using UnityEngine;
///////*******///////*******///////*******///////*******///////*******///////*******///////*******
public class NGUI_PopUp_Resolution : MonoBehaviour
{
    UIPopupList _PopupListResolution;
    public UILabel l_CurentResolution;
    Resolution[] resolutions;

    public int iListCount = 0;

    public int index;


    // Start is called before the first frame update
    void Start()
    {


        // The label starts with the current screen size, which may not be one of the listed items.
        l_CurentResolution.text = Screen.width + "x" + Screen.height;


        resolutions = Screen.resolutions;

        iListCount = resolutions.Length;

        _PopupListResolution = gameObject.GetComponent<UIPopupList>();

        // Narrower resolutions are left out of the popup but stay in the resolutions array used
        // for lookup.
        foreach (Resolution resolution in resolutions)
        {
            if (resolution.width >= 1024)
            {
                _PopupListResolution.items.Add(resolution.width + "x" + resolution.height);
                // iListCount can pass resolutions.Length, so ItemsIndex stops at the array's end.
                iListCount++;
            }

        }


    }

    /// <summary>
    /// index is reset to -1 first, so no resolution is applied when the chosen text matches no
    /// entry.
    /// </summary>
    public void OnSelectionChange()
    {
        index = -1;

        l_CurentResolution.text = _PopupListResolution.value;
        ItemsIndex(_PopupListResolution.value);



        if (index != -1)
        {
            Screen.SetResolution(resolutions[index].width, resolutions[index].height, Screen.fullScreen);




        }
    }

    void ItemsIndex(string s_CurentString)
    {

        // Screen.resolutions can hold the same size more than once, at different refresh rates;
        // the first matching entry is the one applied.
        for (int i = 0; i < resolutions.Length; i++)
        {

            if ((resolutions[i].width + "x" + resolutions[i].height) == s_CurentString)
            {

                index = i;
                i = iListCount;



            }



        }

    }
}
