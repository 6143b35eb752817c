/*
 * Shows a rewarded video ad when StatTracker reports one available and, after a finished view,
 * grants a random reward, marks the ad as used with a timestamp and swaps the status text for the
 * recharge timer. The Advertisements library reports the outcome by calling HandleShowResult.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using CodeStage.AntiCheat.ObscuredTypes;


public class AdsManager : MonoBehaviour {


    public GameObject RewardMessagePopup;

    private int RandomRubyCount;

    public void ShowRewardedAd()
    {
        Debug.Log("Ads Available : " + StatTracker.StatInstance.AdsAvailable);

        // Only the value 1 counts as available, and a finished view sets it to 0.
        if (StatTracker.StatInstance.AdsAvailable == 1)
        {
            if (Advertisement.IsReady("rewardedVideo"))
            {
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show("rewardedVideo", options);
            }
        }

    }

    private void HandleShowResult(ShowResult result)
    {

        switch (result)
        {

                //광고 시청을 완료하신 경우
            case ShowResult.Finished:

                // Unity's integer Random.Range excludes the upper bound, so the reward is 2 to 5.
                RandomRubyCount = Random.Range(2, 6);

                MPSystem.MPInstance.GetMpPoint(RandomRubyCount);

                StatTracker.StatInstance.AdsAvailable = 0;
                ObscuredPrefs.SetInt("AdsAvailables" , 0);
                StatTracker.StatInstance.AdsAvailableText.gameObject.SetActive(false);
                StatTracker.StatInstance.AdsRechargeTime.gameObject.SetActive(true);
                ObscuredPrefs.SetString("lastAdsTime" , System.DateTime.Now.ToString());
                RewardMessagePopup.SetActive(true);
           
                Debug.Log("Ruby Reward Number :" + RandomRubyCount);
                break;

                //광고를 시청하지 않은 경우
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;

                //광고 시청을 시도했으나 실패한 경우
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }

    }
}
