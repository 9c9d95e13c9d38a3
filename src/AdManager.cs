/*
 * Shows a rewarded video ad with game time paused and grants one life through LifeManager when the
 * ad finishes. The pause coroutine starts before the readiness check, so time freezes even when no
 * ad is ready.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour
{
    public void ShowAd()
    {
        StartCoroutine(WaitForAd());

        if (Advertisement.IsReady())
        {
            Advertisement.Show("rewardedVideo", new ShowOptions() { resultCallback = HandleAdResult });
        }
    }

    IEnumerator WaitForAd()
    {
        // Store the current time scale
        float _currentTimeScale = Time.timeScale;
        // Set time scale to 0
        Time.timeScale = 0f;

        // Waiting one frame lets Show begin before isShowing is polled; if no ad started, time
        // resumes right after this frame.
        yield return null;

        while (Advertisement.isShowing)
            yield return null;

        // Resume time
        Time.timeScale = _currentTimeScale;
    }

    void HandleAdResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                LifeManager.Instance.AddLife(1, true);
                break;
            case ShowResult.Skipped:
                Debug.Log("Player skipped");
                break;
            case ShowResult.Failed:
                Debug.Log("Failed, maybe internet");
                break;
        }
    }
}
