/*
 * Plays full-screen fade overlays: a fade-out when the scene starts and a fade-in before the next
 * scene is loaded. Each Set method activates one overlay, rewinds and starts its alpha tween, and
 * deactivates the other. FadeInFinished loads the scene named in GameParameter.s_NextLevel, so
 * that name must be set first, as NGUI_OpenPanel does.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

///////*******///////*******///////*******///////*******///////*******///////*******///////*******
public class NGUI_ScreenFader : MonoBehaviour
{
    public GameObject m_FadeOut;
    public GameObject m_FadeIn;

    // Start is called before the first frame update
    void Start()
    {
        // Every scene that has this component opens with the fade-out overlay playing.
        SetFadeOut();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetFadeOut()
    {
        NGUITools.SetActive(m_FadeOut, true);

        // The tween is rewound before it is enabled so that it replays from its start even if it
        // already ran.
        m_FadeOut.GetComponent<TweenAlpha>().ResetToBeginning();
        m_FadeOut.GetComponent<TweenAlpha>().enabled = true;
        NGUITools.SetActive(m_FadeIn, false);

    }
    public void SetFadeIn()
    {

        NGUITools.SetActive(m_FadeIn, true);

        m_FadeIn.GetComponent<TweenAlpha>().ResetToBeginning();
        m_FadeIn.GetComponent<TweenAlpha>().enabled = true;

        NGUITools.SetActive(m_FadeOut, false);

    }

    public void FadeOutFinished()
    {

        NGUITools.SetActive(m_FadeOut, false);
    }

    /// <summary>
    /// Loading here rather than in SetFadeIn lets the fade finish before the scene changes.
    /// </summary>
    public void FadeInFinished()
    {
        SceneManager.LoadScene(GameParameter.instace.s_NextLevel);
    }


}
