/*
 * Holds the game's audio clips and plays them as one-shots through one AudioSource, reached by
 * other scripts through the static instance set in Awake. Most methods play one fixed clip; the
 * rest choose by argument: a tutorial number, a machine part name, a slot count played as a timed
 * series of pops, or a random reaction whose matching comments are stored in static fields for the
 * daily report to read. One-shots on the shared source overlap rather than cutting each other off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//Plays the game's sounds: each call plays its own clip from the inspector through the audio source.
public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so when two exist the last one awakened is used.
    /// </summary>
    public static SoundManager soundInstance;

    //set when a reaction sound is played, so the daily report can show that reaction's comment
    public static string selectedReactionCommentGood;
    /// <summary>
    /// Both keep the last reaction's comments until the next reaction; before any reaction they are
    /// null.
    /// </summary>
    public static string selectedReactionCommentBad;

    public AudioSource audioSource;
    public AudioClip acceptMailSound, addDiamondClip, addMoneyClip, addSubsClip, brirarioRepairClonk, brirarioRepairSwoosh, claimOrderClip, claimRewardSound, clickSound, collectTreasureChestSound, confirmOrderClip, correctAnswerClip, curtainHideSound, curtainShowSound, dailyReportExtraViewsAndSubsClip, declineMailSound, declineOrderClip, endSlowMotionClip, failedCrushSound, finalRepairTouchClip, freezeSound, midGameDiamondClip, nextDaySound, popUpSound, pressureReleaseSound1Clip, pressureReleaseSound2Clip, purchaseSound, repairAllToFullSound, rerollSound, startGameSound, startSlowMotionClip, streakGainSound, streakLoseSound, successfulCrushSound, switchSound, touchCurtainSound, unFreezeSound, wrongAnswerClip;
    public AudioClip popSound, crusherRepairSound, tableRepairSound, pumpRepairSound, gearRepairSound, frameRepairSound;
    /// <summary>
    /// Numbered from 1 by TutorialSpeaks: number 1 plays the first clip.
    /// </summary>
    public List<AudioClip> tutorialClips;

    //reaction clips, each with the good and bad comment that go with it (same index)
    public List<AudioClip> startReactions, explosionReactions, boringReactions, bombReactions;
    /// <summary>
    /// These lists run in parallel with the reaction clip lists, so each needs at least as many
    /// entries as its clips or PlayReaction throws on the index.
    /// </summary>
    public List<string> startReactionCommentsGood, startReactionCommentsBad;
    public List<string> explosionReactionCommentsGood, explosionReactionCommentsBad;
    public List<string> boringReactionCommentsGood, boringReactionCommentsBad;
    public List<string> bombReactionCommentsGood, bombReactionCommentsBad;

    /// <summary>
    /// Seconds between pops; WaitForSeconds counts scaled time, so slow motion stretches the gaps.
    /// </summary>
    public float slotAppearDelay = 0.1f;

    private void Awake()
    {
        soundInstance = this;
    }

    public void AcceptMailSoundFunction() { audioSource.PlayOneShot(acceptMailSound); }
    public void AddDiamondFunction() { audioSource.PlayOneShot(addDiamondClip); }
    public void AddMoneyFunction() { audioSource.PlayOneShot(addMoneyClip); }
    public void AddSubsFunction() { audioSource.PlayOneShot(addSubsClip); }
    public void BrirarioRepairClonk() { audioSource.PlayOneShot(brirarioRepairClonk); }
    public void BrirarioRepairSwoosh() { audioSource.PlayOneShot(brirarioRepairSwoosh); }
    public void ClaimOrderFunction() { audioSource.PlayOneShot(claimOrderClip); }
    public void ClaimRewardSoundFunction() { audioSource.PlayOneShot(claimRewardSound); }
    public void ClickSoundFunction() { audioSource.PlayOneShot(clickSound); }
    public void CollectTreasureChestSoundFunction() { audioSource.PlayOneShot(collectTreasureChestSound); }
    public void ConfirmOrderFunction() { audioSource.PlayOneShot(confirmOrderClip); }
    public void CorrectAnswerFunction() { audioSource.PlayOneShot(correctAnswerClip); }
    public void CurtainHideSoundFunction() { audioSource.PlayOneShot(curtainHideSound); }
    public void CurtainShowSoundFunction() { audioSource.PlayOneShot(curtainShowSound); }
    public void DailyReportExtraViewsAndSubs() { audioSource.PlayOneShot(dailyReportExtraViewsAndSubsClip); }
    public void DeclineMailSoundFunction() { audioSource.PlayOneShot(declineMailSound); }
    public void DeclineOrderFunction() { audioSource.PlayOneShot(declineOrderClip); }
    public void EndSlowMotionFunction() { audioSource.PlayOneShot(endSlowMotionClip); }
    public void FailedCrushSound() { audioSource.PlayOneShot(failedCrushSound); }
    public void FinalRepairTouchFunction() { audioSource.PlayOneShot(finalRepairTouchClip); }
    public void FreezeSoundFunction() { audioSource.PlayOneShot(freezeSound); }
    public void MidGameDiamondFunction() { audioSource.PlayOneShot(midGameDiamondClip); }
    public void NextDaySoundFunction() { audioSource.PlayOneShot(nextDaySound); }
    public void PopUpSoundFunction() { audioSource.PlayOneShot(popUpSound); }
    public void PressureReleaseSound1function() { audioSource.PlayOneShot(pressureReleaseSound1Clip); }
    public void PressureReleaseSound2function() { audioSource.PlayOneShot(pressureReleaseSound2Clip); }
    public void PurchaseSoundFunction() { audioSource.PlayOneShot(purchaseSound); }
    public void RepairAllToFullSound() { audioSource.PlayOneShot(repairAllToFullSound); }
    public void RerollSoundFunction() { audioSource.PlayOneShot(rerollSound); }
    public void StartGameSound() { audioSource.PlayOneShot(startGameSound); }
    public void StartSlowMotionFunction() { audioSource.PlayOneShot(startSlowMotionClip); }
    public void StreakGainSoundFunction() { audioSource.PlayOneShot(streakGainSound); }
    public void StreakLoseSoundFunction() { audioSource.PlayOneShot(streakLoseSound); }
    public void SuccessfulCrushSound() { audioSource.PlayOneShot(successfulCrushSound); }
    public void SwitchSoundFunction() { audioSource.PlayOneShot(switchSound); }
    public void TouchCurtainSoundFunction() { audioSource.PlayOneShot(touchCurtainSound); }
    public void UnFreezeSoundFunction() { audioSource.PlayOneShot(unFreezeSound); }
    public void WrongAnswerFunction() { audioSource.PlayOneShot(wrongAnswerClip); }

    public void TutorialSpeaks(int number)
    {
        // Number 0, or one above the list's count, throws ArgumentOutOfRangeException.
        audioSource.PlayOneShot(tutorialClips[number - 1]);
    }

    public void PlayEventAudioFromSelectedItem(AudioClip clip)
    {
        audioSource.PlayOneShot(clip);
    }

    public void RepairSounds(string part)
    {
        // Names must match exactly, case included; any other string plays nothing.
        if (part == "Crusher") { audioSource.PlayOneShot(crusherRepairSound); }
        if (part == "Table") { audioSource.PlayOneShot(tableRepairSound); }
        if (part == "Pump") { audioSource.PlayOneShot(pumpRepairSound); }
        if (part == "Gear") { audioSource.PlayOneShot(gearRepairSound); }
        if (part == "Frame") { audioSource.PlayOneShot(frameRepairSound); }
    }

    //one pop for each slot that appears
    public void ItemSlotAppearSoundFunction(int amount)
    {
        // The coroutine runs on this component, so the pops stop if its object is disabled or
        // destroyed.
        StartCoroutine(PopSlots(amount));
    }

    IEnumerator PopSlots(int amount)
    {
        // An amount of 3 pops at 0, 0.1 and 0.2 seconds; 0 or less plays nothing.
        for (int i = 0; i < amount; i++)
        {
            audioSource.PlayOneShot(popSound);
            yield return new WaitForSeconds(slotAppearDelay);
        }
    }

    public void PlayRandomStartReaction() { PlayReaction(startReactions, startReactionCommentsGood, startReactionCommentsBad); }
    public void PlayRandomReactionExplosion() { PlayReaction(explosionReactions, explosionReactionCommentsGood, explosionReactionCommentsBad); }
    public void PlayRandomReactionBoring() { PlayReaction(boringReactions, boringReactionCommentsGood, boringReactionCommentsBad); }
    public void PlayBombReaction() { PlayReaction(bombReactions, bombReactionCommentsGood, bombReactionCommentsBad); }

    void PlayReaction(List<AudioClip> clips, List<string> goodComments, List<string> badComments)
    {
        // The integer Random.Range excludes its upper bound, giving 0 to Count - 1; an empty list
        // gives 0 and clips[0] throws.
        int index = Random.Range(0, clips.Count);
        audioSource.PlayOneShot(clips[index]);
        // Both comments are taken at the same index as the clip so they belong to the reaction
        // heard.
        selectedReactionCommentGood = goodComments[index];
        selectedReactionCommentBad = badComments[index];
    }
}
