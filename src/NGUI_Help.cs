/*
 * Pages through a set of help screens, showing one page at a time and hiding the back or forward
 * button at either end. iNextPage holds the requested page and iCurentPage the page on screen;
 * UpdateList only redraws the pages when the two differ. NGUI_HelpControl buttons call SetPage
 * with a direction, which clamps the request and then calls UpdateList.
 */
using UnityEngine;
///////*******///////*******///////*******///////*******///////*******///////*******///////*******
public class NGUI_Help : MonoBehaviour
{
    /// <summary>
    /// Page objects in display order; index 0 is the first page shown.
    /// </summary>
    public GameObject[] PageList;
    public int iNumPageList = 0;
    public int iCurentPage = 0;
    public int iNextPage = 0;
    /// <summary>
    /// mButtons[0] is hidden on the first page and mButtons[1] on the last, so both entries must be
    /// set.
    /// </summary>
    public GameObject[] mButtons;


    // Start is called before the first frame update
    void Start()
    {

        // iCurentPage is set to 1 while iNextPage is still 0, so UpdateList sees them differ and
        // shows page 0, even when there is only one page.
        if (PageList != null)
        {

            iNumPageList = PageList.Length;
            iCurentPage = 1;
        }
        UpdateList();

    }

    /// <summary>
    /// OnEnable runs before Start on the first activation, so iNumPageList may still be 0 then and
    /// only the buttons are updated; each later activation reopens the help on page 0.
    /// </summary>
    private void OnEnable()
    {
        if (PageList != null)
        {

            iCurentPage = 1;
            iNextPage = 0;
        }
        UpdateList();
    }


    /// <summary>
    /// Makes iCurentPage equal to iNextPage, activates that page and deactivates every other, then
    /// sets the two button states from the new page.
    /// </summary>
    void UpdateList()
    {
        if (iNumPageList != 0)
        {

            if (iCurentPage != iNextPage)
            {

                iCurentPage = iNextPage;

                for (int i = 0; i < iNumPageList; i++)
                {
                    if (i == iCurentPage)
                    {
                        PageList[i].SetActive(true);

                    }
                    else
                    {
                        PageList[i].SetActive(false);
                    }


                }

            }




        }

        // iCurentPage is compared even if no redraw happened, so the buttons always match the page
        // on screen.
        if (iCurentPage == 0)
        {
            mButtons[0].SetActive(false);
        }
        else
        {
            mButtons[0].SetActive(true);
        }

        if (iCurentPage == (iNumPageList - 1))
        {
            mButtons[1].SetActive(false);

        }
        else
        {
            mButtons[1].SetActive(true);
        }

    }


    public void SetPage(int iDirect)
    {

        int iLimit = 0;
        // больше 0 - вправо до конца
        // иначе - влево до начала

        if (iDirect > 0)
        {

            iNextPage++;

            iLimit = iNumPageList - 1;

            // Example with 3 pages at page 2: a forward step makes iNextPage 3, clamped back to 2,
            // so UpdateList finds nothing to redraw.
            if (iNextPage > iLimit)
            {

                iNextPage = iLimit;
            }
        }
        else
        {
            iNextPage--;

            if (iNextPage < 0)
            {

                iNextPage = 0;
            }

        }

        UpdateList();

    }



}
