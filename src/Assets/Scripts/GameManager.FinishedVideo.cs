/*
 * Wraps up a finished crush video. It records the crush, may show an interstitial ad, resets the
 * press and freeze state, picks at most one one-time hint popup, and then fills in and opens the
 * daily report. Control runs top to bottom through FinishedMakingTheVideo with no early return, so
 * every finish passes through the ad, reset, hint and report steps in that order. The inputs are
 * GameManager fields set during play, such as successfulCrush, sponsoredCrush, happiness, the
 * tutorial fields and the used...ThisGame flags, plus the PlayerPrefs guide keys that record which
 * hints were already shown.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.Advertisements;


public partial class GameManager : MonoBehaviour {
    /// <summary>
    /// Runs once for each finished video. It reads the per-game flags and fields without resetting
    /// any of them, so they must still hold this game's values when it is called. The last visual
    /// step depends on whether a hint popup ended up active, so hint selection has to finish before
    /// the report is built.
    /// </summary>
    public void FinishedMakingTheVideo() {
        // Called before any branch, so the crush event is recorded for tutorial and post-tutorial
        // games alike, and for failed crushes as well as successful ones.
        DataCollection.dataInstance.CustomCrushEvent();

        // Ads are only considered once the tutorial is completed. During the tutorial, neither the
        // roll nor the gamesSinceAd countdown happens.
        if (completedTutorial) {
            // Random.Range with int arguments excludes the upper bound, so this yields 1 to 17.
            // The roll below therefore hits with a 1 in 17 chance.
            int chanceForAd = UnityEngine.Random.Range (1,18);

            // The countdown drops on every post-tutorial finish, even when no ad follows, so it
            // can go below zero. Any value at or below zero counts as ready.
            gamesSinceAd--;

            // Both gates must pass. Trace: after an ad the counter is 5, and the next four
            // finishes bring it to 4, 3, 2 and 1. The fifth finish brings it to 0, so at least
            // four finishes always separate two ads, and from then on each finish has a 1 in 17
            // chance.
            if (chanceForAd == 1 && gamesSinceAd <= 0) {
                // The counter is reset whether or not ShowAd is actually called below. A hit that
                // the AdsOn setting blocks still restarts the five-finish wait.
                gamesSinceAd = 5;

                // A missing AdsOn key means the setting was never stored, and the ad is shown. A
                // stored 1 also shows it, and any other stored value suppresses it.
                if (PlayerPrefs.HasKey ("AdsOn")) {
                    if (PlayerPrefs.GetInt ("AdsOn") == 1) {
                        ShowAd ();
                    }
                } else {
                    ShowAd ();
                }
            }
        }

        // Clears the power section and frozen meter flags so the next game starts with neither
        // active. The Collection singleton's fills are unfrozen in the same step.
        isOnPowerSection = false;

        frozenMeterIsOn = false;
        Collection.collectionInstance.UnFreezeFills ();

        // The press sound is turned off on every finish, tutorial or not.
        PressSoundsScript.pressSoundsInstance.TurnPressOff ();

        // Merchandise orders only advance on a successful crush made after the tutorial. A failed
        // crush, any tutorial game, or a cosmetic crush skips order handling entirely.
        if (successfulCrush && completedTutorial && !cosmeticCrush) {
            MerchandiseManager.merchandiseInstance.HandleOrdersAfterCrush ();
        }

        // Tutorial phase 10 gets a reduced report: the close, leaderboard and achievement buttons
        // are hidden, the close button is moved to x = 0, and the tutorial advances. Every other
        // phase enables all three buttons and places close at x = 100.
        if (tutorialPhaseInt == 10) {
            closeDailyReport.SetActive (false);
            reportLeaderboardButton.SetActive (false);
            reportAchiButton.SetActive (false);

            // The position is set even though the button was just deactivated. Whenever it is
            // enabled again it sits at (0, 80) until a later finish outside phase 10 moves it
            // back.
            closeDailyReport.GetComponent<RectTransform> ().anchoredPosition = new Vector3(0, 80, 0);

            // The tutorial advances here, before the daily report below is filled in.
            NextTutorialPhase ();
        } else {
            // Outside phase 10, all three report buttons are enabled, and the close button is put
            // back at (100, 80), undoing any earlier move to (0, 80).
            closeDailyReport.SetActive (true);

            dailyReportSidePipe.SetInteger ("State", 0);

            reportLeaderboardButton.SetActive (true);
            reportAchiButton.SetActive (true);

            closeDailyReport.GetComponent<RectTransform> ().anchoredPosition = new Vector3(100, 80, 0);
        }


        // Hint selection. whichSide starts empty and each check below may overwrite it, so among
        // all conditions that hold, the one checked last wins; the order of the checks is the
        // priority, lowest first. If nothing matches, whichSide stays empty, no display block runs
        // and no popup opens.
        if (completedTutorial) {
            string whichSide = string.Empty;

            // The first five checks are random and only roll while their guide key is missing.
            // They have the lowest priority, and any later match replaces them. Range(0, 20) gives
            // 0 to 19, so this hint is picked with a 1 in 20 chance.
            if (!PlayerPrefs.HasKey ("FreezepowerGuide")) {
                int chanceForHint = UnityEngine.Random.Range (0, 20);

                if (chanceForHint == 1) {
                    whichSide = "freezepower";
                }
            }

            // Range(0, 10) gives 0 to 9, a 1 in 10 chance. A hit here replaces freezepower if that
            // also rolled 1.
            if (!PlayerPrefs.HasKey ("CategoryStreakGuide")) {
                int chanceForHint = UnityEngine.Random.Range (0, 10);

                if (chanceForHint == 1) {
                    whichSide = "categorystreak";
                }
            }

            // Same 1 in 10 roll as the category streak check, and it outranks it when both hit.
            if (!PlayerPrefs.HasKey ("CameraGuide")) {
                int chanceForHint = UnityEngine.Random.Range (0, 10);

                if (chanceForHint == 1) {
                    whichSide = "camera";
                }
            }

            // Range(0, 15) gives 0 to 14, a 1 in 15 chance.
            if (!PlayerPrefs.HasKey ("RerollGuide")) {
                int chanceForHint = UnityEngine.Random.Range (0, 15);

                if (chanceForHint == 1) {
                    whichSide = "reroll";
                }
            }

            // Another 1 in 15 roll. It is the highest-priority random hint, so it wins over the
            // four random hints above when several hit.
            if (!PlayerPrefs.HasKey ("DisableAdsGuide")) {
                int chanceForHint = UnityEngine.Random.Range (0, 15);

                if (chanceForHint == 1) {
                    whichSide = "disableads";
                }
            }

            // No roll here. Once the lifetime crush total exceeds 5, that is from 6 on, this hint
            // is picked whenever its key is missing and no later check matches.
            if (!PlayerPrefs.HasKey ("CollectionClickGuide") && DataCollection.GetIntegerData(DataCollection.itemsTotalCrushes) > 5) {
                    whichSide = "collectionclick";
            }

            // Picked after any failed crush until UnfinishedGuide is set.
            if (!PlayerPrefs.HasKey ("UnfinishedGuide") && ! successfulCrush) {
                whichSide = "unfinished";
            }

            // From here the checks pick hints about things the player actually met in this game,
            // and each one overwrites every earlier pick.
            if (usedRepairThisGame && !PlayerPrefs.HasKey ("RepairGuide")) {
                whichSide = "repair";
            }

            // Regular reactions and start reactions lead to the same hint and share the
            // ReactionGuide key, so either flag is enough and the hint appears at most once.
            if (usedReactionThisGame && !PlayerPrefs.HasKey ("ReactionGuide")) {
                whichSide = "reaction";
            }

            // Same target as the check above, so a game that used only a start reaction still gets
            // the reaction hint.
            if (usedStartReactionThisGame && !PlayerPrefs.HasKey ("ReactionGuide")) {
                whichSide = "reaction";
            }

            // Picked when the freeze was used this game and FreezeGuide is missing.
            if (usedFreezeThisGame && !PlayerPrefs.HasKey ("FreezeGuide")) {
                whichSide = "freeze";
            }

            // Picked when a bomb was met this game and BombGuide is missing.
            if (usedBombThisGame && !PlayerPrefs.HasKey ("BombGuide")) {
                whichSide = "bomb";
            }

            // Picked when a diamond came up this game and DiamondGuide is missing.
            if (usedDiamondThisGame && !PlayerPrefs.HasKey ("DiamondGuide")) {
                whichSide = "diamond";
            }

            // Slow motion only counts when the crush also succeeded. A failed crush that used it
            // falls back to any lower pick.
            if (successfulCrush && usedSlowMotionBonusThisGame && !PlayerPrefs.HasKey ("SlowMotionGuide")) {
                whichSide = "slowmotion";
            }

            // Needs nothing but a missing PowerGuide key, so until that key exists it overrides
            // every pick above it.
            if (!PlayerPrefs.HasKey ("PowerGuide")) {
                whichSide = "powersection";
            }

            // happiness below 75 qualifies (for example 74), while 75 or more does not. This check
            // outranks the power section hint.
            if (!PlayerPrefs.HasKey ("ChannelHealthGuide") && happiness < 75) {
                whichSide = "channelhealth";
            }

            // Picked when a treasure chest appeared this game and ChestGuide is missing.
            if (!PlayerPrefs.HasKey ("ChestGuide") && usedTreasureChestThisGame) {
                whichSide = "chest";
            }

            // Picked after a sponsored crush while SponsoredGuide is missing.
            if (!PlayerPrefs.HasKey ("SponsoredGuide") && sponsoredCrush) {
                whichSide = "sponsored";
            }

            // The last two checks need only a missing key, so they win whenever that key is
            // absent. Trace on a fresh install: the first post-tutorial finish shows
            // whitepressure, and the next shows pressure. The one after that shows powersection,
            // unless channelhealth, chest or sponsored match, since those come later in the list.
            if (!PlayerPrefs.HasKey ("PressureGuide")) {
                whichSide = "pressure";
            }

            // Top priority. The key name here must match the one written in the whitepressure
            // display block, or this hint would win on every finish.
            if (!PlayerPrefs.HasKey ("WhitePressureGuideNew")) {
                whichSide = "whitepressure";
            }






            // Each display block matches one value of whichSide, so at most one runs. A block
            // plays the popup sound, writes its guide key so that hint is never picked again,
            // opens afterGameHintHolder, and sets the title and message. It then enables exactly
            // one of the 20 side images and disables the other 19.
            if (whichSide == "slowmotion") {
                SoundManager.soundInstance.PopUpSoundFunction ();

                // The key is written as soon as the hint is chosen, before the player has seen or
                // closed the popup.
                PlayerPrefs.SetInt ("SlowMotionGuide", 1);

                afterGameHintHolder.SetActive (true);

                afterGameHintTitle.text = "SLOW MOTION";

                afterGameHintMessage.text = "SLOW MOTION LOOKS COOL AND ATTRACTS MORE SUBSCRIBERS!";

                // Every side image is set explicitly because the holder is reused across games and
                // may still have the previous hint's image enabled.
                afterGameHintPowerSectionSideObject.SetActive (false);
                afterGameHintPressureSideObject.SetActive (false);
                afterGameHintFreezeSideObject.SetActive (false);
                afterGameHintReactionSideObject.SetActive (false);
                afterGameHintRepairSideObject.SetActive (false);
                afterGameHintBombSideObject.SetActive (false);
                afterGameHintDiamondSectionSideObject.SetActive (false);
                afterGameHintStreakSectionSideObject.SetActive (false);
                afterGameHintUnfinishedSectionSideObject.SetActive(false);
                afterGameHintSponsoredSectionSideObject.SetActive(false);
                afterGameHintFreezePowerSectionSideObject.SetActive(false);
                afterGameHintWhitePressureObject.SetActive(false);
                afterGameHintChannelHealthObject.SetActive(false);
                afterGameHintCameraObject.SetActive(false);
                afterGameHintCategoryStreak.SetActive(false);
                afterGameHintCollectionClickObject.SetActive(false);
                afterGameHintDisableAdsObject.SetActive(false);
                afterGameHintRerollObject.SetActive(false);

                afterGameHintSlowMotionObject.SetActive(true);
                afterGameHintChestObject.SetActive(false);
            }

            // Reached when happiness was under 75 with ChannelHealthGuide missing, and none of the
            // four checks below it in the list matched.
            if (whichSide == "channelhealth") {
                SoundManager.soundInstance.PopUpSoundFunction ();

                PlayerPrefs.SetInt ("ChannelHealthGuide", 1);

                afterGameHintHolder.SetActive (true);

                afterGameHintTitle.text = "CHANNEL HEALTH";

                afterGameHintMessage.text = "MAKE SURE TO HAVE AN UP-TO-DATE CAMERA, RATE COMMENTS AND CRUSH TRENDING ITEMS!";

                afterGameHintPowerSectionSideObject.SetActive (false);
                afterGameHintPressureSideObject.SetActive (false);
                afterGameHintFreezeSideObject.SetActive (false);
                afterGameHintReactionSideObject.SetActive (false);
                afterGameHintRepairSideObject.SetActive (false);
                afterGameHintBombSideObject.SetActive (false);
                afterGameHintDiamondSectionSideObject.SetActive (false);
                afterGameHintStreakSectionSideObject.SetActive (false);
                afterGameHintUnfinishedSectionSideObject.SetActive(false);
                afterGameHintSponsoredSectionSideObject.SetActive(false);
                afterGameHintFreezePowerSectionSideObject.SetActive(false);
                afterGameHintWhitePressureObject.SetActive(false);
                afterGameHintChannelHealthObject.SetActive(true);
                afterGameHintCameraObject.SetActive(false);
                afterGameHintCategoryStreak.SetActive(false);
                afterGameHintCollectionClickObject.SetActive(false);
                afterGameHintDisableAdsObject.SetActive(false);
                afterGameHintRerollObject.SetActive(false);
                afterGameHintSlowMotionObject.SetActive(false);
                afterGameHintChestObject.SetActive(false);
            }





            // Shown on the first post-tutorial finish, and on any later finish while
            // WhitePressureGuideNew is still missing, since it has top priority.
            if (whichSide == "whitepressure") {
                SoundManager.soundInstance.PopUpSoundFunction ();

                // This is the same key that the last selection check reads, which is what limits
                // this popup to one showing.
                PlayerPrefs.SetInt ("WhitePressureGuideNew", 1);

                afterGameHintHolder.SetActive (true);

                afterGameHintTitle.text = "NO DAMAGE!";
                afterGameHintMessage.text = "YOUR PRESS TAKES NO DAMAGE ON THE WHITE ZONES!";
               
                afterGameHintPowerSectionSideObject.SetActive (false);
                afterGameHintPressureSideObject.SetActive (false);
                afterGameHintFreezeSideObject.SetActive (false);
                afterGameHintReactionSideObject.SetActive (false);
                afterGameHintRepairSideObject.SetActive (false);
                afterGameHintBombSideObject.SetActive (false);
                afterGameHintDiamondSectionSideObject.SetActive (false);
                afterGameHintStreakSectionSideObject.SetActive (false);
                afterGameHintUnfinishedSectionSideObject.SetActive(false);
                afterGameHintSponsoredSectionSideObject.SetActive(false);
                afterGameHintFreezePowerSectionSideObject.SetActive(false);
                afterGameHintWhitePressureObject.SetActive(true);
                afterGameHintChannelHealthObject.SetActive(false);
                afterGameHintCameraObject.SetActive(false);
                afterGameHintCategoryStreak.SetActive(false);
                afterGameHintCollectionClickObject.SetActive(false);
                afterGameHintDisableAdsObject.SetActive(false);
                afterGameHintRerollObject.SetActive(false);
                afterGameHintSlowMotionObject.SetActive(false);
                afterGameHintChestObject.SetActive(false);
            }

            // Shown once the white pressure hint is done and PressureGuide is still missing. Only
            // the white pressure hint can outrank it.
            if (whichSide == "pressure") {
                SoundManager.soundInstance.PopUpSoundFunction ();

                PlayerPrefs.SetInt ("PressureGuide", 1);

                afterGameHintHolder.SetActive (true);

                afterGameHintTitle.text = "PRESSURE";
                afterGameHintMessage.text = "YOUR PRESS TAKES DAMAGE BASED ON THE COLOR THE PRESSURE IS ON";
               
                afterGameHintPowerSectionSideObject.SetActive (false);
                afterGameHintPressureSideObject.SetActive (true);
                afterGameHintFreezeSideObject.SetActive (false);
                afterGameHintReactionSideObject.SetActive (false);
                afterGameHintRepairSideObject.SetActive (false);
                afterGameHintBombSideObject.SetActive (false);
                afterGameHintDiamondSectionSideObject.SetActive (false);
                afterGameHintStreakSectionSideObject.SetActive (false);
                afterGameHintUnfinishedSectionSideObject.SetActive(false);
                afterGameHintSponsoredSectionSideObject.SetActive(false);
                afterGameHintFreezePowerSectionSideObject.SetActive(false);
                afterGameHintWhitePressureObject.SetActive(false);
                afterGameHintChannelHealthObject.SetActive(false);
                afterGameHintCameraObject.SetActive(false);
                afterGameHintCategoryStreak.SetActive(false);
                afterGameHintCollectionClickObject.SetActive(false);
                afterGameHintDisableAdsObject.SetActive(false);
                afterGameHintRerollObject.SetActive(false);
                afterGameHintSlowMotionObject.SetActive(false);
                afterGameHintChestObject.SetActive(false);
            }

            // Shown when PowerGuide is missing and none of the channelhealth, chest, sponsored,
            // pressure or whitepressure checks matched.
            if (whichSide == "powersection") {
                SoundManager.soundInstance.PopUpSoundFunction ();

                PlayerPrefs.SetInt ("PowerGuide", 1);

                afterGameHintHolder.SetActive (true);

                afterGameHintTitle.text = "POWER SECTION";
                afterGameHintMessage.text = "BUILD UP POWER BY KEEPING THE PRESSURE ON THE POWER SECTION";

                afterGameHintPowerSectionSideObject.SetActive (true);
                afterGameHintPressureSideObject.SetActive (false);
                afterGameHintFreezeSideObject.SetActive (false);
                afterGameHintReactionSideObject.SetActive (false);
                afterGameHintRepairSideObject.SetActive (false);
                afterGameHintBombSideObject.SetActive (false);
                afterGameHintDiamondSectionSideObject.SetActive (false);
                afterGameHintStreakSectionSideObject.SetActive (false);
                afterGameHintUnfinishedSectionSideObject.SetActive(false);
                afterGameHintSponsoredSectionSideObject.SetActive(false);
                afterGameHintFreezePowerSectionSideObject.SetActive(false);
                afterGameHintWhitePressureObject.SetActive(false);
                afterGameHintChannelHealthObject.SetActive(false);
                afterGameHintCameraObject.SetActive(false);
                afterGameHintCategoryStreak.SetActive(false);
                afterGameHintCollectionClickObject.SetActive(false);
                afterGameHintDisableAdsObject.SetActive(false);
                afterGameHintRerollObject.SetActive(false);
                afterGameHintSlowMotionObject.SetActive(false);
                afterGameHintChestObject.SetActive(false);
            }


            // Shown after a game with a bomb, unless a higher pick such as slowmotion,
            // powersection or the later checks took the slot.
            if (whichSide == "bomb") {
                SoundManager.soundInstance.PopUpSoundFunction ();

                PlayerPrefs.SetInt ("BombGuide", 1);

                afterGameHintHolder.SetActive (true);

                afterGameHintTitle.text = "BOMB";
                afterGameHintMessage.text = "OOPS! BOMBS DAMAGE YOUR GEAR!";

                afterGameHintPowerSectionSideObject.SetActive (false);
                afterGameHintPressureSideObject.SetActive (false);
                afterGameHintFreezeSideObject.SetActive (false);
                afterGameHintReactionSideObject.SetActive (false);
                afterGameHintRepairSideObject.SetActive (false);
                afterGameHintBombSideObject.SetActive (true);
                afterGameHintDiamondSectionSideObject.SetActive (false);
                afterGameHintStreakSectionSideObject.SetActive (false);
                afterGameHintUnfinishedSectionSideObject.SetActive(false);
                afterGameHintSponsoredSectionSideObject.SetActive(false);
                afterGameHintFreezePowerSectionSideObject.SetActive(false);
                afterGameHintWhitePressureObject.SetActive(false);
                afterGameHintChannelHealthObject.SetActive(false);
                afterGameHintCameraObject.SetActive(false);
                afterGameHintCategoryStreak.SetActive(false);
                afterGameHintCollectionClickObject.SetActive(false);
                afterGameHintDisableAdsObject.SetActive(false);
                afterGameHintRerollObject.SetActive(false);
                afterGameHintSlowMotionObject.SetActive(false);
                afterGameHintChestObject.SetActive(false);
            }

            // Shown after a game that used a repair, when every higher-priority check failed.
            if (whichSide == "repair") {
                SoundManager.soundInstance.PopUpSoundFunction ();

                PlayerPrefs.SetInt ("RepairGuide", 1);

                afterGameHintHolder.SetActive (true);

                afterGameHintTitle.text = "INSTANT REPAIR";
                afterGameHintMessage.text = "REPAIRS EVERYTHING TO FULL! VERY USEFUL!";

                afterGameHintPowerSectionSideObject.SetActive (false);
                afterGameHintPressureSideObject.SetActive (false);
                afterGameHintFreezeSideObject.SetActive (false);
                afterGameHintReactionSideObject.SetActive (false);
                afterGameHintRepairSideObject.SetActive (true);
                afterGameHintBombSideObject.SetActive (false);
                afterGameHintDiamondSectionSideObject.SetActive (false);
                afterGameHintStreakSectionSideObject.SetActive (false);
                afterGameHintUnfinishedSectionSideObject.SetActive(false);
                afterGameHintSponsoredSectionSideObject.SetActive(false);
                afterGameHintFreezePowerSectionSideObject.SetActive(false);
                afterGameHintWhitePressureObject.SetActive(false);
                afterGameHintChannelHealthObject.SetActive(false);
                afterGameHintCameraObject.SetActive(false);
                afterGameHintCategoryStreak.SetActive(false);
                afterGameHintCollectionClickObject.SetActive(false);
                afterGameHintDisableAdsObject.SetActive(false);
                afterGameHintRerollObject.SetActive(false);
                afterGameHintSlowMotionObject.SetActive(false);
                afterGameHintChestObject.SetActive(false);
            }

            // Shown for either kind of reaction. Writing ReactionGuide stops both reaction checks
            // from matching again.
            if (whichSide == "reaction") {
                SoundManager.soundInstance.PopUpSoundFunction ();

                PlayerPrefs.SetInt ("ReactionGuide", 1);

                afterGameHintHolder.SetActive (true);

                afterGameHintTitle.text = "REACTIONS & INTROS";

                afterGameHintMessage.text = "REACTIONS AND INTROS ATTRACT SUBSCRIBERS AND IMPROVE CHANNEL HEALTH";

                afterGameHintPowerSectionSideObject.SetActive (false);
                afterGameHintPressureSideObject.SetActive (false);
                afterGameHintFreezeSideObject.SetActive (false);
                afterGameHintReactionSideObject.SetActive (true);
                afterGameHintRepairSideObject.SetActive (false);
                afterGameHintBombSideObject.SetActive (false);
                afterGameHintDiamondSectionSideObject.SetActive (false);
                afterGameHintStreakSectionSideObject.SetActive (false);
                afterGameHintUnfinishedSectionSideObject.SetActive(false);
                afterGameHintSponsoredSectionSideObject.SetActive(false);
                afterGameHintFreezePowerSectionSideObject.SetActive(false);
                afterGameHintWhitePressureObject.SetActive(false);
                afterGameHintChannelHealthObject.SetActive(false);
                afterGameHintCameraObject.SetActive(false);
                afterGameHintCategoryStreak.SetActive(false);
                afterGameHintCollectionClickObject.SetActive(false);
                afterGameHintDisableAdsObject.SetActive(false);
                afterGameHintRerollObject.SetActive(false);
                afterGameHintSlowMotionObject.SetActive(false);
                afterGameHintChestObject.SetActive(false);
            }

            // Shown after a game that used the freeze, when no later check matched.
            if (whichSide == "freeze") {
                SoundManager.soundInstance.PopUpSoundFunction ();

                PlayerPrefs.SetInt ("FreezeGuide", 1);

                afterGameHintHolder.SetActive (true);

                afterGameHintTitle.text = "FREEZE";
                afterGameHintMessage.text = "YOUR PRESS TAKES NO DAMAGE WHILE FROZEN";

                afterGameHintPowerSectionSideObject.SetActive (false);
                afterGameHintPressureSideObject.SetActive (false);
                afterGameHintFreezeSideObject.SetActive (true);
                afterGameHintReactionSideObject.SetActive (false);
                afterGameHintRepairSideObject.SetActive (false);
                afterGameHintBombSideObject.SetActive (false);
                afterGameHintDiamondSectionSideObject.SetActive (false);
                afterGameHintStreakSectionSideObject.SetActive (false);
                afterGameHintUnfinishedSectionSideObject.SetActive(false);
                afterGameHintSponsoredSectionSideObject.SetActive(false);
                afterGameHintFreezePowerSectionSideObject.SetActive(false);
                afterGameHintWhitePressureObject.SetActive(false);
                afterGameHintChannelHealthObject.SetActive(false);
                afterGameHintCameraObject.SetActive(false);
                afterGameHintCategoryStreak.SetActive(false);
                afterGameHintCollectionClickObject.SetActive(false);
                afterGameHintDisableAdsObject.SetActive(false);
                afterGameHintRerollObject.SetActive(false);
                afterGameHintSlowMotionObject.SetActive(false);
                afterGameHintChestObject.SetActive(false);
            }

            if (whichSide == "streak") {
                SoundManager.soundInstance.PopUpSoundFunction ();

                PlayerPrefs.SetInt ("StreakGuide", 1);

                afterGameHintHolder.SetActive (true);

                afterGameHintTitle.text = "STREAK";
                afterGameHintMessage.text = "CORRECTLY RATE MULTIPLE COMMENTS IN A ROW TO EARN REWARDS AND KEEP THE CHANNEL HEALTHY";

                afterGameHintPowerSectionSideObject.SetActive (false);
                afterGameHintPressureSideObject.SetActive (false);
                afterGameHintFreezeSideObject.SetActive (false);
                afterGameHintReactionSideObject.SetActive (false);
                afterGameHintRepairSideObject.SetActive (false);
                afterGameHintBombSideObject.SetActive (false);
                afterGameHintDiamondSectionSideObject.SetActive (false);
                afterGameHintStreakSectionSideObject.SetActive (true);
                afterGameHintUnfinishedSectionSideObject.SetActive(false);
                afterGameHintSponsoredSectionSideObject.SetActive(false);
                afterGameHintFreezePowerSectionSideObject.SetActive(false);
                afterGameHintWhitePressureObject.SetActive(false);
                afterGameHintChannelHealthObject.SetActive(false);
                afterGameHintCameraObject.SetActive(false);
                afterGameHintCategoryStreak.SetActive(false);
                afterGameHintCollectionClickObject.SetActive(false);
                afterGameHintDisableAdsObject.SetActive(false);
                afterGameHintRerollObject.SetActive(false);
                afterGameHintSlowMotionObject.SetActive(false);
                afterGameHintChestObject.SetActive(false);
            }

            // Shown after a game with a diamond, when nothing checked later in the list matched.
            if (whichSide == "diamond") {
                SoundManager.soundInstance.PopUpSoundFunction ();

                PlayerPrefs.SetInt ("DiamondGuide", 1);

                afterGameHintHolder.SetActive (true);

                afterGameHintTitle.text = "DIAMONDS";
                afterGameHintMessage.text = "DIAMONDS CAN BE USED TO PURCHASE USEFUL BOOSTS AND ACTIONS";

                afterGameHintPowerSectionSideObject.SetActive (false);
                afterGameHintPressureSideObject.SetActive (false);
                afterGameHintFreezeSideObject.SetActive (false);
                afterGameHintReactionSideObject.SetActive (false);
                afterGameHintRepairSideObject.SetActive (false);
                afterGameHintBombSideObject.SetActive (false);
                afterGameHintDiamondSectionSideObject.SetActive (true);
                afterGameHintStreakSectionSideObject.SetActive (false);
                afterGameHintUnfinishedSectionSideObject.SetActive(false);
                afterGameHintSponsoredSectionSideObject.SetActive(false);
                afterGameHintFreezePowerSectionSideObject.SetActive(false);
                afterGameHintWhitePressureObject.SetActive(false);
                afterGameHintChannelHealthObject.SetActive(false);
                afterGameHintCameraObject.SetActive(false);
                afterGameHintCategoryStreak.SetActive(false);
                afterGameHintCollectionClickObject.SetActive(false);
                afterGameHintDisableAdsObject.SetActive(false);
                afterGameHintRerollObject.SetActive(false);
                afterGameHintSlowMotionObject.SetActive(false);
                afterGameHintChestObject.SetActive(false);
            }

            // Shown after a sponsored crush while SponsoredGuide is missing, unless pressure or
            // whitepressure is still pending.
            if (whichSide == "sponsored") {
                SoundManager.soundInstance.PopUpSoundFunction ();

                PlayerPrefs.SetInt ("SponsoredGuide", 1);

                afterGameHintHolder.SetActive (true);

                afterGameHintTitle.text = "COLLABORATIONS";

                afterGameHintMessage.text = "COLLABORATIONS EARN YOU MONEY WHICH CAN BE DOUBLED WITH DIAMONDS";

                afterGameHintPowerSectionSideObject.SetActive (false);
                afterGameHintPressureSideObject.SetActive (false);
                afterGameHintFreezeSideObject.SetActive (false);
                afterGameHintReactionSideObject.SetActive (false);
                afterGameHintRepairSideObject.SetActive (false);
                afterGameHintBombSideObject.SetActive (false);
                afterGameHintDiamondSectionSideObject.SetActive (false);
                afterGameHintStreakSectionSideObject.SetActive (false);
                afterGameHintUnfinishedSectionSideObject.SetActive(false);
                afterGameHintSponsoredSectionSideObject.SetActive(true);
                afterGameHintFreezePowerSectionSideObject.SetActive(false);
                afterGameHintWhitePressureObject.SetActive(false);
                afterGameHintChannelHealthObject.SetActive(false);
                afterGameHintCameraObject.SetActive(false);
                afterGameHintCategoryStreak.SetActive(false);
                afterGameHintCollectionClickObject.SetActive(false);
                afterGameHintDisableAdsObject.SetActive(false);
                afterGameHintRerollObject.SetActive(false);
                afterGameHintSlowMotionObject.SetActive(false);
                afterGameHintChestObject.SetActive(false);
            }


            // Shown after a failed crush, when no check later in the list matched.
            if (whichSide == "unfinished") {
                SoundManager.soundInstance.PopUpSoundFunction ();

                PlayerPrefs.SetInt ("UnfinishedGuide", 1);

                afterGameHintHolder.SetActive (true);

                afterGameHintTitle.text = "UNFINISHED CRUSH";

                afterGameHintMessage.text = "PUBLISHING UNFINISHED CRUSHES MAY HURT THE CHANNEL HEALTH";

                afterGameHintPowerSectionSideObject.SetActive (false);
                afterGameHintPressureSideObject.SetActive (false);
                afterGameHintFreezeSideObject.SetActive (false);
                afterGameHintReactionSideObject.SetActive (false);
                afterGameHintRepairSideObject.SetActive (false);
                afterGameHintBombSideObject.SetActive (false);
                afterGameHintDiamondSectionSideObject.SetActive (false);
                afterGameHintStreakSectionSideObject.SetActive (false);
                afterGameHintUnfinishedSectionSideObject.SetActive(true);
                afterGameHintSponsoredSectionSideObject.SetActive(false);
                afterGameHintFreezePowerSectionSideObject.SetActive(false);
                afterGameHintWhitePressureObject.SetActive(false);
                afterGameHintChannelHealthObject.SetActive(false);
                afterGameHintCameraObject.SetActive(false);
                afterGameHintCategoryStreak.SetActive(false);
                afterGameHintCollectionClickObject.SetActive(false);
                afterGameHintDisableAdsObject.SetActive(false);
                afterGameHintRerollObject.SetActive(false);
                afterGameHintSlowMotionObject.SetActive(false);
                afterGameHintChestObject.SetActive(false);
            }

            // Reached only through the 1 in 20 roll, and only when every later check came up
            // empty.
            if (whichSide == "freezepower") {
                SoundManager.soundInstance.PopUpSoundFunction ();

                PlayerPrefs.SetInt ("FreezepowerGuide", 1);

                afterGameHintHolder.SetActive (true);

                afterGameHintTitle.text = "USEFUL TRICK";
                afterGameHintMessage.text = "FREEZE THE PRESSURE ON THE POWER SECTION TO REACH EXTREME POWERS";

                afterGameHintPowerSectionSideObject.SetActive (false);
                afterGameHintPressureSideObject.SetActive (false);
                afterGameHintFreezeSideObject.SetActive (false);
                afterGameHintReactionSideObject.SetActive (false);
                afterGameHintRepairSideObject.SetActive (false);
                afterGameHintBombSideObject.SetActive (false);
                afterGameHintDiamondSectionSideObject.SetActive (false);
                afterGameHintStreakSectionSideObject.SetActive (false);
                afterGameHintUnfinishedSectionSideObject.SetActive(false);
                afterGameHintSponsoredSectionSideObject.SetActive(false);
                afterGameHintFreezePowerSectionSideObject.SetActive(true);
                afterGameHintWhitePressureObject.SetActive(false);
                afterGameHintChannelHealthObject.SetActive(false);
                afterGameHintCameraObject.SetActive(false);
                afterGameHintCategoryStreak.SetActive(false);
                afterGameHintCollectionClickObject.SetActive(false);
                afterGameHintDisableAdsObject.SetActive(false);
                afterGameHintRerollObject.SetActive(false);
                afterGameHintSlowMotionObject.SetActive(false);
                afterGameHintChestObject.SetActive(false);
            }



            // Reached through its 1 in 10 roll, when nothing later matched.
            if (whichSide == "camera") {
                SoundManager.soundInstance.PopUpSoundFunction ();

                PlayerPrefs.SetInt ("CameraGuide", 1);

                afterGameHintHolder.SetActive (true);

                afterGameHintTitle.text = "CAMERAS";
                afterGameHintMessage.text = "KEEP AN EYE ON COMMENTS ABOUT YOUR QUALITY!";

                afterGameHintPowerSectionSideObject.SetActive (false);
                afterGameHintPressureSideObject.SetActive (false);
                afterGameHintFreezeSideObject.SetActive (false);
                afterGameHintReactionSideObject.SetActive (false);
                afterGameHintRepairSideObject.SetActive (false);
                afterGameHintBombSideObject.SetActive (false);
                afterGameHintDiamondSectionSideObject.SetActive (false);
                afterGameHintStreakSectionSideObject.SetActive (false);
                afterGameHintUnfinishedSectionSideObject.SetActive(false);
                afterGameHintSponsoredSectionSideObject.SetActive(false);
                afterGameHintFreezePowerSectionSideObject.SetActive(false);
                afterGameHintWhitePressureObject.SetActive(false);
                afterGameHintChannelHealthObject.SetActive(false);
                afterGameHintCameraObject.SetActive(true);
                afterGameHintCategoryStreak.SetActive(false);
                afterGameHintCollectionClickObject.SetActive(false);
                afterGameHintDisableAdsObject.SetActive(false);
                afterGameHintRerollObject.SetActive(false);
                afterGameHintSlowMotionObject.SetActive(false);
                afterGameHintChestObject.SetActive(false);
            }

            // The category streak hint is reached through its 1 in 10 roll, when the camera hint
            // and every later check did not match.
            if (whichSide == "categorystreak") {
                SoundManager.soundInstance.PopUpSoundFunction ();

                PlayerPrefs.SetInt ("CategoryStreakGuide", 1);

                afterGameHintHolder.SetActive (true);

                afterGameHintTitle.text = "CATEGORY STREAK";
                afterGameHintMessage.text = "CRUSH ITEMS FROM THE SAME CATEGORY CONSECUTIVELY TO EARN REWARDS!";

                afterGameHintPowerSectionSideObject.SetActive (false);
                afterGameHintPressureSideObject.SetActive (false);
                afterGameHintFreezeSideObject.SetActive (false);
                afterGameHintReactionSideObject.SetActive (false);
                afterGameHintRepairSideObject.SetActive (false);
                afterGameHintBombSideObject.SetActive (false);
                afterGameHintDiamondSectionSideObject.SetActive (false);
                afterGameHintStreakSectionSideObject.SetActive (false);
                afterGameHintUnfinishedSectionSideObject.SetActive(false);
                afterGameHintSponsoredSectionSideObject.SetActive(false);
                afterGameHintFreezePowerSectionSideObject.SetActive(false);
                afterGameHintWhitePressureObject.SetActive(false);
                afterGameHintChannelHealthObject.SetActive(false);
                afterGameHintCameraObject.SetActive(false);
                afterGameHintCategoryStreak.SetActive(true);
                afterGameHintCollectionClickObject.SetActive(false);
                afterGameHintDisableAdsObject.SetActive(false);
                afterGameHintRerollObject.SetActive(false);
                afterGameHintSlowMotionObject.SetActive(false);
                afterGameHintChestObject.SetActive(false);
            }

            // Reached once more than five items have been crushed in total, when nothing checked
            // after it matched.
            if (whichSide == "collectionclick") {
                SoundManager.soundInstance.PopUpSoundFunction ();

                PlayerPrefs.SetInt ("CollectionClickGuide", 1);

                afterGameHintHolder.SetActive (true);

                afterGameHintTitle.text = "DID YOU KNOW?";
                afterGameHintMessage.text = "YOU CAN CLICK ITEMS IN THE COLLECTION FOR MORE INFORMATION!";

                afterGameHintPowerSectionSideObject.SetActive (false);
                afterGameHintPressureSideObject.SetActive (false);
                afterGameHintFreezeSideObject.SetActive (false);
                afterGameHintReactionSideObject.SetActive (false);
                afterGameHintRepairSideObject.SetActive (false);
                afterGameHintBombSideObject.SetActive (false);
                afterGameHintDiamondSectionSideObject.SetActive (false);
                afterGameHintStreakSectionSideObject.SetActive (false);
                afterGameHintUnfinishedSectionSideObject.SetActive(false);
                afterGameHintSponsoredSectionSideObject.SetActive(false);
                afterGameHintFreezePowerSectionSideObject.SetActive(false);
                afterGameHintWhitePressureObject.SetActive(false);
                afterGameHintChannelHealthObject.SetActive(false);
                afterGameHintCameraObject.SetActive(false);
                afterGameHintCategoryStreak.SetActive(false);
                afterGameHintCollectionClickObject.SetActive(true);
                afterGameHintDisableAdsObject.SetActive(false);
                afterGameHintRerollObject.SetActive(false);
                afterGameHintSlowMotionObject.SetActive(false);
                afterGameHintChestObject.SetActive(false);
            }

            // Reached through its 1 in 15 roll, when no later check matched.
            if (whichSide == "disableads") {
                SoundManager.soundInstance.PopUpSoundFunction ();

                PlayerPrefs.SetInt ("DisableAdsGuide", 1);

                afterGameHintHolder.SetActive (true);

                afterGameHintTitle.text = "DISABLE ADS";
                afterGameHintMessage.text = "ANY IN-APP PURCHASE DISABLES ADS AND SUPPORTS THE DEVELOPER!";

                afterGameHintPowerSectionSideObject.SetActive (false);
                afterGameHintPressureSideObject.SetActive (false);
                afterGameHintFreezeSideObject.SetActive (false);
                afterGameHintReactionSideObject.SetActive (false);
                afterGameHintRepairSideObject.SetActive (false);
                afterGameHintBombSideObject.SetActive (false);
                afterGameHintDiamondSectionSideObject.SetActive (false);
                afterGameHintStreakSectionSideObject.SetActive (false);
                afterGameHintUnfinishedSectionSideObject.SetActive(false);
                afterGameHintSponsoredSectionSideObject.SetActive(false);
                afterGameHintFreezePowerSectionSideObject.SetActive(false);
                afterGameHintWhitePressureObject.SetActive(false);
                afterGameHintChannelHealthObject.SetActive(false);
                afterGameHintCameraObject.SetActive(false);
                afterGameHintCategoryStreak.SetActive(false);
                afterGameHintCollectionClickObject.SetActive(false);
                afterGameHintDisableAdsObject.SetActive(true);
                afterGameHintRerollObject.SetActive(false);
                afterGameHintSlowMotionObject.SetActive(false);
                afterGameHintChestObject.SetActive(false);
            }

            // Reached through its 1 in 15 roll, unless disable ads or any later check also
            // matched.
            if (whichSide == "reroll") {
                SoundManager.soundInstance.PopUpSoundFunction ();

                PlayerPrefs.SetInt ("RerollGuide", 1);

                afterGameHintHolder.SetActive (true);

                afterGameHintTitle.text = "REROLLS";
                afterGameHintMessage.text = "TROUBLE FINDING NEW ITEMS? TRY REROLLING THEM!";

                afterGameHintPowerSectionSideObject.SetActive (false);
                afterGameHintPressureSideObject.SetActive (false);
                afterGameHintFreezeSideObject.SetActive (false);
                afterGameHintReactionSideObject.SetActive (false);
                afterGameHintRepairSideObject.SetActive (false);
                afterGameHintBombSideObject.SetActive (false);
                afterGameHintDiamondSectionSideObject.SetActive (false);
                afterGameHintStreakSectionSideObject.SetActive (false);
                afterGameHintUnfinishedSectionSideObject.SetActive(false);
                afterGameHintSponsoredSectionSideObject.SetActive(false);
                afterGameHintFreezePowerSectionSideObject.SetActive(false);
                afterGameHintWhitePressureObject.SetActive(false);
                afterGameHintChannelHealthObject.SetActive(false);
                afterGameHintCameraObject.SetActive(false);
                afterGameHintCategoryStreak.SetActive(false);
                afterGameHintCollectionClickObject.SetActive(false);
                afterGameHintDisableAdsObject.SetActive(false);
                afterGameHintRerollObject.SetActive(true);
                afterGameHintSlowMotionObject.SetActive(false);
                afterGameHintChestObject.SetActive(false);
            }

            // Shown after a game that had a treasure chest, unless sponsored, pressure or
            // whitepressure won the slot.
            if (whichSide == "chest") {
                SoundManager.soundInstance.PopUpSoundFunction ();

                PlayerPrefs.SetInt ("ChestGuide", 1);

                afterGameHintHolder.SetActive (true);

                afterGameHintTitle.text = "TREASURE CHESTS";
                afterGameHintMessage.text = "YOU FOUND A CHEST! CRUSH IT OPEN TO SEE WHAT'S INSIDE!";

                afterGameHintPowerSectionSideObject.SetActive (false);
                afterGameHintPressureSideObject.SetActive (false);
                afterGameHintFreezeSideObject.SetActive (false);
                afterGameHintReactionSideObject.SetActive (false);
                afterGameHintRepairSideObject.SetActive (false);
                afterGameHintBombSideObject.SetActive (false);
                afterGameHintDiamondSectionSideObject.SetActive (false);
                afterGameHintStreakSectionSideObject.SetActive (false);
                afterGameHintUnfinishedSectionSideObject.SetActive(false);
                afterGameHintSponsoredSectionSideObject.SetActive(false);
                afterGameHintFreezePowerSectionSideObject.SetActive(false);
                afterGameHintWhitePressureObject.SetActive(false);
                afterGameHintChannelHealthObject.SetActive(false);
                afterGameHintCameraObject.SetActive(false);
                afterGameHintCategoryStreak.SetActive(false);
                afterGameHintCollectionClickObject.SetActive(false);
                afterGameHintDisableAdsObject.SetActive(false);
                afterGameHintRerollObject.SetActive(false);
                afterGameHintSlowMotionObject.SetActive(false);
                afterGameHintChestObject.SetActive(true);
            }

            // When thisIsCheatBuild is set, the popup is closed again right after it was built.
            // Its guide key is already written, so the hint still counts as shown, and with the
            // holder inactive the views visual step at the end is no longer skipped.
            if (thisIsCheatBuild) {
                afterGameHintHolder.SetActive (false);
            }

        }

        // Called on every finish, outside the tutorial check.
        Collection.collectionInstance.FullRepairWholeAnimFunction (0);

        // The upload screen is hidden in two parts: the Hide trigger below starts at once, and the
        // coroutine started here disables the screen afterwards.
        StartCoroutine (DisableUploadScreenWithDelay ());
        uploadScreenAnim.SetTrigger ("Hide");

        // The report opens after the hint popup has been set up, so when a hint was chosen, both
        // are active at the same time.
        dailyReport.SetActive (true);

        ShowDtsAdOnEndScreen ();

        // Resets the side pipe animator's State to 0 for every finish, including tutorial phase
        // 10, which skipped the earlier reset.
        dailyReportSidePipe.SetInteger ("State", 0);

        // Sponsored crushes hide the category streak badge. Otherwise the badge shows the first
        // category, in the fixed order food, toy, house, explosive, sport, clothing, electronics,
        // whose in-a-row count is above zero. Example: food 0 and toy 3 shows the toy flame and
        // the text 3.
        if (!sponsoredCrush) {
            dailyReportItemStreakHolder.SetActive (true);

            if (DataCollection.GetIntegerData(DataCollection.itemsFoodCrushesInArow) > 0) {
                dailyReportItemStreakImage.sprite = foodFlameSprite;
                // Adding string.Empty turns the count into text, so 4 becomes "4".
                dailyReportItemStreakText.text = DataCollection.GetIntegerData(DataCollection.itemsFoodCrushesInArow) + string.Empty;
            }
            else if (DataCollection.GetIntegerData(DataCollection.itemsToyCrushesInArow) > 0) {
                dailyReportItemStreakImage.sprite = toyFlameSprite;
                dailyReportItemStreakText.text = DataCollection.GetIntegerData(DataCollection.itemsToyCrushesInArow) + string.Empty;
            }
            else if (DataCollection.GetIntegerData(DataCollection.itemsHouseCrushesInArow) > 0) {
                dailyReportItemStreakImage.sprite = houseFlameSprite;
                dailyReportItemStreakText.text = DataCollection.GetIntegerData(DataCollection.itemsHouseCrushesInArow) + string.Empty;
            }
            else if (DataCollection.GetIntegerData(DataCollection.itemsExplosiveCrushesInArow) > 0) {
                dailyReportItemStreakImage.sprite = explosiveFlameSprite;
                dailyReportItemStreakText.text = DataCollection.GetIntegerData(DataCollection.itemsExplosiveCrushesInArow) + string.Empty;
            }
            else if (DataCollection.GetIntegerData(DataCollection.itemsSportCrushesInArow) > 0) {
                dailyReportItemStreakImage.sprite = sportFlameSprite;
                dailyReportItemStreakText.text = DataCollection.GetIntegerData(DataCollection.itemsSportCrushesInArow) + string.Empty;
            }
            else if (DataCollection.GetIntegerData(DataCollection.itemsClothingCrushesInArow) > 0) {
                dailyReportItemStreakImage.sprite = clothingFlameSprite;
                dailyReportItemStreakText.text = DataCollection.GetIntegerData(DataCollection.itemsClothingCrushesInArow) + string.Empty;
            }
            else if (DataCollection.GetIntegerData(DataCollection.itemsElectronicsCrushesInArow) > 0) {
                // Electronics is the last case. With all seven counts at zero no branch runs, and
                // the badge keeps whatever sprite and number it last showed.
                dailyReportItemStreakImage.sprite = electronicsFlameSprite;
                dailyReportItemStreakText.text = DataCollection.GetIntegerData(DataCollection.itemsElectronicsCrushesInArow) + string.Empty;
            }

        } else {
            dailyReportItemStreakHolder.SetActive (false);
        }

        // Resets the sponsor page for the new report, with all four item slots visible and the
        // checkmark hidden.
        sponsorPageItem1.SetActive (true);
        sponsorPageItem2.SetActive (true);
        sponsorPageItem3.SetActive (true);
        sponsorPageItem4.SetActive (true);
        sponsorPageCheckmark.SetActive (false);

        // The report's item image copies the sprite from the first child of currentObjectHolder,
        // so that child must carry a SpriteRenderer.
        reportItemTabItemImage.sprite = currentObjectHolder.transform.GetChild(0).GetComponent<SpriteRenderer> ().sprite;
        // Sized to the sprite's texture in pixels, so a 256 by 128 texture gives a 256 by 128
        // image.
        reportItemTabItemImage.rectTransform.sizeDelta = new Vector2 (reportItemTabItemImage.sprite.texture.width, reportItemTabItemImage.sprite.texture.height);

        // ItemAmountSave holds one character per item, at the item's position in allObjects, and
        // ReturnValueFromCharacters decodes the character for the current item. The current item
        // must be in allObjects, and the string must be long enough to reach its index.
        if (PlayerPrefs.HasKey ("ItemAmountSave")) {
            string itemTotalAmountString = PlayerPrefs.GetString ("ItemAmountSave");

            int itemTotalAmount = DataCollection.dataInstance.ReturnValueFromCharacters (itemTotalAmountString [allObjects.IndexOf (currentObjectHolder)].ToString ());

            // Values up to 30 are shown as they are, and 31 or more as "30+". For example, 12
            // shows "12" and 31 shows "30+".
            if (itemTotalAmount < 31) {
                dailyReportItemPageAmountOfCrushedCurrentItem.text = itemTotalAmount + string.Empty;
            } else {
                dailyReportItemPageAmountOfCrushedCurrentItem.text = "30+";
            }
        } else {
            // With no save yet, the count shows as 0.
            dailyReportItemPageAmountOfCrushedCurrentItem.text = "0";
        }

        // The sponsor button starts hidden and is enabled only for a sponsored crush.
        dailyReportSponsorButton.SetActive (false);

        if (sponsoredCrush) {
            dailyReportSponsorButton.SetActive (true);

            // The guide hand appears on every sponsored report until ClickedSponsorPage exists.
            // Non-sponsored reports always hide it.
            if (PlayerPrefs.HasKey ("ClickedSponsorPage")) {
                sponsorPageGuideHand.SetActive (false);
            } else {
                sponsorPageGuideHand.SetActive (true);
            }

        } else {
            sponsorPageGuideHand.SetActive (false);
        }

        // Runs on every report, before the subscriber and money counters are added visually.
        gameInstance.SwitchCurrencyFunction (0, false);

        // The visual counters use subsAfterStartReaction and newMoney as computed during the game,
        // so both must hold this game's values when the report opens.
        Collection.collectionInstance.AddSubsVisually (subsAfterStartReaction);
        Collection.collectionInstance.AddMoneyVisually (newMoney);

        // The report tutorial hand shows for any phase below 100, such as 10 or 99, and is hidden
        // from 100 upward.
        if (tutorialPhaseInt < 100) {
            reportTutorialHand1.SetActive (true);
        } else {
            reportTutorialHand1.SetActive (false);
        }

        // The report always reopens on page 1 with the item tab closed, whatever page was open
        // last time.
        dailyReportTitleText.text = "DAILY REPORT";

        dailyReportPage1.SetActive (true);
        dailyReportPage2.SetActive (false);
        dailyReportPage3.SetActive (false);
        dailyReportPage4.SetActive (false);
        dailyReportItemTab.SetActive (false);

        // Tab 1 gets selectedTab to match page 1, and tabs 2 to 5 get unSelectedTab.
        reportTab1image.sprite = selectedTab;
        reportTab2image.sprite = unSelectedTab;
        reportTab3image.sprite = unSelectedTab;
        reportTab4image.sprite = unSelectedTab;
        reportTab5image.sprite = unSelectedTab;




        // Tabs 3 and 4 appear only after the tutorial. They are set in both directions each time,
        // so no earlier state carries over.
        if (!completedTutorial) {
            reportTab3image.gameObject.SetActive (false);
            reportTab4image.gameObject.SetActive (false);
        } else {
            reportTab3image.gameObject.SetActive (true);
            reportTab4image.gameObject.SetActive (true);
        }

        // DailyReportViewsVisual runs only when no hint popup is showing; activeInHierarchy also
        // requires the holder's parents to be active. When a hint is up, this step is skipped for
        // this call. The argument passes whether the tutorial is completed.
        if (!afterGameHintHolder.activeInHierarchy) {
            if (completedTutorial) {
                DailyReportViewsVisual (true);
            } else {
                DailyReportViewsVisual (false);
            }
        }

        // Leaderboards and sub achievements are updated last, after all report state is set, on
        // every finish.
        GooglePlayCrap.googlePlayInstance.UpdateAllLeaderboards ();
        GooglePlayCrap.googlePlayInstance.UpdateSubAchis ();

    }
}
