/*
 * Finishes one crush round and turns its outcome into the day's results, as part of the partial
 * GameManager class. EndCrush stops the pressure phase and records collection progress for a first
 * successful crush of an item. It then hands control to the tutorial, the editing phase or the
 * cosmetic ending, and clears and writes save data. CalculateViewsAndStuff depends on
 * successfulCrush, which EndCrush sets, and on shared fields such as trendMultiplier, happiness
 * and subscribers, to derive happiness, views, subscribers, comments, likes and money and to
 * record statistics. Along the way it stores snapshots of views and subscribers before and after
 * each trend point and bonus. DailyReportViewsVisual compares those snapshots to decide which
 * report icons to show and which numbers to print.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;

using System;

using System.Security;
using System.Security.Cryptography;

// The main manager of the game. Handles a lot of stuff, mainly the game stuff. 


public partial class GameManager : MonoBehaviour
{
    // Ends the pressure time, starts the animations for crushing and enables end-game-screen or outro. 
    public void EndCrush(bool broke, bool successful, bool requireGameOn)
    {
        // proceed starts true and turns false only when requireGameOn is set while gameOn is
        // already false. In that case a repeated call after the round has ended skips all the
        // round-ending work below. The optimizer save at the very end of the method sits outside
        // this check and runs on every call.
        bool proceed = true;

        if (requireGameOn)
        {
            if (gameOn)
            {
                proceed = true;
            }
            else
            {
                proceed = false;
            }
        }

        if (proceed)
        {
            
            // Sounds and lightning ending logic. 
            {
                // Sets State to 0 on the power section and halo animators as the pressure phase
                // ends. The two reaction animators get the same reset only while the tutorial is
                // not completed.
                powerSectionAnimator.SetInteger("State", 0);
                haloAnimator.SetInteger("State", 0);
                if (!completedTutorial)
                {
                    reactLeftAnimator.SetInteger("State", 0);
                    reactRightAnimator.SetInteger("State", 0);

                }
                // The release sounds scale with how far the power section got. For example, a
                // modifier of 5 plays both release sounds, 4 plays only the second one, and 3 or
                // less plays neither, because the first branch needs more than 4.5 and the second
                // needs more than 3.
                if (powerSectionModifier > 4.5f)
                {
                    SoundManager.soundInstance.PressureReleaseSound2function();
                    SoundManager.soundInstance.PressureReleaseSound1function();
                }
                else if (powerSectionModifier > 3f)
                {
                    SoundManager.soundInstance.PressureReleaseSound2function();
                }
            }

            // Unfreezes fills from freeze ability to stop the freeze saving messing up. 
            if (frozenMeterIsOn)
            {
                // Clearing frozenMeterIsOn first means a later call finds no active freeze and
                // does not unfreeze fills or play the sound a second time. The frozen meter
                // objects are then hidden one by one.
                frozenMeterIsOn = false;
                Collection.collectionInstance.UnFreezeFills();
                SoundManager.soundInstance.UnFreezeSoundFunction();


                foreach (GameObject g in frozenMeterItems)
                {
                    g.SetActive(false);
                }
            }



            // Ends the game and resets the pressure state. 
            {
                proceed = false;
                // Turning gameOn off here is what makes any later EndCrush call that passes
                // requireGameOn skip its body. down, minPressure and clickedReactInteger are
                // cleared so the next round starts from zero pressure and no react click.
                gameOn = false;
                showChooseItemCurtainObject.SetActive(false);

                down = false;
                minPressure = 0;
                clickedReactInteger = 0;

                // successfulCrush keeps this round's outcome for the branches further down and for
                // CalculateViewsAndStuff. This method never reads the broke argument.
                successfulCrush = successful;

                // Failed and cosmetic crushes leave collection progress and the static
                // unfinished-crush counter untouched. Only a real success resets the unfinished
                // counter to 0.
                if (successful && !cosmeticCrush)
                {
                    DataCollection.amountOfUnfinishedCrushes = 0;

                    // This if check makes sure that destroying an item crushed before doesn't add to collection completion. 
                    if (!hasDestroyedCurrentItemBefore)
                    {

                        // The total is compared before it is incremented below, so limit minus one
                        // means this crush is the one that reaches the limit. For example, with a
                        // limit of 10 and 9 earlier first-time crushes, this tenth crush triggers
                        // the popup. If several limits match at once, each one shows a popup, and
                        // rewardString keeps the last matching collection.
                        if (amountOfCrushedItemsTotalIndependent == (limitForCollection2 - 1) && !hasAccessToCollection2)
                        {
                            ShowPopUpMessage("OH?");
                            rewardString = "collection2";
                        }
                        if (amountOfCrushedItemsTotalIndependent == (limitForCollection3 - 1) && !hasAccessToCollection3)
                        {
                            ShowPopUpMessage("OH?");
                            rewardString = "collection3";
                        }
                        if (amountOfCrushedItemsTotalIndependent == (limitForCollection4 - 1) && !hasAccessToCollection4)
                        {
                            ShowPopUpMessage("OH?");
                            rewardString = "collection4";
                        }
                        if (amountOfCrushedItemsTotalIndependent == (limitForCollection5 - 1) && !hasAccessToCollection5)
                        {
                            ShowPopUpMessage("OH?");
                            rewardString = "collection5";
                        }
                        if (amountOfCrushedItemsTotalIndependent == (limitForCollection6 - 1) && !hasAccessToCollection6)
                        {
                            ShowPopUpMessage("OH?");
                            rewardString = "collection6";
                        }

                        // Counts every first-time successful crush, whatever collection the item
                        // belongs to. This happens only after the unlock checks above have read
                        // the old value.
                        amountOfCrushedItemsTotalIndependent++;

                        string currentItemCatString = currentObjectHolder.name;

                        // The collection is taken from a substring of the item holder's object
                        // name, checked in the order COL1 to COL6 and then COLX. The first match
                        // wins. A name holding none of these tags still raises the total above but
                        // no per-collection counter.
                        if (currentItemCatString.Contains("COL1"))
                        {
                            amountOfCrushedItemsCollection1independent++;
                        }
                        else if (currentItemCatString.Contains("COL2"))
                        {
                            amountOfCrushedItemsCollection2independent++;
                        }
                        else if (currentItemCatString.Contains("COL3"))
                        {
                            amountOfCrushedItemsCollection3independent++;
                        }
                        else if (currentItemCatString.Contains("COL4"))
                        {
                            amountOfCrushedItemsCollection4independent++;
                        }
                        else if (currentItemCatString.Contains("COL5"))
                        {
                            amountOfCrushedItemsCollection5independent++;
                        }
                        else if (currentItemCatString.Contains("COL6"))
                        {
                            amountOfCrushedItemsCollection6independent++;
                        }
                        else if (currentItemCatString.Contains("COLX"))
                        {
                            amountOfCrushedItemsCollectionXindependent++;
                        }

                        // UpdateCollector is called only after the collection counters for this
                        // crush have changed.
                        GooglePlayCrap.googlePlayInstance.UpdateCollector();

                    }

                }



            }

            // Plays the crush ending sound. 
            SoundManager.soundInstance.SuccessfulCrushSound();




            // If in the tutorial, the editing phase is instantly next. Else it's a timer. 
            if (tutorialPhaseInt > 5 && !cosmeticCrush)
            {

                // This branch is reached only past tutorial phase 5 and only for non-cosmetic
                // crushes. Phases 5 and below go straight to NextTutorialPhase further down.
                // Cosmetic crushes end through EndCosmeticCrushWithDelay instead.
                if (successfulCrush)
                {

                    // The integer overload of Random.Range excludes its upper bound, so random is
                    // 0 or 1. A successful crush after the tutorial therefore shows the Reaction
                    // side bonus about half the time.
                    int random = UnityEngine.Random.Range(0, 2);
                    if (random == 1 && completedTutorial)
                    {
                        ShowScreenSideBonus("Reaction");
                    }
                }
                // The checkmark, the upload screen and the day counter are handled only in this
                // branch. Cosmetic crushes and early tutorial crushes therefore do not advance the
                // day.
                hugeCheckmark.SetActive(true);
                wallDarkenerSpotlight.SetInteger("State", 0);
                UploadScreen.SetActive(true);
                day++;

                // In tutorial phase 7 the upload screen is hidden again right away. The editing
                // and upload times end up at 15 whatever time was recorded, and the tutorial
                // advances directly instead of starting the delayed editing coroutine.
                if (tutorialPhaseInt == 7)
                {
                    UploadScreen.SetActive(false);

                    // Caps timeItTookToMakeTheVideo at 30 seconds.
                    if (timeItTookToMakeTheVideo > 30)
                    {
                        timeItTookToMakeTheVideo = 30;
                    }

                    timeItTookToMakeTheVideo = 15;



                    // Editing and upload use the same value, so both later phases are given equal
                    // durations.
                    editingTime = timeItTookToMakeTheVideo;
                    uploadTime = timeItTookToMakeTheVideo;
                    NextTutorialPhase();
                }
                else
                {
                    // Caps timeItTookToMakeTheVideo at 30 seconds.
                    if (timeItTookToMakeTheVideo > 30)
                    {
                        // The recorded video time is capped at 30. For example, 42 becomes 30,
                        // while 12 stays 12 and is used unchanged for both the editing and the
                        // upload time.
                        timeItTookToMakeTheVideo = 30;
                    }
                    editingTime = timeItTookToMakeTheVideo;
                    uploadTime = timeItTookToMakeTheVideo;
                    // The editing phase starts from a coroutine after a short delay rather than in
                    // this frame.
                    StartCoroutine(StartEditingPhaseWithSlightDelay());
                }


            }
            else if (!cosmeticCrush)
            {

                // Tutorial phases up to 5 only move the tutorial forward. They show no checkmark,
                // no upload screen and no editing phase.
                NextTutorialPhase();
            }
            else
            {
                // Cosmetic crushes skip all day, tutorial and collection progress and finish
                // through their own delayed coroutine.
                StartCoroutine(EndCosmeticCrushWithDelay());


            }

            // Data handling for this crush. 
            {
                // Saved item slots, trends and the current mail item index are cleared before
                // WriteSave, so the save is written after those records are gone.
                DeleteSavedItemSlots();
                DeleteSavedTrends();

                Mail.mailInstance.DeleteCurrentMailItemIndexData();


                WriteSave();




                // Encodes the crush result as a tier from 1 to 7. 1 is a failure, 2 is a success
                // without trend points, and 3 to 7 add one step for each trend point reached. For
                // example, with a bonus of 0.25 per point and a trendMultiplier of 1.5, the 1.25
                // and 1.5 thresholds pass and the tier is 4.
                int percentageOfItemCrushedInt = 1;
                // Writes down the amount of crushes of every percentage amount obtainded for every item.
                if (successfulCrush)
                {
                    percentageOfItemCrushedInt = 2;

                    // The thresholds are checked one after another without else, so each passing
                    // higher threshold overwrites the lower tier.
                    if (trendMultiplier >= (1f + multiplierBonusPerTrendPoint * 1))
                    {
                        percentageOfItemCrushedInt = 3;

                    }

                    if (trendMultiplier >= (1f + multiplierBonusPerTrendPoint * 2))
                    {
                        percentageOfItemCrushedInt = 4;

                    }
                    if (trendMultiplier >= (1f + multiplierBonusPerTrendPoint * 3))
                    {
                        percentageOfItemCrushedInt = 5;

                    }
                    if (trendMultiplier >= (1f + multiplierBonusPerTrendPoint * 4))
                    {
                        percentageOfItemCrushedInt = 6;

                    }
                    if (trendMultiplier >= (1f + multiplierBonusPerTrendPoint * 5))
                    {
                        percentageOfItemCrushedInt = 7;
                    }



                }
                else
                {
                    percentageOfItemCrushedInt = 1;
                }

                if (!cosmeticCrush)
                {
                    // Cosmetic crushes write no crushed-item records. The per-item amount string
                    // is updated only for a success, while the tier string is written for failures
                    // too, with tier 1.
                    WriteCrushedItemsString(false, percentageOfItemCrushedInt);
                    if (successfulCrush)
                    {
                        WriteCrushedItemsAmountString(false);
                    }
                }
            }




        }

        // always save optimizer. 
        Collection.collectionInstance.SaveOptimizers();
    }

    // Calculates all the views and the happiness and everything. 
    public void CalculateViewsAndStuff()
    {
        {


            // A successful crush with slow motion or a high-end camera counts as a slow motion bonus. 
            if (successfulCrush)
            {
                // This only ever sets successfulSlowMotion to true. A failed crush, or one without
                // slow motion or a camera index of 8 or more, leaves the flag as it was.
                if (usedSlowMotionBonusThisGame || currentCamInt >= 8)
                {
                    successfulSlowMotion = true;
                }
            }


            // Happiness calculation keeps getting hammered with small amounts in different scenarios. 

            bool higherThanBase = true;
            // The subscriber count a camera can carry grows by a factor of 4 per camera index. For
            // example, a base of 100 with camera index 2 gives 100 × 16 = 1600, and the cast
            // truncates any fraction.
            int viewerBase = (int)(Collection.cameraQualityViewerBase * (Mathf.Pow(4f, currentCamInt)));
            float playersCameraQualityNecessary = 1f;
            float playersCurrentQuality = 1f;

            // Calculates how the player's current camera quality compares to the subscribers. 
            {
                if (subscribers > viewerBase) // If this is higher than the camera quality viewer base: It's ok. If not, it's not ok. So this part calculates how much the player meets the camera quality required. 
                {
                    // Having more subscribers than the camera supports gives a ratio above 1 that
                    // scales the penalty later. For example, 4000 subscribers against 1600 gives
                    // 2.5.
                    playersCameraQualityNecessary = ((float)subscribers / viewerBase);
                    higherThanBase = false;

                }
                else
                {
                    // With the camera good enough, the ratio is 1 or less. For example, 800
                    // subscribers against 1600 gives 0.5, and a smaller ratio later means a larger
                    // happiness bonus.
                    higherThanBase = true;

                    // Handles the *2,3 etc. quality missing
                    playersCurrentQuality = ((float)subscribers / viewerBase);


                }





            }

            // Item novelty and sponsorship combine like this: a new item gives +2, or -2 when
            // sponsored, and a repeated item gives -2, or -10 when sponsored.
            if (hasDestroyedCurrentItemBefore)
            {
                happiness -= 2f;
                if (sponsoredCrush)
                {
                    happiness -= 8f;
                }
            }
            else
            {
                happiness += 2f;
                if (sponsoredCrush)
                {
                    happiness -= 4f;
                }
            }
            // A failure costs 10, plus a quarter of the crushed percentage truncated to an
            // integer. For example, with percentageOfItemCrushed at 0.6 the extra penalty is
            // (int)15 = 15, for -25 in total.
            if (!successfulCrush)
            {
                happiness -= 10f;

                float multiplier = ((percentageOfItemCrushed * 100f) / 4f);

                int multiplierInt = (int)multiplier;
                happiness -= multiplierInt;

            }
            happiness += currentItemInterest;
            happiness -= currentItemControversy * 3f;

            // Sponsored crushes neither extend nor reset the non-trending streak, so a sponsored
            // crush between two plain crushes does not break the streak.
            if (!sponsoredCrush)
            {
                if (trendMultiplier == 1f)
                {

                    // The streak is incremented before it is read, so the penalty is 2 for the
                    // first non-trending crush in a row. It is 6 for the third, and it stays at 10
                    // from the fifth onward.
                    DataCollection.dataInstance.AddData("amountOfNonTrendingCrushesInArow", 1);

                    int times = DataCollection.GetIntegerData("amountOfNonTrendingCrushesInArow") * 2;
                    if (times > 10)
                    {
                        times = 10;
                    }
                    happiness -= (times); // every non-trending crush in a row lowers happiness by 2 more, up to 10.

                    // A non-trending crush also ends the run of trending crushes in a row, and a
                    // trending crush ends the non-trending run below.
                    DataCollection.dataInstance.ResetData(DataCollection.itemsTrendingCrushesInArow);

                }
                else
                {
                    DataCollection.dataInstance.ResetData("amountOfNonTrendingCrushesInArow");
                }
            }

            // Trend points raise happiness.
            if (trendMultiplier >= (1f + multiplierBonusPerTrendPoint * 1))
            {

                // Reaching at least one trend point counts as a trending crush and extends its
                // streak, whether or not the crush is sponsored.
                DataCollection.dataInstance.AddData(DataCollection.itemsTrendingCrushes, 1);
                DataCollection.dataInstance.AddData(DataCollection.itemsTrendingCrushesInArow, 1);
                // These trend bonuses add up. Five trend points give 1.5 + 2 + 2.5 + 3 + 3.5 =
                // 12.5 happiness in total.
                happiness += 1.5f;
            }
            if (trendMultiplier >= (1f + multiplierBonusPerTrendPoint * 2))
            {
                happiness += 2f;
            }
            if (trendMultiplier >= (1f + multiplierBonusPerTrendPoint * 3))
            {
                happiness += 2.5f;
            }
            if (trendMultiplier >= (1f + multiplierBonusPerTrendPoint * 4))
            {
                happiness += 3f;
            }
            if (trendMultiplier >= (1f + multiplierBonusPerTrendPoint * 5))
            {
                happiness += 3.5f;
            }
            // Without enough camera quality the penalty is 3 per unit of the ratio, so a ratio of
            // 2.5 costs 7.5. Otherwise the bonus is 5 minus three times the ratio, so 0.5 gives
            // +3.5 and a ratio of exactly 1 gives +2.
            if (!higherThanBase)
            {
                // instead of double penalizing with -10 added to all the other spots. 
                happiness -= (3f * playersCameraQualityNecessary);
            }
            else
            {
                happiness += (5f - (3f * playersCurrentQuality));
            }

            // Start reaction does not go by camera quality threshold AKA should work at any quality and thus always gives a bonus for using it. 
            if (usedStartReactionThisGame)
            {
                // Each reaction type used this round adds a flat 2, independently of the camera
                // checks above.
                happiness += 2;
            }
            if (usedReactionThisGame)
            {
                happiness += 2f;

            }





            // The upper and lower threshold. 
            if (happiness > 98)
            {
                // The checks run in this order, so happiness always ends between 20 and 98; any
                // value below 20, negative ones included, is raised to 20.
                happiness = 98;
            }
            if (happiness < 0)
            {
                happiness = 0;
            }
            if (happiness < 20)
            {
                happiness = 20;
            }




            // The subscriber icons are refreshed from the already clamped happiness.
            UpdateSubIconsWithHappiness();

            // Calculates views. 
            float viewsMin = UnityEngine.Random.Range(10, 20);
            // The integer overload of Random.Range gives a base of 10 to 19 views before
            // subscribers are added. The multiplier bands below give bigger channels a larger
            // divisor.
            float viewersMultiplier = 1;

            // Subscriber bands pick the divisor. Under 1000 it is 2, under 10 thousand 2.5, and it
            // climbs step by step to 9 at 100 million and above.
            if (subscribers < 1000)
            {
                viewersMultiplier = 2;
            }
            else if (subscribers < 10000)
            {
                viewersMultiplier = 2.5f;
            }
            else if (subscribers < 100000)
            {
                viewersMultiplier = 4.5f;
            }
            else if (subscribers < 1000000)
            {
                viewersMultiplier = 6;
            }
            else if (subscribers < 10000000)
            {
                viewersMultiplier = 7;
            }
            else if (subscribers < 100000000)
            {
                viewersMultiplier = 8;
            }
            else
            {
                viewersMultiplier = 9;
            }

            // This works out to subscribers × happiness / (100 × multiplier). For example, 5000
            // subscribers at 50 happiness with a multiplier of 2.5 give 5000 / (2.5 × 2) = 1000
            // views.
            float viewsSubs = subscribers / (viewersMultiplier * (100f / happiness));

            if (hasDestroyedCurrentItemBefore)
            {
                // A repeated item gets a third of the subscriber-driven views. The random base is
                // not affected.
                viewsSubs /= 3f;
            }

            // Only the whole part of the subscriber-driven views is added. With the example above
            // and a base of 15, viewsMin becomes 1015.
            viewsMin += (int)viewsSubs;

            // Interest bonus: +10% views per interest point. 
            if (currentItemInterest > 0)
            {
                // Each interest point adds 10 percent. For example, interest 2 multiplies 1015 by
                // 1.2, giving 1218, while zero or negative interest leaves the views as they are.
                float extraInterestViewPercentage = (1 + (0.1f * currentItemInterest));

                viewsMin *= extraInterestViewPercentage;
            }

            // sponsored and successful crushes special sauce. 
            if (!successfulCrush)
            {
                viewsMin /= 2f; // Failed crushes halve the views.
            }
            if (sponsoredCrush)
            {
                viewsMin *= 2f; // Sponsored crushes double the views.

            }


            // The views before any trend multiplier are stored as an integer for the report, which
            // prints this number and compares the later snapshots against it.
            viewsBeforeTrends = (int)(viewsMin);


            // Every trend point reached multiplies the views again by 1 + bonus, so the effect
            // compounds. With a bonus of 0.25 and two points, the views grow by 1.25 × 1.25 =
            // 1.5625. The statistic and achievement for a tier fire only when trendMultiplier
            // exactly equals that tier, so only the highest tier reached gets them.
            if (trendMultiplier >= (1f + multiplierBonusPerTrendPoint * 1))
            {
                viewsMin *= 1 + multiplierBonusPerTrendPoint; // increase for 1 trend pts.
                viewsAfter1trend = (int)(viewsMin);
                if (trendMultiplier == (1f + multiplierBonusPerTrendPoint * 1))
                {
                    DataCollection.dataInstance.AddData(DataCollection.itemsSingleTrendCrushes, 1);
                    GooglePlayCrap.googlePlayInstance.CompleteAchievement(GooglePlayCrap.achiCoolVideo);
                }
            }
            if (trendMultiplier >= (1f + multiplierBonusPerTrendPoint * 2))
            {
                viewsMin *= 1 + multiplierBonusPerTrendPoint; // increase for 2 trend pts.
                viewsAfter2trend = (int)(viewsMin);
                if (trendMultiplier == (1f + multiplierBonusPerTrendPoint * 2))
                {
                    DataCollection.dataInstance.AddData(DataCollection.itemsDoubleTrendCrushes, 1);
                    GooglePlayCrap.googlePlayInstance.CompleteAchievement(GooglePlayCrap.achiTopicalVideo);
                }

            }
            if (trendMultiplier >= (1f + multiplierBonusPerTrendPoint * 3))
            {
                viewsMin *= 1 + multiplierBonusPerTrendPoint;  // increase for 3 trend pts. 
                viewsAfter3trend = (int)(viewsMin);
                if (trendMultiplier == (1f + multiplierBonusPerTrendPoint * 3))
                {
                    DataCollection.dataInstance.AddData(DataCollection.itemsTripleTrendCrushes, 1);
                    GooglePlayCrap.googlePlayInstance.CompleteAchievement(GooglePlayCrap.achiHotVideo);
                }
            }
            if (trendMultiplier >= (1f + multiplierBonusPerTrendPoint * 4))
            {
                viewsMin *= 1 + multiplierBonusPerTrendPoint;  // increase for 4 trend pts.
                viewsAfter4trend = (int)(viewsMin);
                if (trendMultiplier == (1f + multiplierBonusPerTrendPoint * 4))
                {
                    DataCollection.dataInstance.AddData(DataCollection.itemsQuadTrendCrushes, 1);
                    GooglePlayCrap.googlePlayInstance.CompleteAchievement(GooglePlayCrap.achiViralVideo);
                }
            }
            if (trendMultiplier >= (1f + multiplierBonusPerTrendPoint * 5))
            {
                viewsMin *= 1 + multiplierBonusPerTrendPoint;  // increase for 5 trend pts.
                viewsAfter5trend = (int)(viewsMin);
                if (trendMultiplier == (1f + multiplierBonusPerTrendPoint * 5))
                {
                    DataCollection.dataInstance.AddData(DataCollection.itemsPentaTrendCrushes, 1);
                    GooglePlayCrap.googlePlayInstance.CompleteAchievement(GooglePlayCrap.achiSuperViralVideo);
                }
            }

            // Calculates Subs based on viewsMin.
            {
                // Subscriber gain is first worked out as a percentage of views: 1 plus the item
                // interest, capped by the band for the current subscriber count.
                float subsMin = 1;

                subsMin += currentItemInterest;
                // The subsMin maximum here. Higher subscribers, lower limit.
                float subsSubs = 1;
                // The cap shrinks as the channel grows. It is 10 percent under 1000 subscribers, 7
                // under 10 thousand, and down to 0.5 at 100 million and above.
                if (subscribers < 1000)
                {
                    subsSubs = 10;
                }
                else if (subscribers < 10000)
                {
                    subsSubs = 7;
                }
                else if (subscribers < 100000)
                {
                    subsSubs = 4;
                }
                else if (subscribers < 1000000)
                {
                    subsSubs = 2;
                }
                else if (subscribers < 5000000)
                {
                    subsSubs = 1.5f;
                }
                else if (subscribers < 10000000)
                {
                    subsSubs = 1.25f;
                }
                else if (subscribers < 100000000)
                {
                    subsSubs = 1;
                }
                else
                {
                    subsSubs = 0.5f;
                }
                // For example, interest 3 gives 4 percent, which stays under the cap of 7 at 5000
                // subscribers. Interest 9 would give 10, which is cut to 7.
                if (subsMin > subsSubs)
                {
                    subsMin = subsSubs;
                }

                // Without enough camera quality the sub gain is halved. 
                if (!higherThanBase)
                {
                    // The halved rate is truncated to an integer, so 4 becomes 2 and 3 becomes 1.
                    // A rate of 1 would truncate to 0 and is replaced by 0.5, so some gain
                    // remains.
                    subsMin = (int)(subsMin / 2f);
                    if (subsMin == 0f)
                    {
                        subsMin = 0.5f;
                    }
                }



                // For example, a rate of 4 with 1218 views gives (int)48.72 = 48 subscribers
                // before the overload limiter scales the result down.
                gainedSubs = (int)(subsMin / 100 * viewsMin);

                gainedSubs = (int)(gainedSubs * DataCollection.SubOverloadLimiter()); // Overload limiter for high amounts of subs. Gets more expensive linearly after around 100m but keeps gaining maybe 1 new sub per day. 

                // The integer Random.Range excludes 3, so one or two subscribers are added on top.
                gainedSubs += UnityEngine.Random.Range(1, 3);

                if (!successfulCrush)
                {
                    // Integer division by 30 truncates, so 50 gained subscribers drop to 1, and
                    // anything under 30 drops to 0.
                    gainedSubs /= 30; // Makes anything from a failed crush just feel bad overall.
                }


                // Each bonus below is bracketed by before and after snapshots so the report can
                // show what that bonus contributed.
                subsBeforeReaction = gainedSubs;


                // This is when it has been dislike by others, react to get a better one :). 
                if (clickedReactInteger == 1)
                {
                    // The bonus is 10 percent of the current gain, truncated, with a floor of 5.
                    // For example, 200 gives 20, while 30 gives about 3 and is raised to 5. Each
                    // bonus is computed from the gain including the earlier bonuses, so they
                    // compound.
                    int smallAmount = (int)(gainedSubs * 1.1f - gainedSubs);
                    if (smallAmount < 5)
                    {
                        smallAmount = 5;
                    }

                    DataCollection.dataInstance.AddData(DataCollection.extrasSubsFromReactions, smallAmount);

                    gainedSubs += smallAmount;
                }
                subsAfterReaction1 = gainedSubs;
                subsBeforeStartReaction = gainedSubs;

                // react addition gets added here but could easily happen before happiness calculation just as well. 
                if (usedStartReactionThisGame)
                {
                    // The same 10 percent rule applies here, except that during the tutorial a
                    // bonus below 5 becomes 2 instead of 5.
                    int smallAmount = (int)(gainedSubs * 1.1f - gainedSubs);
                    if (smallAmount < 5)
                    {
                        smallAmount = 5;

                        // Smaller amount during the tutorial.
                        if (!completedTutorial)
                        {
                            smallAmount = 2;
                        }
                    }

                    DataCollection.dataInstance.AddData(DataCollection.extrasSubsFromStartReactions, smallAmount);

                    gainedSubs += smallAmount;
                }
                subsAfterStartReaction = gainedSubs;
                subsBeforeSlowMotion = gainedSubs;


                if (successfulSlowMotion)
                {
                    // The slow motion bonus follows the same rule and floor of 5 as the reaction
                    // bonus, using the flag set at the start of this method.
                    int smallAmount = (int)(gainedSubs * 1.1f - gainedSubs);
                    if (smallAmount < 5)
                    {
                        smallAmount = 5;
                    }

                    DataCollection.dataInstance.AddData(DataCollection.extrasSubsFromSlowmotion, smallAmount);

                    gainedSubs += smallAmount;
                }
                subsAfterSlowMotion = gainedSubs;





            }

            // Calculates comments based on last like, dislike value.
            {
                // Controversy raises the comment range.
                float commentsMin = UnityEngine.Random.Range(1f + (currentItemControversy), 3f + (currentItemControversy));

                // The comment rate is a random 1 to 3 percent of views, shifted up by controversy.
                // For example, 2 percent of 1218 views gives 24 comments, and any result under 3
                // is raised to 3.
                int commentLimit = (int)(commentsMin / 100 * viewsMin);

                if (commentLimit < 3)
                {
                    commentLimit = 3; // Always gets at least 3 comments per video.
                }

                // Calculates likes, dislikes. Interest increase range bit. 
                float likeDislikeRange = UnityEngine.Random.Range(4f, 7f + (currentItemInterest * 2));

                // The like and dislike total is a random 4 to 7 percent of views, with 2 more
                // points of range per interest point, and it is raised to at least 1. That floor
                // also keeps the like bar division below from dividing by zero.
                int like_dislike_count = (int)(likeDislikeRange / 100 * viewsMin);
                if (like_dislike_count == 0)
                {
                    like_dislike_count = 1; // Always gets at least 1 like.
                }

                // The happiness percentage decides the share of likes. For example, 50 votes at 60
                // happiness give 30 likes and 20 dislikes, while totals under 4 become all likes.
                int likes = (int)(like_dislike_count * (happiness / 100));
                if (like_dislike_count < 4)
                {
                    likes = like_dislike_count; // Lowly viewed videos only like.
                }

                int dislikes = like_dislike_count - likes;


                // The like bar's horizontal scale is the share of likes, from 0 to 1.
                likeBar.rectTransform.localScale = new Vector3((float)likes / like_dislike_count, 1, 1);



                // One money per thousand views, truncated, with a minimum of 1, so 1218 views earn
                // 1.
                float moneyAmount = (int)(viewsMin / 1000);
                if (moneyAmount < 1)
                {
                    moneyAmount = 1; // at least 1 money per video. Yes.
                }

                int fanCountTotal = subscribers + gainedSubs;

                if (fanCountTotal < 0)
                {
                    // If the gain would push subscribers below zero, the gain is increased by the
                    // shortfall so that subscribers land exactly on 0.
                    gainedSubs += Mathf.Abs(fanCountTotal); //now this is 0
                }

                {
                    dailyReportComments.text = "+" + commentLimit;
                    dailyReportLikes.text = "" + likes;
                    dailyReportDislikes.text = "" + dislikes;
                    dailyReportMoney.text = "+" + moneyAmount;
                }


                money += (int)(moneyAmount);
                newMoney = (int)(moneyAmount);

                // Comments are selected before the new subscribers are added, so SelectComments
                // runs while subscribers still holds the old count.
                Comments.commentInstance.SelectComments();

                subscribers += gainedSubs;

                DataCollection.dataInstance.AddData(DataCollection.overViewAllTimeViews, (int)(viewsMin));
                DataCollection.dataInstance.AddData(DataCollection.overViewAllTimeLikes, likes);
                DataCollection.dataInstance.AddData(DataCollection.overViewAllTimeDislikes, dislikes);

                DataCollection.dataInstance.AddData(DataCollection.commentsTotalComments, commentLimit);
                DataCollection.dataInstance.AddData(DataCollection.currencyTotalEarnedMoney, (int)(moneyAmount));
                // The same amount is added to both the total earned money and the ad money
                // statistics.
                DataCollection.dataInstance.AddData(DataCollection.currencyTotalEarnedAdMoney, (int)(moneyAmount));




            }

            // Really long boring item specific crush data collection. 
            {
                // currentItemTrending selects a category from 1 to 7, and each block follows the
                // same rule. The matching category gets its total and streak raised, plus trending
                // counters when trendMultiplier is above 1.
                if (currentItemTrending == 1)
                {
                    DataCollection.dataInstance.AddData(DataCollection.itemsFoodCrushes, 1);
                    DataCollection.dataInstance.AddData(DataCollection.itemsFoodCrushesInArow, 1);
                    if (trendMultiplier > 1f)
                    {
                        DataCollection.dataInstance.AddData(DataCollection.itemsTrendingFoodCrushes, 1);
                        DataCollection.dataInstance.AddData(DataCollection.itemsTrendingFoodCrushesInArow, 1);
                    }
                }
                else if (!sponsoredCrush)
                {
                    // A non-sponsored crush in another category resets this category's plain and
                    // trending streaks. Sponsored crushes leave all category streaks untouched. A
                    // matching crush without trend does not reset the trending streak.
                    DataCollection.dataInstance.ResetData(DataCollection.itemsFoodCrushesInArow);
                    DataCollection.dataInstance.ResetData(DataCollection.itemsTrendingFoodCrushesInArow);
                }

                if (currentItemTrending == 2)
                {
                    DataCollection.dataInstance.AddData(DataCollection.itemsExplosiveCrushes, 1);
                    DataCollection.dataInstance.AddData(DataCollection.itemsExplosiveCrushesInArow, 1);
                    if (trendMultiplier > 1f)
                    {
                        DataCollection.dataInstance.AddData(DataCollection.itemsTrendingExplosivesCrushes, 1);
                        DataCollection.dataInstance.AddData(DataCollection.itemsTrendingExplosivesCrushesInArow, 1);
                    }
                }
                else if (!sponsoredCrush)
                {
                    DataCollection.dataInstance.ResetData(DataCollection.itemsExplosiveCrushesInArow);
                    DataCollection.dataInstance.ResetData(DataCollection.itemsTrendingExplosivesCrushesInArow);
                }


                if (currentItemTrending == 3)
                {
                    DataCollection.dataInstance.AddData(DataCollection.itemsHouseCrushes, 1);
                    DataCollection.dataInstance.AddData(DataCollection.itemsHouseCrushesInArow, 1);
                    if (trendMultiplier > 1f)
                    {
                        DataCollection.dataInstance.AddData(DataCollection.itemsTrendingHouseCrushes, 1);
                        DataCollection.dataInstance.AddData(DataCollection.itemsTrendingHouseCrushesInArow, 1);
                    }
                }
                else if (!sponsoredCrush)
                {
                    DataCollection.dataInstance.ResetData(DataCollection.itemsHouseCrushesInArow);
                    DataCollection.dataInstance.ResetData(DataCollection.itemsTrendingHouseCrushesInArow);
                }

                if (currentItemTrending == 4)
                {
                    DataCollection.dataInstance.AddData(DataCollection.itemsToyCrushes, 1);
                    DataCollection.dataInstance.AddData(DataCollection.itemsToyCrushesInArow, 1);
                    if (trendMultiplier > 1f)
                    {
                        DataCollection.dataInstance.AddData(DataCollection.itemsTrendingToyCrushes, 1);
                        DataCollection.dataInstance.AddData(DataCollection.itemsTrendingToyCrushesInArow, 1);
                    }
                }
                else if (!sponsoredCrush)
                {
                    DataCollection.dataInstance.ResetData(DataCollection.itemsToyCrushesInArow);
                    DataCollection.dataInstance.ResetData(DataCollection.itemsTrendingToyCrushesInArow);
                }

                if (currentItemTrending == 5)
                {
                    DataCollection.dataInstance.AddData(DataCollection.itemsSportCrushes, 1);
                    DataCollection.dataInstance.AddData(DataCollection.itemsSportCrushesInArow, 1);
                    if (trendMultiplier > 1f)
                    {
                        DataCollection.dataInstance.AddData(DataCollection.itemsTrendingSportCrushes, 1);
                        DataCollection.dataInstance.AddData(DataCollection.itemsTrendingSportCrushesInArow, 1);
                    }
                }
                else if (!sponsoredCrush)
                {
                    DataCollection.dataInstance.ResetData(DataCollection.itemsSportCrushesInArow);
                    DataCollection.dataInstance.ResetData(DataCollection.itemsTrendingSportCrushesInArow);
                }

                if (currentItemTrending == 6)
                {
                    DataCollection.dataInstance.AddData(DataCollection.itemsClothingCrushes, 1);
                    DataCollection.dataInstance.AddData(DataCollection.itemsClothingCrushesInArow, 1);
                    if (trendMultiplier > 1f)
                    {
                        DataCollection.dataInstance.AddData(DataCollection.itemsTrendingClothingCrushes, 1);
                        DataCollection.dataInstance.AddData(DataCollection.itemsTrendingClothingCrushesInArow, 1);
                    }
                }
                else if (!sponsoredCrush)
                {
                    DataCollection.dataInstance.ResetData(DataCollection.itemsClothingCrushesInArow);
                    DataCollection.dataInstance.ResetData(DataCollection.itemsTrendingClothingCrushesInArow);
                }

                if (currentItemTrending == 7)
                {
                    DataCollection.dataInstance.AddData(DataCollection.itemsElectronicsCrushes, 1);
                    DataCollection.dataInstance.AddData(DataCollection.itemsElectronicsCrushesInArow, 1);
                    if (trendMultiplier > 1f)
                    {
                        DataCollection.dataInstance.AddData(DataCollection.itemsTrendingElectronicsCrushes, 1);
                        DataCollection.dataInstance.AddData(DataCollection.itemsTrendingElectronicsCrushesInArow, 1);
                    }
                }
                else if (!sponsoredCrush)
                {
                    DataCollection.dataInstance.ResetData(DataCollection.itemsElectronicsCrushesInArow);
                    DataCollection.dataInstance.ResetData(DataCollection.itemsTrendingElectronicsCrushesInArow);
                }

                // Every call counts toward total crushes, whatever the outcome or sponsorship.
                DataCollection.dataInstance.AddData(DataCollection.itemsTotalCrushes, 1);



                // Successful sponsored crushes also count as collaborations. Failures are counted
                // both as failed and as unfinished crushes.
                if (successfulCrush)
                {
                    DataCollection.dataInstance.AddData(DataCollection.itemsSuccessfulCrushes, 1);
                    if (sponsoredCrush)
                    {
                        DataCollection.dataInstance.AddData(DataCollection.itemsCollaborations, 1);
                        GooglePlayCrap.googlePlayInstance.UpdateCollabs();
                    }

                    GooglePlayCrap.googlePlayInstance.UpdateTotalCrushesAchis();
                }
                else
                {
                    DataCollection.dataInstance.AddData(DataCollection.itemsFailedCrushes, 1);
                    DataCollection.dataInstance.AddData(DataCollection.itemsUnfinishedCrushes, 1);
                }
                // Trend records are handled only after all trend counters for this crush have been
                // updated.
                DataCollection.dataInstance.HandleTrendRecords();

            }



            // Always Writes the teporary save at the end of everything.
            WriteSave();
        }
    }

    // Updates the meters and sounds of the daily report visual. Screen active, focuses for a few seconds on how much it got in terms of views etc.
    public void DailyReportViewsVisual(bool startToRoutineAlready)
    {

        // Changes the trend icons to the icon of the current item's category. 
        if (currentItemTrending == 1)
        {
            // All five trend icons get the sprite of the current item's category through the Image
            // on their first child. A currentItemTrending outside 1 to 7 leaves the sprites as
            // they were.
            dailyReportTrend1.transform.GetChild(0).GetComponent<Image>().sprite = foodCategorySprite;
            dailyReportTrend2.transform.GetChild(0).GetComponent<Image>().sprite = foodCategorySprite;
            dailyReportTrend3.transform.GetChild(0).GetComponent<Image>().sprite = foodCategorySprite;
            dailyReportTrend4.transform.GetChild(0).GetComponent<Image>().sprite = foodCategorySprite;
            dailyReportTrend5.transform.GetChild(0).GetComponent<Image>().sprite = foodCategorySprite;
        }
        if (currentItemTrending == 2)
        {
            dailyReportTrend1.transform.GetChild(0).GetComponent<Image>().sprite = explosiveCategorySprite;
            dailyReportTrend2.transform.GetChild(0).GetComponent<Image>().sprite = explosiveCategorySprite;
            dailyReportTrend3.transform.GetChild(0).GetComponent<Image>().sprite = explosiveCategorySprite;
            dailyReportTrend4.transform.GetChild(0).GetComponent<Image>().sprite = explosiveCategorySprite;
            dailyReportTrend5.transform.GetChild(0).GetComponent<Image>().sprite = explosiveCategorySprite;
        }
        if (currentItemTrending == 3)
        {
            dailyReportTrend1.transform.GetChild(0).GetComponent<Image>().sprite = houseCategorySprite;
            dailyReportTrend2.transform.GetChild(0).GetComponent<Image>().sprite = houseCategorySprite;
            dailyReportTrend3.transform.GetChild(0).GetComponent<Image>().sprite = houseCategorySprite;
            dailyReportTrend4.transform.GetChild(0).GetComponent<Image>().sprite = houseCategorySprite;
            dailyReportTrend5.transform.GetChild(0).GetComponent<Image>().sprite = houseCategorySprite;
        }
        if (currentItemTrending == 4)
        {
            dailyReportTrend1.transform.GetChild(0).GetComponent<Image>().sprite = toyCategorySprite;
            dailyReportTrend2.transform.GetChild(0).GetComponent<Image>().sprite = toyCategorySprite;
            dailyReportTrend3.transform.GetChild(0).GetComponent<Image>().sprite = toyCategorySprite;
            dailyReportTrend4.transform.GetChild(0).GetComponent<Image>().sprite = toyCategorySprite;
            dailyReportTrend5.transform.GetChild(0).GetComponent<Image>().sprite = toyCategorySprite;
        }
        if (currentItemTrending == 5)
        {
            dailyReportTrend1.transform.GetChild(0).GetComponent<Image>().sprite = sportCategorySprite;
            dailyReportTrend2.transform.GetChild(0).GetComponent<Image>().sprite = sportCategorySprite;
            dailyReportTrend3.transform.GetChild(0).GetComponent<Image>().sprite = sportCategorySprite;
            dailyReportTrend4.transform.GetChild(0).GetComponent<Image>().sprite = sportCategorySprite;
            dailyReportTrend5.transform.GetChild(0).GetComponent<Image>().sprite = sportCategorySprite;
        }
        if (currentItemTrending == 6)
        {
            dailyReportTrend1.transform.GetChild(0).GetComponent<Image>().sprite = clothingCategorySprite;
            dailyReportTrend2.transform.GetChild(0).GetComponent<Image>().sprite = clothingCategorySprite;
            dailyReportTrend3.transform.GetChild(0).GetComponent<Image>().sprite = clothingCategorySprite;
            dailyReportTrend4.transform.GetChild(0).GetComponent<Image>().sprite = clothingCategorySprite;
            dailyReportTrend5.transform.GetChild(0).GetComponent<Image>().sprite = clothingCategorySprite;
        }
        if (currentItemTrending == 7)
        {
            dailyReportTrend1.transform.GetChild(0).GetComponent<Image>().sprite = electronicsCategorySprite;
            dailyReportTrend2.transform.GetChild(0).GetComponent<Image>().sprite = electronicsCategorySprite;
            dailyReportTrend3.transform.GetChild(0).GetComponent<Image>().sprite = electronicsCategorySprite;
            dailyReportTrend4.transform.GetChild(0).GetComponent<Image>().sprite = electronicsCategorySprite;
            dailyReportTrend5.transform.GetChild(0).GetComponent<Image>().sprite = electronicsCategorySprite;
        }

        // An icon is shown only when its snapshot grew over the previous one, so one icon appears
        // for each trend point that actually raised the views. The icons are only switched on
        // here, never switched off.
        if (viewsAfter1trend > viewsBeforeTrends)
        {
            dailyReportTrend1.SetActive(true);
        }

        if (viewsAfter2trend > viewsAfter1trend)
        {
            dailyReportTrend2.SetActive(true);
        }

        if (viewsAfter3trend > viewsAfter2trend)
        {
            dailyReportTrend3.SetActive(true);
        }

        if (viewsAfter4trend > viewsAfter3trend)
        {
            dailyReportTrend4.SetActive(true);
        }

        if (viewsAfter5trend > viewsAfter4trend)
        {
            dailyReportTrend5.SetActive(true);
        }

        // The bonus icons mirror the conditions used when the subscriber bonuses were added in
        // CalculateViewsAndStuff.
        if (clickedReactInteger == 1)
        {
            dailyReportReaction1.SetActive(true);
        }
        if (usedStartReactionThisGame)
        {
            dailyReportStartReaction1.SetActive(true);
        }

        if (successfulSlowMotion)
        {
            dailyReportSlowMotion.SetActive(true);
        }



        // The views figure is the pre-trend snapshot, formatted by Collection.grandsAndMillions.
        // The trend icons stand for the increases on top of it.
        dailyReportViewsText.text = "+" + Collection.grandsAndMillions(viewsBeforeTrends) + "";


        // A non-negative change gets a plus sign added, while a negative value already carries its
        // own minus sign. The number shown is the gain before the reaction, start reaction and
        // slow motion bonuses.
        if (subsBeforeReaction >= 0)
        {
            dailyReportSubChange.text = "+" + subsBeforeReaction + "";
        }
        else
        {
            dailyReportSubChange.text = "" + (subsBeforeReaction) + "";
        }

        // Any ViewsVisual run started by name is stopped first, so a repeated call never leaves
        // two copies running. Passing false leaves it stopped for a later caller to start.
        StopCoroutine("ViewsVisual");

        if (startToRoutineAlready)
        {
            StartCoroutine("ViewsVisual");
        }
    }
}
