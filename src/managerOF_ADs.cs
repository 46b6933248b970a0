/*
 * Wraps Unity Ads for the gift boxes: initAds initializes the SDK with the serialized game ID
 * after prechecks, isReadyToPlayAds asks whether the zoneId placement is ready, and showAD plays
 * it and hands the ShowResult to the caller's callback.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;

public class managerOF_ADs : Singleton<managerOF_ADs>
{
	[SerializeField]
	private string androidGameId;

	[SerializeField]
	private bool enableTestMode;

    private bool isInternetConnected;

    private int RewardAmount;

    public string zoneId = "sss";

	void Start()
	{
        initAds();
	}

    public void initAds()
    {
        
        // Each precheck returns early, so repeated calls from the gift boxes after initialization
        // only log and stop.
        string gameId = androidGameId;

        if (!Advertisement.isSupported)
        {
            Debug.Log("Unity Ads is not supported on the current runtime platform.");
            return;
        }

        if (Advertisement.isInitialized)
        {
            Debug.Log("Unity Ads is already initialized.");
            return;
        }

        if (string.IsNullOrEmpty(gameId))
        {
            Debug.Log("The game ID value is not set. A valid game ID is required to initialize Unity Ads.");
            return;
        }


        Advertisement.debugLevel = Advertisement.DebugLevel.NONE;

        bool testMode = false;

        Debug.Log(string.Format("Precheck done. Initializing Unity Ads for game ID {0} with test mode {1}...", gameId, testMode ? "enabled" : "disabled"));
        Advertisement.Initialize(gameId, testMode);
    }

    IEnumerator LogWhenUnityAdsIsInitialized()
    {
        float initStartTime = Time.time;

        // Polls every 0.1 seconds until the SDK reports initialized, then logs the elapsed time.
        do
        {
            yield return new WaitForSeconds(0.1f);
        }
        while (!Advertisement.isInitialized);

        Debug.LogError(string.Format("Unity Ads was initialized in {0:F1} seconds.", Time.time - initStartTime));
    }

    void Update()
    {

    }

    public bool isReadyToPlayAds()
    {
        return Advertisement.IsReady(zoneId);
    }

    public void showAD(Action<ShowResult> eventresult)
    {
        // When no ad is ready, nothing is shown and eventresult is not invoked; initialization is
        // retried instead.
        if (!isReadyToPlayAds())
        {
            initAds();
            return;
        }
        var options = new ShowOptions { resultCallback = eventresult };
        Advertisement.Show(zoneId, options);
    }
}
