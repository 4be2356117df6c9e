/*
 * Runs GameManager's settings, credits and promotion windows and keeps their switch states in
 * PlayerPrefs. Each Open method activates a holder, plays sounds and sets the static currentWindow
 * string. The settings and credits close methods check the Animator's State first, set it to 1 and
 * deactivate the holder 0.5 seconds later. The audio, ads and auto-login switches flip integer
 * PlayerPrefs keys and mirror the new value on their switch Animators. The free gift, store and
 * page buttons use PlayerPrefs flags so that a reward or analytic fires once per stored flag.
 * Price labels and subscriber icons are refreshed from fields kept elsewhere in the class.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;


public partial class GameManager : MonoBehaviour {

    public static float defaultPressingSpeed = 1f;
    public static float pressingSpeed = 3f;

    /// <summary>
    /// Static, so it is shared by every GameManager instance and keeps its value across scene
    /// loads.
    /// </summary>
    public static float defaultCrush = 2f;

    //important booleans
    public static bool ableToPress = true;
    /// <summary>
    /// ItemScript clears this flag when it starts an intentional crush stop; nothing in this file
    /// sets it back.
    /// </summary>
    public static bool ableToTakeDamage = true;

    /// <summary>
    /// Holds one of the window names written below: "menu", "settings", "statistics" or "vellemex".
    /// Opening and closing methods overwrite it, so it names the last window switched to.
    /// </summary>
    public static string currentWindow = "menu";

    public static bool multipleAdRewardsPreventerAbleToWatchAdNow = true;

    //Update the in app purchase text after initialized and the stock items were retrieved
    public void UpdateIapPriceTexts()
    {
        // A price of 0.1 or less, including the unset value 0, shows "N/A". A price such as 0.99
        // is written as the plain float text "0.99", with no currency sign. The same rule repeats
        // for collections 3 to 6.
        if (collection2inAppPurchasePrice > 0.1f)
        {
            collection2iapPriceText.text = "" + collection2inAppPurchasePrice;
        }
        else
        {
            collection2iapPriceText.text = "N/A";
        }

        if (collection3inAppPurchasePrice > 0.1f)
        {
            collection3iapPriceText.text = "" + collection3inAppPurchasePrice;
        }
        else
        {
            collection3iapPriceText.text = "N/A";
        }

        if (collection4inAppPurchasePrice > 0.1f)
        {
            collection4iapPriceText.text = "" + collection4inAppPurchasePrice;
        }
        else
        {
            collection4iapPriceText.text = "N/A";
        }

        if (collection5inAppPurchasePrice > 0.1f)
        {
            collection5iapPriceText.text = "" + collection5inAppPurchasePrice;
        }
        else
        {
            collection5iapPriceText.text = "N/A";
        }

        if (collection6inAppPurchasePrice > 0.1f)
        {
            collection6iapPriceText.text = "" + collection6inAppPurchasePrice;
        }
        else
        {
            collection6iapPriceText.text = "N/A";
        }
    }

    public void UpdateSubIconsWithHappiness()
    {

        // The first matching band wins. For example, happiness 60 fails the first test and passes
        // the 50 test, so the top bar and every lose/gain image get yellowSub. 25 gives orange and
        // 24 gives red.
        if(happiness >= 75)
        {
            topbarSubImage.sprite = greenSub;
            foreach(Image i in loseGainSubImages)
            {
                i.sprite = greenSub;
            }
        }
        else if (happiness >= 50)
        {
            topbarSubImage.sprite = yellowSub;
            foreach (Image i in loseGainSubImages)
            {
                i.sprite = yellowSub;
            }
        }
        else if (happiness >= 25)
        {
            topbarSubImage.sprite = orangeSub;
            foreach (Image i in loseGainSubImages)
            {
                i.sprite = orangeSub;
            }
        }
        else
        {
            topbarSubImage.sprite = redSub;
            foreach (Image i in loseGainSubImages)
            {
                i.sprite = redSub;
            }
        }
    }

    public void OpenCredits()
    {
        // Credits share the screen opened by OpenVellemexScreen, so opening credits sets
        // currentWindow to "vellemex".
        OpenVellemexScreen();
    }

    public void CloseCredits()
    {
        currentWindow = "statistics";
        // State 0 means the credits window is not already closing. Starting the coroutine a second
        // time while the close animation runs is skipped, but currentWindow is still updated
        // above.
        if (creditsAnimator.GetInteger("State") == 0)
        {
            StartCoroutine(CloseCreditsWindowWithDelay());
        }

    }

    IEnumerator CloseCreditsWindowWithDelay()
    {
        creditsAnimator.SetInteger("State", 1);
        SoundManager.soundInstance.CurtainHideSoundFunction();
        // The holder is deactivated only after the half-second wait, so the animation triggered by
        // State 1 can play on a still-active object.
        yield return new WaitForSeconds(0.5f);
        creditsCurtainHolder.SetActive(false);
    }

    public void SetCurrentMailItemToDoubledPrice()
    {
        WriteCrushedItemsString(false, 3);
    }

    /// <summary>
    /// Each switch's Animator State is set from its PlayerPrefs key (1 shows on, 0 shows off), so
    /// the switches match stored values every time the window opens.
    /// </summary>
    public void OpenSettings()
    {
        currentWindow = "settings";
        SoundManager.soundInstance.ClickSoundFunction();
        SoundManager.soundInstance.CurtainShowSoundFunction();
        settingsHolder.SetActive(true);
        autoLoginObjectForAndroid.SetActive(true);
        // The auto-login row is always shown and the restore-purchase row is always hidden here,
        // whatever the platform.
        restorePurchaseObjectForIOS.SetActive(false);

        if (PlayerPrefs.HasKey("AutoLogin"))
        {
            if (PlayerPrefs.GetInt("AutoLogin") == 1)
            {
                autoLoginSwitchAnimator.SetInteger("State", 1);
            }
            else
            {
                autoLoginSwitchAnimator.SetInteger("State", 0);
            }
        }
        else
        {
            autoLoginSwitchAnimator.SetInteger("State", 0);
            PlayerPrefs.SetInt("AutoLogin", 0);
        }

        if (PlayerPrefs.HasKey("AudioOn"))
        {
            if (PlayerPrefs.GetInt("AudioOn") == 1)
            {
                audioSwitchAnimator.SetInteger("State", 1);
            }
            else
            {
                audioSwitchAnimator.SetInteger("State", 0);
            }
        }
        else
        {
            audioSwitchAnimator.SetInteger("State", 1);
            PlayerPrefs.SetInt("AudioOn", 1);
        }

        if (PlayerPrefs.HasKey("AdsOn"))
        {
            if (PlayerPrefs.GetInt("AdsOn") == 1)
            {
                adsSwitchAnimator.SetInteger("State", 1);
            }
            else
            {
                adsSwitchAnimator.SetInteger("State", 0);
            }
        }
        else
        {
            adsSwitchAnimator.SetInteger("State", 1);
        }
    }

    public void AudioOnOff()
    {
        SoundManager.soundInstance.ClickSoundFunction();
        // Every audio toggle counts a click. The sixteenth click while settings are open reveals
        // debuggerHolder. CloseSettingsWindowWithDelay resets the count to 0.
        openSpecialDebug++;
        if (openSpecialDebug > 15)
        {
            debuggerHolder.SetActive(true);
        }
        if (PlayerPrefs.HasKey("AudioOn"))
        {
            // The toggle updates the stored key, the switch animation and the global
            // AudioListener.volume together, so sound is muted or restored at once.
            if (PlayerPrefs.GetInt("AudioOn") == 1)
            {
                PlayerPrefs.SetInt("AudioOn", 0);
                audioSwitchAnimator.SetInteger("State", 0);
                AudioListener.volume = 0;
            }
            else
            {
                PlayerPrefs.SetInt("AudioOn", 1);
                audioSwitchAnimator.SetInteger("State", 1);
                AudioListener.volume = 1;
            }
        }
        else
        {
            PlayerPrefs.SetInt("AudioOn", 1);
            audioSwitchAnimator.SetInteger("State", 1);
            AudioListener.volume = 1;
        }
    }

    public void AdsOnOff()
    {
        SoundManager.soundInstance.ClickSoundFunction();
        if (PlayerPrefs.HasKey("AdsOn"))
        {
            if (PlayerPrefs.GetInt("AdsOn") == 1)
            {
                PlayerPrefs.SetInt("AdsOn", 0);
                adsSwitchAnimator.SetInteger("State", 0);
            }
            else
            {
                PlayerPrefs.SetInt("AdsOn", 1);
                adsSwitchAnimator.SetInteger("State", 1);
            }
        }
        else
        {
            adsSwitchAnimator.SetInteger("State", 1);
            ShowPopUpMessage("ANY PURCHASE DISABLES ADS");
        }
    }

    public void AutoLoginSwitch()
    {
        SoundManager.soundInstance.ClickSoundFunction();
        if (PlayerPrefs.HasKey("AutoLogin"))
        {
            if (PlayerPrefs.GetInt("AutoLogin") == 1)
            {
                PlayerPrefs.SetInt("AutoLogin", 0);
                autoLoginSwitchAnimator.SetInteger("State", 0);
            }
            else
            {
                PlayerPrefs.SetInt("AutoLogin", 1);
                autoLoginSwitchAnimator.SetInteger("State", 1);
            }
        }
        else
        {
            PlayerPrefs.SetInt("AutoLogin", 1);
            autoLoginSwitchAnimator.SetInteger("State", 1);
        }
    }

    public void CloseSettings()
    {
        // Only a window whose State is 0, meaning not already closing, starts the close coroutine.
        // This keeps a second click from restarting it.
        if(settingsAnimator.GetInteger("State") == 0)
        {
            StartCoroutine(CloseSettingsWindowWithDelay());
        }
        currentWindow = "statistics";
    }

    IEnumerator CloseSettingsWindowWithDelay()
    {
        settingsAnimator.SetInteger("State", 1);
        SoundManager.soundInstance.CurtainHideSoundFunction();
        yield return new WaitForSeconds(0.5f);
        settingsHolder.SetActive(false);
        // Resets the hidden-debugger click counter that AudioOnOff increments, so the counter
        // starts from zero each time settings are reopened.
        openSpecialDebug = 0;
    }

    public void OpenGuideForDummies()
    {
        SoundManager.soundInstance.ClickSoundFunction();
        guideForDummies.SetActive(true);
    }

    public void CloseGuideForDummies()
    {
        SoundManager.soundInstance.ClickSoundFunction();
        guideForDummies.SetActive(false);
    }

    public void OpenVellemexScreen()
    {
        SoundManager.soundInstance.ClickSoundFunction();
        SoundManager.soundInstance.CurtainShowSoundFunction();
        vellemexScreenObject.SetActive(true);
        currentWindow = "vellemex";
        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install shows the unclaimed
        // gift.
        if(PlayerPrefs.GetInt("ClaimedFreeGift") == 1)
        {
            freeGiftClaimed.SetActive(true);
            freeGiftUnclaimed.SetActive(false);
        }
        else
        {
            freeGiftClaimed.SetActive(false);
            freeGiftUnclaimed.SetActive(true);
        }
        // The VisitedVellemexScreen flag makes the open-screen analytic fire only on the first
        // visit per install.
        if (PlayerPrefs.GetInt("VisitedVellemexScreen") == 1)
        {
            
        }
        else
        {
            PlayerPrefs.SetInt("VisitedVellemexScreen", 1);
            DataCollection.dataInstance.AddOpenVellemexScreenAnalytic();
        }
    }

    public void CloseVellemexScreen()
    {
        // currentWindow falls back to "statistics" only if the statistics object is active.
        // Otherwise it keeps "vellemex".
        if (statistics.activeInHierarchy)
        {
            currentWindow = "statistics";
        }
        SoundManager.soundInstance.CurtainHideSoundFunction();
        vellemexScreenObject.GetComponent<Animator>().SetInteger("State", 1);
        // Unlike settings and credits, this close has no State check, so each call starts another
        // 0.5-second deactivation.
        StartCoroutine(CloseVellemexScreenOrder());
    }

    IEnumerator CloseVellemexScreenOrder()
    {
        yield return new WaitForSeconds(0.5f);
        vellemexScreenObject.SetActive(false);
    }

    public void ShowDtsAdOnEndScreen()
    {
        // Nothing changes before the tutorial is complete. Afterwards the ad button and the
        // leaderboard and achievement buttons are shown in exclusive pairs.
        if (completedTutorial)
        {
            // The ad button appears only with at least 30 subscribers and an unclaimed gift. For
            // example, 30 subscribers with ClaimedFreeGift still 0 shows the ad button and hides
            // the other two buttons.
            if (subscribers >= 30)
            {

                if (PlayerPrefs.GetInt("ClaimedFreeGift") != 1)
                {
                    endScreenDtsAdButton.SetActive(true);
                    reportLeaderboardButton.SetActive(false);
                    reportAchiButton.SetActive(false);
                }
                else
                {
                    endScreenDtsAdButton.SetActive(false);
                    reportLeaderboardButton.SetActive(true);
                    reportAchiButton.SetActive(true);
                }
            }
            else
            {
                endScreenDtsAdButton.SetActive(false);
                reportLeaderboardButton.SetActive(true);
                reportAchiButton.SetActive(true);
            }
        }
    }

    public void ClaimFreeGift()
    {
        SoundManager.soundInstance.ClickSoundFunction();
        if (PlayerPrefs.GetInt("ClaimedFreeGift") != 1)
        {
            // The flag is written before the reward is granted, and the check above stops any
            // second claim after it.
            PlayerPrefs.SetInt("ClaimedFreeGift", 1);
            Reward5Diamonds();
            freeGiftClaimed.SetActive(true);
            freeGiftUnclaimed.SetActive(false);
            // If the end-of-day report is showing, its buttons are switched to the claimed layout
            // that ShowDtsAdOnEndScreen would choose, without waiting for the next report.
            if (dailyReport.activeInHierarchy)
            {
                endScreenDtsAdButton.SetActive(false);
                reportLeaderboardButton.SetActive(true);
                reportAchiButton.SetActive(true);
            }
            freeGiftClaimed.SetActive(true);
            freeGiftUnclaimed.SetActive(false);
        }
        else
        {
            ShowPopUpMessage("ALREADY CLAIMED!");
        }
    }

    public void DownloadDts()
    {
        SoundManager.soundInstance.ClickSoundFunction();
        // The DownloadedDts key makes the download analytic count once per install. The store page
        // opens on every click.
        if (!PlayerPrefs.HasKey("DownloadedDts"))
        {
            PlayerPrefs.SetInt("DownloadedDts", 1);
            DataCollection.dataInstance.AddDtsDownloadAnalytic();
        }

        Application.OpenURL("market://details?id=example.studio.otherapp");
    }

    public void LikeVellemex()
    {
        SoundManager.soundInstance.ClickSoundFunction();
        Application.OpenURL("https://social.example/studio-page/");
        ShowPopUpMessage("THANK YOU!");
        // Like records a page-visit analytic. FollowVellemex below opens its page without one.
        DataCollection.dataInstance.AddVellemexPageVisit();
    }

    public void FollowVellemex()
    {
        SoundManager.soundInstance.ClickSoundFunction();
        Application.OpenURL("https://photos.example/studio-page/");
        ShowPopUpMessage("THANK YOU!");
    }
}
