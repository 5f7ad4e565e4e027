/*
 * Keeps one ad object alive across scene loads, which initializes Unity Ads on start and shows a
 * bottom-centered banner once the banner placement is ready.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsHandler : MonoBehaviour
{
    public static AdsHandler instace;
    public static bool b_AdsHandlerCreated = false;
    public bool testMode = true;

    public string BannerId = "BottomBaner_01";

    public string RewardVideoId = "rewardedVideo";

    private string gameId = "YOUR_GAME_ID";

    private void Awake()
    {
        // The static flag is never cleared, so only the first instance survives; any later copy
        // destroys its own GameObject.
        if (!b_AdsHandlerCreated)
        {
            instace = this;
            DontDestroyOnLoad(this.gameObject);
            b_AdsHandlerCreated = true;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        Advertisement.Initialize(gameId, testMode);

        ShowBanner();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ShowBanner()
    {
        Advertisement.Banner.SetPosition(BannerPosition.BOTTOM_CENTER);
        StartCoroutine(ShowBannerWhenReady());
    }

    public void HideBanner()
    {
        Advertisement.Banner.Hide(false);
    }

    IEnumerator ShowBannerWhenReady()
    {
        // Checks readiness again every half second until the placement is ready.
        while (!Advertisement.IsReady(BannerId))
        {
            yield return new WaitForSeconds(0.5f);
        }

        Advertisement.Banner.Show(BannerId);
    }
}
