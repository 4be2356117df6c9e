/*
 * Controls one crushable item under the press. While its collider touches the crusher during a
 * game, Update squashes the transform's Y scale, and every effect is tied to Y dropping below a
 * configured threshold. DetermineEventPointsAndResetEvents restores child objects and one-shot
 * flags for a new crush and spaces event points evenly over the scale range. Update hands those
 * points to Event, which reveals or hides listed objects one at a time. Falling below
 * breakingPoint breaks the item, reaching minY finishes it whole, and with stopCrushIntentionally
 * set a delayed coroutine ends the crush instead. All these routes report through CrushFinished to
 * GameManager.EndCrush.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemScript : MonoBehaviour {

    public string itemName;
    //which news do we show when crushed and which mail comes?
    public string itemSender;

    /// <summary>
    /// Objects revealed one per event point as the item flattens. With activateInOrder they follow
    /// list order through activeIndex; otherwise a random entry is tried each time.
    /// </summary>
    public List<GameObject> itemsToBeActivated;
    public bool activateInOrder;
    private int activeIndex;
    /// <summary>
    /// Objects hidden one per event point, reset to active at the start of each crush.
    /// deactivateInOrder and deActiveIndex work like their activation counterparts.
    /// </summary>
    public List<GameObject> itemsToBeDeActivated;
    public bool deactivateInOrder;
    private int deActiveIndex;

    /// <summary>
    /// GetComment picks from these four lists, and the list it uses must not be empty.
    /// </summary>
    public List<string> goodComments;
    public List<string> badComments;
    public List<string> failedGoodComments;
    public List<string> failedBadComments;

    private bool touchingPress;

    public float crushRecoveryDivider;
    public float recoverySpeedY;

    public GameObject remains;
    public GameObject itemToBeAdded;
    public GameObject itemToBeAdded2;
    public bool disableOriginalSpriteToo;
    public float atY;
    public GameObject itemToBeDisabled;
    public GameObject itemToBeDisabled2;
    public float itemToBeDisabledAtY;
    public ParticleSystem particles;
    /// <summary>
    /// Y scale below which the item breaks. It also shrinks the range spread across event points. A
    /// value of 0 makes DetermineEventPointsAndResetEvents use minY instead.
    /// </summary>
    public float breakingPoint;
    public bool broke;
    //0 - ITEM 3 - BACKGROUND 4 - MACHINE
    public int shakeAnimation;

    //innkaus
    public int interest;
    public int controversy;

    //tuotanto
    public int toughness;
    public int explosive;

    /// <summary>
    /// When false, event points are squeezed into the top 80 percent of the range, so the last one
    /// comes before the break.
    /// </summary>
    public bool lastEvenOnBreak;

    /// <summary>
    /// Event spacing state computed by DetermineEventPointsAndResetEvents and advanced by Update.
    /// </summary>
    private float yCoordinateItemIsAlive;
    private float yBetweenEvents;
    private float nextEventPoint;
    private bool addingItems;
    private bool disablingItems;

    public bool disableOriginalSpriteAtStart;
    public Animator additionalStates;
    public float changeAnimatorStateAtY;
    public float changeAnimatorStateAtY2;
    public float changeAnimatorStateAtY3;
    public float changeAnimatorStateAtY4;

    public List<ParticleSystem> particlesOnTouch;
    public ParticleSystem particlesOnEvent;

    public bool shakeCamOnevent;

    //for performance
    public BoxCollider2D crusherCollider;
    public BoxCollider2D itemCollider;

    /// <summary>
    /// A value above 0 in changeSpeedBoosterTo replaces GameManager.currentItemSpeedBooster once,
    /// when Y drops below changeSpeedBoosterAtY.
    /// </summary>
    public float speedBooster;

    public float changeSpeedBoosterTo;
    public float changeSpeedBoosterAtY;
    private bool hasChangedSpeedBooster;

    public List<AudioClip> eventAudioClips;
    public List<AudioClip> breakAudioClips;

    public List<AudioClip> additionalSounds;
    public float additionalSoundAtY;
    public float additionalSoundAtY2;
    public float additionalSoundAtY3;
    private bool playedAdditionalSound;
    private bool playedAdditionalSound2;
    private bool playedAdditionalSound3;

    public SpriteRenderer cameraReflection;

    public bool stopCrushIntentionally;
    private bool stoppingInProgress;
    public float stopCrushAtY;
    public float stopCrushAfterXseconds;

    public AudioClip soundToPlayWithDelay;
    public AudioClip soundToPlayWithDelay2;

    public float thatDelay1;
    public float thatDelay2;

    public string AchiStringToCompleteOnCrush; //which achi to complete when this item is first time successfully crushed

    /// <summary>
    /// Y scale at which a crush ends without breaking. maxY caps recovery when the press lifts, and
    /// sizeCrushAdjuster doubles the crush rate.
    /// </summary>
    public float minY = 0.05f;
    /// <summary>
    /// Multiplies the recovery speed. It is lowered by 0.1 per second while touchingPress is set
    /// and is not lowered below about 0.1.
    /// </summary>
    private float overallRecovery = 1f;
    private float maxY = 1f;
    private float sizeCrushAdjuster = 2f;

    void Awake()
    {
        // Overwrites any collider assigned in the Inspector with this object's own BoxCollider2D.
        itemCollider = this.gameObject.GetComponent<BoxCollider2D>();
    }

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so every entry of the chosen list
    /// can be picked. An empty list throws on the index.
    /// </summary>
    public string GetComment(bool good, bool failed)
    {
        string returnComment = string.Empty;
        if (!failed)
        {
            if (good)
            {

                returnComment = goodComments[Random.Range(0, goodComments.Count)];
            }
            else
            {
                returnComment = badComments[Random.Range(0, badComments.Count)];
            }
        }
        else
        {
            if (good)
            {
                returnComment = failedGoodComments[Random.Range(0, failedGoodComments.Count)];
            }
            else
            {
                returnComment = failedBadComments[Random.Range(0, failedBadComments.Count)];
            }
        }

        return returnComment;
    }

    IEnumerator SoundWithDelay()
    {
        // The second delay starts after the first sound, so with delays of 1 and 0.5 the clips
        // play 1 and 1.5 seconds after the call.
        yield return new WaitForSeconds(thatDelay1);
        this.gameObject.GetComponent<AudioSource>().PlayOneShot(soundToPlayWithDelay, 1);
        if (soundToPlayWithDelay2 != null)
        {
            yield return new WaitForSeconds(thatDelay2);
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(soundToPlayWithDelay2, 1);
        }
    }

    /// <summary>
    /// Resets every per-crush flag and child object and then computes event spacing. Without it,
    /// one-shot sounds, the broke flag and the order indexes stay as the last crush left them.
    /// </summary>
    public void DetermineEventPointsAndResetEvents()
    {
        if (soundToPlayWithDelay != null)
        {
            StartCoroutine(SoundWithDelay());
        }

        if (cameraReflection != null)
        {
            cameraReflection.sprite = GameManager.gameInstance.GetCurrentCameraSprite();
        }

        hasChangedSpeedBooster = false;
        playedAdditionalSound = false;
        playedAdditionalSound2 = false;
        playedAdditionalSound3 = false;

        stoppingInProgress = false; //important that it's always here

        if (remains != null)
        {
            remains.SetActive(false);
        }
        broke = false;
        addingItems = false;
        disablingItems = false;
        yCoordinateItemIsAlive = 0;
        yBetweenEvents = 0;
        nextEventPoint = 0;
        deActiveIndex = 0;
        activeIndex = 0;
        // The sprite is turned back on first, and disableOriginalSpriteAtStart can then hide it
        // again, so the final state depends only on that setting.
        gameObject.GetComponent<SpriteRenderer>().enabled = true;
        if (changeAnimatorStateAtY > 0)
        {
            additionalStates.SetInteger("State", 0);
        }
        if (disableOriginalSpriteAtStart)
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
        }
        if (itemToBeAdded != null)
        {
            itemToBeAdded.SetActive(false);
        }
        if(itemToBeAdded2 != null)
        {
            itemToBeAdded2.SetActive(false);
        }
        if (itemToBeDisabled != null)
        {
            itemToBeDisabled.SetActive(true);
        }
        if (itemToBeDisabled2 != null)
        {
            itemToBeDisabled2.SetActive(true);
        }
        if (itemsToBeActivated.Count > 0)
        {
            foreach (GameObject i in itemsToBeActivated)
            {
                i.SetActive(false);
            }
        }
        if (itemsToBeDeActivated.Count > 0)
        {
            foreach (GameObject i in itemsToBeDeActivated)
            {
                i.SetActive(true);
            }
        }
        // Event only acts on a list when its flag is set here, and empty lists leave the flags
        // false.
        if (itemsToBeActivated.Count > 0)
        {
            addingItems = true;
        }
        if (itemsToBeDeActivated.Count > 0)
        {
            disablingItems = true;
        }

        //determine a place where item is still alive and there are no events yet
        if (breakingPoint > 0)
        {
            // Worked example: breakingPoint 0.3 gives 0.7 of travel. With lastEvenOnBreak and two
            // items, the spacing is 0.35, so events fall at 0.65 and 0.30, the last one on the
            // break.
            yCoordinateItemIsAlive = 1 - breakingPoint;
        } else
        {
            yCoordinateItemIsAlive = 1 - minY;
        }
        if (!lastEvenOnBreak)
        {
            // Worked example: breakingPoint 0 and minY 0.05 give 0.95, scaled to 0.76. With four
            // items, events fall at 0.81, 0.62, 0.43 and 0.24.
            yCoordinateItemIsAlive *= 0.8f;
        }

        //determine the value between each event
        if (addingItems)
        {
            yBetweenEvents = yCoordinateItemIsAlive / itemsToBeActivated.Count;
            //determine the next point where something happens
            nextEventPoint = 1 - yBetweenEvents;
        }
        if (disablingItems)
        {
            // When both lists are used, this spacing replaces the one above and is based only on
            // the deactivation count.
            yBetweenEvents = yCoordinateItemIsAlive / itemsToBeDeActivated.Count;
            //determine the next point where something happens
            nextEventPoint = 1 - yBetweenEvents;
        }
    }

    //is called when passing an event point in crush function
    void Event()
    {
        //trigger particles or any other event effect, then trigger something else
        if (particlesOnEvent != null)
        {
            particlesOnEvent.Play();
        }
        if (shakeCamOnevent)
        {
            GameManager.gameInstance.ShakeCamera(-1, false);
        }
        
        //if item wants to add things when progressing
        if (addingItems)
        {
            //if item is supposed to add things in random order
            if (!activateInOrder)
            {
                //check that the item isn't already active, if then finish
                int j = Random.Range(0, itemsToBeActivated.Count);

                // A random pick that lands on an object already shown does nothing, so some event
                // points can pass without a visible change.
                if (!itemsToBeActivated[j].activeInHierarchy)
                {
                    //only play event sounds when activate is not done in order when all the sprites are identical
                    if (eventAudioClips.Count > 0)
                    {
                        SoundManager.soundInstance.PlayEventAudioFromSelectedItem(eventAudioClips[Random.Range(0, eventAudioClips.Count)]);
                    }
                    itemsToBeActivated[j].SetActive(true);
                }
            }
            else
            {
                //then if item is supposed to add things in specific order
                //check that isn't already at the end of list
                if (activeIndex < itemsToBeActivated.Count)
                {
                    //play sounds when activateInOrder player is played
                    if (eventAudioClips.Count > 0)
                    {
                        SoundManager.soundInstance.PlayEventAudioFromSelectedItem(eventAudioClips[Random.Range(0, eventAudioClips.Count)]);
                    }
                    // activeIndex only moves forward and stops at the list end, so extra event
                    // points do nothing.
                    itemsToBeActivated[activeIndex].SetActive(true);
                    activeIndex++;
                }
            }
        }
        //item is supposed to disable things when progressing
        if (disablingItems)
        {
            //if item is supposed to remove things in random order
            if (!deactivateInOrder)
            {
                //check that the item isn't already disabled, if then finish
                int k = Random.Range(0, itemsToBeDeActivated.Count);

                // As with activation, a random pick of an already hidden object does nothing.
                if (itemsToBeDeActivated[k].activeInHierarchy)
                {
                    itemsToBeDeActivated[k].SetActive(false);
                    if (eventAudioClips.Count > 0)
                    {
                        SoundManager.soundInstance.PlayEventAudioFromSelectedItem(eventAudioClips[Random.Range(0, eventAudioClips.Count)]);
                    }
                }
            }
            else
            {
                //then if item is supposed to disable things in specific order
                //check that isn't already at the end of list
                if (deActiveIndex < itemsToBeDeActivated.Count)
                {
                    if (eventAudioClips.Count > 0)
                    {
                        SoundManager.soundInstance.PlayEventAudioFromSelectedItem(eventAudioClips[Random.Range(0, eventAudioClips.Count)]);
                    }
                    itemsToBeDeActivated[deActiveIndex].SetActive(false);
                    deActiveIndex++;
                }
            }

        }
    }

    void Update()
    {
        // Crushing needs both real collider contact and a running game. Effects below that are
        // checked on Y also need that contact.
        if (itemCollider.IsTouching(crusherCollider) && GameManager.gameOn)
        {

            // Only set to true here; this class never clears it.
            PressSoundsScript.touchingItem = true;

            if (transform.localScale.y > minY)
            {
                // Each frame the item widens by crushSpeedX and flattens by crushSpeedY, both
                // doubled. For example, crushSpeedY 0.5 at 0.02 seconds per frame removes 0.02
                // from Y. The Y > minY test stops shrinking once minY is reached.
                transform.localScale += new Vector3(GameManager.crushSpeedX, -GameManager.crushSpeedY, 0) * sizeCrushAdjuster * Time.deltaTime;

                //additional sounds when passing a point
                if (additionalSoundAtY > 0)
                {
                    //if crushed to point
                    if (transform.localScale.y < additionalSoundAtY && !playedAdditionalSound)
                    {
                        playedAdditionalSound = true;
                        // Each of the three thresholds plays the whole additionalSounds list once
                        // per crush. A threshold of 0 skips that trigger.
                        foreach (AudioClip i in additionalSounds)
                        {
                            SoundManager.soundInstance.PlayEventAudioFromSelectedItem(i);
                        }
                    }
                }
                if (additionalSoundAtY2 > 0)
                {
                    //if crushed to point
                    if (transform.localScale.y < additionalSoundAtY2 && !playedAdditionalSound2)
                    {
                        playedAdditionalSound2 = true;
                        foreach (AudioClip i in additionalSounds)
                {
                            SoundManager.soundInstance.PlayEventAudioFromSelectedItem(i);
                        }
                    }
                }
                if (additionalSoundAtY3 > 0)
                {
                    //if crushed to point
                    if (transform.localScale.y < additionalSoundAtY3 && !playedAdditionalSound3)
                    {
                        playedAdditionalSound3 = true;
                        foreach (AudioClip i in additionalSounds)
                        {
                            SoundManager.soundInstance.PlayEventAudioFromSelectedItem(i);
                        }
                    }
                }

                if (changeSpeedBoosterTo > 0 && !hasChangedSpeedBooster)
                {
                    if (transform.localScale.y < changeSpeedBoosterAtY)
                    {
                        hasChangedSpeedBooster = true;
                        GameManager.currentItemSpeedBooster = changeSpeedBoosterTo;
                    }
                }

                //sprite change good for orders
                if (changeAnimatorStateAtY > 0)
                {
                    // The tests run in order and later ones overwrite earlier ones. With
                    // thresholds 0.8, 0.5 and 0.2 and Y at 0.4, State becomes 1 and then 2, and it
                    // is set again every frame.
                    if (transform.localScale.y < changeAnimatorStateAtY)
                    {
                        additionalStates.SetInteger("State", 1);
                    }
                    if (transform.localScale.y < changeAnimatorStateAtY2)
                    {
                        additionalStates.SetInteger("State", 2);
                    }
                    if (transform.localScale.y < changeAnimatorStateAtY3)
                    {
                        additionalStates.SetInteger("State", 3);
                    }
                }
                //the item has hit the next event point
                if (transform.localScale.y < (nextEventPoint))
                {
                    //update the next event point
                    nextEventPoint -= yBetweenEvents;
                    //do event
                    Event();
                }
                //possible addition point of another thing at given point
                if (itemToBeAdded != null)
                {
                    // Both added objects share the atY threshold, so they appear on the same
                    // frame.
                    if (transform.localScale.y < atY)
                    {
                        if (disableOriginalSpriteToo)
                        {
                            gameObject.GetComponent<SpriteRenderer>().enabled = false;
                        }
                        if (!itemToBeAdded.activeInHierarchy)
                        {
                            itemToBeAdded.SetActive(true);
                        }
                    }
                }

                if (itemToBeAdded2 != null)
                {
                    if (transform.localScale.y < atY)
                    {
                        if (disableOriginalSpriteToo)
                        {
                            gameObject.GetComponent<SpriteRenderer>().enabled = false;
                        }
                        if (!itemToBeAdded2.activeInHierarchy)
                        {
                            itemToBeAdded2.SetActive(true);
                        }
                    }
                }

                //stop and reset the crusher if intentional, add additional sounds etc. possibilities
                if (itemToBeDisabled != null)
                {
                    // Both disabled objects share itemToBeDisabledAtY and are hidden together.
                    if (transform.localScale.y < itemToBeDisabledAtY)
                    {
                        itemToBeDisabled.SetActive(false);
                    }
                }

                if (itemToBeDisabled2 != null)
                {
                    if (transform.localScale.y < itemToBeDisabledAtY)
                    {
                        itemToBeDisabled2.SetActive(false);
                    }
                }

                if (stopCrushIntentionally && !stoppingInProgress)
                {
                    // stoppingInProgress makes the stop start once per crush. Turning off damage
                    // keeps the item from taking harm while the delay runs.
                    if (transform.localScale.y < stopCrushAtY)
                    {
                        stoppingInProgress = true;
                        GameManager.ableToTakeDamage = false;
                        StartCoroutine("StopCrushIntentionallyAfterX", stopCrushAfterXseconds);
                    }
                }
            }
        }
        else
        {
            //nothing is really needed to do here, position return is handled at pressmovementcontroller.
        }

        //if touching with press and going down
        if (GameManager.crushing && GameManager.down)
        {
            // Emission follows the global crushing and down flags, so it can run even while this
            // item's collider isn't touching.
            if (particlesOnTouch.Count > 0)
            {
                foreach (ParticleSystem i in particlesOnTouch)
                {
                    i.enableEmission = true;
                }
            }
        }
        else // if touching but not pressing down
        {
            if (particlesOnTouch.Count > 0)
            {
                foreach (ParticleSystem i in particlesOnTouch)
                {
                    i.enableEmission = false;
                }
            }
        }
        //smooth out item return behaviour when stopping crushing
        if (!touchingPress)
        {
            // Recovery runs only when the press isn't crushing and moves Y back towards maxY while
            // narrowing X by recoverySpeedX.
            if (transform.localScale.y < maxY && !GameManager.crushing)
            {
                transform.localScale += new Vector3(-GameManager.recoverySpeedX * overallRecovery, GameManager.recoverySpeedY * overallRecovery, 0) * Time.deltaTime;
            }
        }
        else
        {
            if (overallRecovery > 0.1f)
            {
                overallRecovery -= 0.1f * Time.deltaTime;
            }
        }

        //calculating if item is broke currently in a crush
        if (!broke)
        {
            // Items set to stop intentionally skip both end checks, and their crush is ended by
            // the coroutine instead. The broke flag makes sure the end is reported only once until
            // the next reset.
            if (!stopCrushIntentionally)
            {
                // Breaking plays one random break clip, reports an unbroken-to-broken end and then
                // hides the item through BreakItem.
                if (transform.localScale.y < breakingPoint)
                {
                    if (breakAudioClips.Count > 0)
                    {
                        SoundManager.soundInstance.PlayEventAudioFromSelectedItem(breakAudioClips[Random.Range(0, breakAudioClips.Count)]);
                    }
                    broke = true;
                    CrushFinished(true, true);
                    BreakItem();
                }
            }

            if (!stopCrushIntentionally && !broke)
            {
                // Reaching minY without passing breakingPoint ends the crush with the item intact.
                if (transform.localScale.y <= minY)
                {
                    broke = true;
                    CrushFinished(true, false);
                }
            }
        }
    }

    IEnumerator StopCrushIntentionallyAfterX(float time)
    {
        // Started by name with StartCoroutine, so the method name must stay as written for the
        // call to find it.
        yield return new WaitForSeconds(time);
        CrushFinished(true, false);
    }

    //called when crushing is finished
    public void CrushFinished(bool succesfull, bool itemBroke)
    {
        // The achievement is only sent for a string longer than one character, so null or
        // one-character values skip it.
        if (AchiStringToCompleteOnCrush != null && AchiStringToCompleteOnCrush.Length > 1)
        {
            CompleteAchi();
        }
        // The succesfull argument is not passed on. EndCrush receives only itemBroke and two fixed
        // true values.
        GameManager.gameInstance.EndCrush(itemBroke, true, true /*roll*/);
    }

    public void BreakItem()
    {
        if (remains != null)
        {
            remains.SetActive(true);
        }
        int intensity = 0;
        // Camera shake uses the larger of toughness and explosive. For example, toughness 3 and
        // explosive 5 shake at 5, and the explosion damage uses explosive alone.
        if (toughness > explosive)
        {
            intensity = toughness;
        }
        else
        {
            intensity = explosive;
        }
        GameManager.gameInstance.ShakeCamera(intensity, true);
        Collection.collectionInstance.DamageStuffFromExplosion(explosive);
        // Deactivating the item stops its Update and coroutines until it is enabled again.
        transform.gameObject.SetActive(false);
    }
    public void CompleteAchi()
    {
        GooglePlayCrap.googlePlayInstance.CompleteAchievement(AchiStringToCompleteOnCrush);
    }
}
