using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//This is where incoming mail are handled (Sponsors)

//? Like this is done:
//? First script will randomly produce the days till next sponsor contact
//? Then after sponsor contact is coming next days depends of subscribers

public class Mail : MonoBehaviour
{
    /// <summary>
    /// This is assigned in Awake; other scripts reach this component through it.
    /// </summary>
    public static Mail mailInstance;

    public Animator mailAnim; //Animator for animating mails

    public GameObject mailHolder; //Bg object for mail
    public Text mailSenderText; //Sponsor text
    public Text rewardText; //Reward text
    public Text mailMessageText; //Message text
    public Image mailItemImage; //Item image
    public Image newMailItemImage;

    public List<string> MailSenders; //All sponsors text
    public List<string> MailMessages; //1st time sponsor messages
    public List<string> MailMessagesSecondTime; //2-inf time sponsor messages
    public List<GameObject> mailItems; //All possible records to be sent

    public static GameObject selectedObject; //Current object to be sent
    public int currentMailItemIndex;

    public static int currentReward;
    public static int daysTillMail; //Days till next sponsor contact
    public Text daysTillMailText; //Text on the recording

    public GameObject mailComingHolder; //The mail icon after you accept sponsor
    public GameObject regularPlayButton; //Just Play button
    public GameObject dealPlayButton; //Play button with sponsor picture

    public Animator incomingMailAnimator;
    public Animator incomingMailBounceAnimator;

    public Image sponsorPlayButtonImage; //The play button image

    public Color newMailItemColor;
    public Color oldMailItemColor;

    public GameObject areYouSureToDeclineMail; //Sponsor decline popup

    public GameObject newItemObject;
    private bool newItem;

    public GameObject areYouSureRerollHolder;


    private int lastItemIndexWhenRolling = -1;

    private void Awake() //At beginning
    {
        mailInstance = this; //Instance preparation

        // An existing CurrentMailItemIndex key means a sponsor was accepted and is still running.
        // DeleteCurrentMailItemIndexData removes it together with MailReward.
        if (PlayerPrefs.HasKey("CurrentMailItemIndex")) //Was currentsponsor when exiting game
        {
            currentMailItemIndex = PlayerPrefs.GetInt("CurrentMailItemIndex"); //Assign the index
            CheckNewItem(); //Check if that object has been bought

            regularPlayButton.SetActive(false);
            dealPlayButton.SetActive(true);
        }
        else //There is no accepted sponsor
        {
            regularPlayButton.SetActive(true);
            dealPlayButton.SetActive(false);
        }

        if (PlayerPrefs.HasKey("DaysTillMail")) //Was waiting for the next sponsor
            daysTillMail = PlayerPrefs.GetInt("DaysTillMail"); //Get the value days till click mail
        else //First time opening game
            daysTillMail = 0; //Instantly receive new sponsor

        UpdateMailTexts(); //Update texts with current values

        // The reward comes from the letter that was saved, so an accepted sponsor pays what it
        // showed before the game was closed.
        if (PlayerPrefs.HasKey("MailReward"))
            currentReward = PlayerPrefs.GetInt("MailReward");
    }

    public void DeleteCurrentMailItemIndexData()
    {
        PlayerPrefs.DeleteKey("CurrentMailItemIndex");
        PlayerPrefs.DeleteKey("MailReward");
    }

    //?Functions for sponsor icon
    public void HideShowIncomingMail(int id) //The icon that mail is coming
    {
        incomingMailAnimator.SetInteger("State", id);
    }

    public void ClickMailButton() //Click on that sponsor coming icon
    {
        SoundManager.soundInstance.ClickSoundFunction();

        //?Show message when clicked
        if (daysTillMail > 0) //Wait days till next sponsor contact
        {
            if (daysTillMail == 1)
                GameManager.gameInstance.ShowPopUpMessage(daysTillMail + " CRUSH TILL COLLABORATION");
            else
                GameManager.gameInstance.ShowPopUpMessage(daysTillMail + " CRUSHES TILL COLLABORATION");
        }
        else //There is no sponsor coming
            GameManager.gameInstance.ShowPopUpMessage("NO INCOMING MAIL");
    }

    //Important: sponsor message handler
    public void HandeMailAfterDay()//Called after a day in playscreen close
    {
        // The order matters. A fresh roll sets at least 3, so the == 1 check below cannot fire on
        // the same day. A roll of 3 is saved as 2 after the decrement.
        if (daysTillMail == 0) //Handle sponsor coming after day
        {
            MailIncoming();
        }
        // The letter is revealed while one day is left, and the decrement then brings the count to
        // 0. The next day's call at 0 rolls a new wait.
        if (daysTillMail == 1) //Reveal letter so its silent upon game start
        {
            RevealLetter(false);
        }

        if (daysTillMail > 0) //If waiting for
            daysTillMail--; //Mail coming subtract 1 day

        PlayerPrefs.SetInt("DaysTillMail", daysTillMail); //Save the counting
        UpdateMailTexts(); //Update texts with new count value
    }

    public void ClickCloseLetter()
    {
        areYouSureToDeclineMail.SetActive(false);
        SoundManager.soundInstance.DeclineMailSoundFunction();

        SoundManager.soundInstance.ClickSoundFunction();
        mailHolder.SetActive(false);
    }

    public void CloseLetter()
    {
        mailHolder.SetActive(false);
    }

    public void MailIncoming()//The right after day message
    {
        HideShowIncomingMail(0); //Show mail incoming icon

        mailComingHolder.SetActive(true); //Show mail icon

        // The upper bound is exclusive: 3 to 5 days below 1000 subscribers, rising to 4 to 8 days
        // at one million and above.
        if (GameManager.subscribers < 100) //Starts slow
            daysTillMail = Random.Range(3, 6); //Random between 3 =5
        else if (GameManager.subscribers < 1000)
            daysTillMail = Random.Range(3, 6); //Random between 3 =5
        else if (GameManager.subscribers < 10000)
            daysTillMail = Random.Range(3, 7); //Random between 3 =6
        else if (GameManager.subscribers < 100000)
            daysTillMail = Random.Range(4, 7); //Random between 4 =6
        else if (GameManager.subscribers < 1000000)
            daysTillMail = Random.Range(4, 8); //Random between 4 =7
        else
            daysTillMail = Random.Range(4, 9); //Random between 4 =8

        UpdateMailTexts(); //After randomness, update days till mail text
    }

    public void UpdateMailTexts()
    {
        daysTillMailText.text = daysTillMail + "";

        incomingMailBounceAnimator.SetTrigger("Bounce");
    }

    public void CheckNewItem() //There is gameobject, is it new?
    {
        selectedObject = mailItems[currentMailItemIndex]; //Get the mail sent gameobject
        // This must run first, because it sets GameManager.itemIndexInAllObjects, which is used to
        // index the purchase string below.
        GameManager.gameInstance.SetItemIndexInAllObjects(selectedObject); //Check if it is new item

        if (PlayerPrefs.HasKey("ItemSave"))
        {
            //if there is a purchase string
            string itemsBought = PlayerPrefs.GetString("ItemSave");

            // Each character of ItemSave is one item, and '0' means not bought. The string must be
            // longer than itemIndexInAllObjects.
            if (itemsBought[GameManager.itemIndexInAllObjects] == '0') //If the item hasnt been bought
                newItem = true;
            else
                newItem = false;
        }
        else
        {
            //there isnt a purchase string, so it has not been bought yet
            newItem = true;
        }


        if (newItem) //Play button sponsor image and item image are now different
        {
            newItemObject.SetActive(true);

            mailItemImage.gameObject.SetActive(false);
            newMailItemImage.gameObject.SetActive(true);
        }
        else
        {
            newItemObject.SetActive(false);

            mailItemImage.gameObject.SetActive(true);
            newMailItemImage.gameObject.SetActive(false);
        }

        // Each mail item needs a child at index 0 with a SpriteRenderer, and its sprite is shown
        // in all three images.
        mailItemImage.sprite = mailItems[currentMailItemIndex].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
        newMailItemImage.sprite = mailItems[currentMailItemIndex].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
        sponsorPlayButtonImage.sprite = mailItems[currentMailItemIndex].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;

        // Images are sized to the full texture, not the sprite's rect.
        mailItemImage.rectTransform.sizeDelta = new Vector2(mailItemImage.sprite.texture.width, mailItemImage.sprite.texture.height);
        newMailItemImage.rectTransform.sizeDelta = new Vector2(newMailItemImage.sprite.texture.width, newMailItemImage.sprite.texture.height);
        sponsorPlayButtonImage.rectTransform.sizeDelta = new Vector2(mailItemImage.sprite.texture.width, mailItemImage.sprite.texture.height);
    }

    //?Reroll mail ------------------------
    public void RerollMailItem()
    {
        SoundManager.soundInstance.ClickSoundFunction();

        bool rerolledItemIsNew = false;
        // The confirmation popup appears only when IsRequestedItemDestroyed is true for the item
        // currently offered. Otherwise the 2 diamonds are spent at once.
        rerolledItemIsNew = !GameManager.gameInstance.IsRequestedItemDestroyed(selectedObject);

        if (GameManager.diamonds >= 2) //Has diamonds? 
        {
            if (rerolledItemIsNew) //new item no need sureffirm
                PayAndFinishReroll();
            else //not new item => show are you sure to use diamonds popup
            {
                areYouSureRerollHolder.SetActive(true);
                SoundManager.soundInstance.PopUpSoundFunction();
            }
        }
        else //Missing diamonds, show ads to get diamonds popup
            GameManager.gameInstance.OfferAdForDiamonds();
    }
    public void ImNotSureToReroll()
    {
        SoundManager.soundInstance.ClickSoundFunction();
        areYouSureRerollHolder.SetActive(false);
    }
    public void ImSureToReroll()
    {
        PayAndFinishReroll();
        SoundManager.soundInstance.ClickSoundFunction();
        areYouSureRerollHolder.SetActive(false);
    }

    public void PayAndFinishReroll()
    {
        DataCollection.dataInstance.AddData(DataCollection.extrasMailRerollUsed, 1, 0);

        // The 2 diamonds are taken here; the visual change of -2 below must match.
        GameManager.diamonds -= 2; //Loose 2 diamonds

        GameManager.gameInstance.SaveMoney();
        Collection.collectionInstance.AddDiamondsVisually(-2);

        mailAnim.SetTrigger("Reroll");
        StartCoroutine(rerollOrder());
    }

    IEnumerator rerollOrder()
    {
        SoundManager.soundInstance.SwitchSoundFunction();
        mailSenderText.text = "Shuffling..";

        // Total delay of 2.2 s before the new letter is revealed, timed to the Reroll animation.
        yield return new WaitForSeconds(0.7f);
        SoundManager.soundInstance.RerollSoundFunction();

        yield return new WaitForSeconds(1.5f);
        RevealLetter(true);
    }

    IEnumerator ChangeCurrencyWithDelay()
    {
        yield return new WaitForEndOfFrame();
        GameManager.gameInstance.SwitchCurrencyFunction(1, false);
    }

    public void RevealLetter(bool rerolling) //Opens the letterhead
    {

        //After doing all operations show new letterhead
        if (!rerolling)
            mailSenderText.text = "COLLABORATION";

        // The currency switch waits until the end of the frame instead of running right away.
        StartCoroutine(ChangeCurrencyWithDelay());

        SoundManager.soundInstance.SwitchSoundFunction();

        // This is overwritten by whichever selection path runs below.
        currentMailItemIndex = 0; //Reset index of current sponsor

        // This has to be read before selectedObject is replaced below, so the new pick can be
        // compared with the previous one.
        lastItemIndexWhenRolling = GameManager.gameInstance.GetRequestedItemIndexInAllObjects(selectedObject);
        // it will be used to choose new sponsor to avoid repeat

        bool forceNew = false;

        // The int Random.Range excludes its upper bound. A new item is forced on 19 of 100 rolls
        // when rerolling, and on 19 of 200 rolls for the daily letter.
        int randomForceNewMail = Random.Range(1, 101);
        if (!rerolling)
            randomForceNewMail = Random.Range(1, 201);

        if (randomForceNewMail < 20 ) //Force check if new item
        {
            Debug.Log("NEWW");
            forceNew = true;
        }

        List<GameObject> onlyNewItems = new List<GameObject>();
        foreach (GameObject obj in mailItems) //Check if any item has unlock timer
        {
            if (!GameManager.gameInstance.IsRequestedItemDestroyed(obj)) //If hasn't been bought
            {
                if (obj.GetComponent<ItemUnlockRequirement>() != null) //If it has unlock timer
                {
                    if (obj.GetComponent<ItemUnlockRequirement>().ThisItemIsUnlocked())
                    {
                        onlyNewItems.Add(obj); //if unlock time is now so that item comes new sponsor 
                    }
                }
                else //Item doesn't have unlock timer so it can come then if hasn't been bought
                    onlyNewItems.Add(obj);
            }
        }

        // When no unbought and unlocked item exists, forceNew is cleared and a normal random roll
        // follows.
        if (onlyNewItems.Count > 0 && forceNew)
        {
            Debug.Log("Only new > 0");
            int random = Random.Range(0, onlyNewItems.Count);
            selectedObject = onlyNewItems[random];
            currentMailItemIndex = mailItems.IndexOf(selectedObject); 
        }
        else { forceNew = false; }


        if (!forceNew)
        {
            // Setting i to 20 ends the loop and setting it to 1 keeps it rolling, so the loop runs
            // until a roll is accepted. mailItems must hold at least one unlocked item other than
            // the last one offered.
            for (int i = 0; i < 10; i++) //Retry while the rolled sponsor is locked or repeats the last one
            {
                currentMailItemIndex = Random.Range(0, mailItems.Count); //Roll a random sponsor
                selectedObject = mailItems[currentMailItemIndex]; //Get gameobject form that sponsor list

                if (selectedObject.GetComponent<ItemUnlockRequirement>() != null) //Check if it has unlock timer,
                {
                    if (selectedObject.GetComponent<ItemUnlockRequirement>().ThisItemIsUnlocked()) //Check if its unlocked
                    {
                        //If the sponsor differs from the last one
                        //and its also time for that object to be unlocked,
                        //then send it for this player

                        if (GameManager.gameInstance.GetRequestedItemIndexInAllObjects(selectedObject) == lastItemIndexWhenRolling)
                            i = 1;
                        else
                            i = 20;
                    }
                    else
                        i = 1;
                }
                else
                {
                    if (GameManager.gameInstance.GetRequestedItemIndexInAllObjects(selectedObject) == lastItemIndexWhenRolling)
                        i = 1;
                    else
                        i = 20;
                }
            }
        }

        // The first letter ever is always item 7, so mailItems, MailSenders, MailMessages and
        // MailMessagesSecondTime all need at least 8 entries.
        if (!PlayerPrefs.HasKey("FirstMail"))
        {
            currentMailItemIndex = 7;
            selectedObject = mailItems[currentMailItemIndex];

            PlayerPrefs.SetInt("FirstMail", 1);
        }

        CheckNewItem(); //After a sponsor is selected, check if its new

        if (rerolling)
            //When messing with the sponsor this will reset it
            mailSenderText.text = MailSenders[currentMailItemIndex] + ":";


        // The message lists are indexed in parallel with mailItems, so their order must match it.
        if (newItem) //If its a new sponsor
            mailMessageText.text = MailMessages[currentMailItemIndex]; //Show message for new sponsor
        else
            mailMessageText.text = MailMessagesSecondTime[currentMailItemIndex]; //Show different message for already known sponsor

        currentReward = 5; //Initial amount

        // Each later check overrides the earlier ones, so the highest threshold passed sets the
        // divisor. These checks must stay in ascending order. Example: 600000 subscribers / 125 =
        // 4800; 3000000 / 200 = 15000.
        int sponsorPayment = GameManager.subscribers/100;

        if (GameManager.subscribers > 500000)
            sponsorPayment = GameManager.subscribers/125; //100=1, 125=0.8

        if (GameManager.subscribers > 750000)
            sponsorPayment = GameManager.subscribers/150;

        if (GameManager.subscribers > 1000000)
            sponsorPayment = GameManager.subscribers/175; //100=1, 175=0.5714

        if (GameManager.subscribers > 2000000)
            sponsorPayment = GameManager.subscribers/200; //100=1, 200=0.5

        if (GameManager.subscribers > 5000000)
            sponsorPayment = GameManager.subscribers/250; //100=1, 250=0.4

        if (GameManager.subscribers > 10000000)
            sponsorPayment = GameManager.subscribers/300;

        if (sponsorPayment < 5) //Hard floor
            sponsorPayment = 5;

        // Integer division: the floor of 5 becomes 1 for an item already owned. Example with 1000
        // subscribers: 10 / 4 = 2, rounded up to 5, then raised to 10 by the minimum below.
        if (!newItem) //Minimize sponsor payment 1/4 if item is not new
            sponsorPayment /= 4;



        if (sponsorPayment == 0)
            sponsorPayment = 1;

        currentReward *= sponsorPayment; //Amount value set according to   subscribers and previous sponsorPayment calcs

        currentReward = sponsorPayment;
        // Setting i to 0 keeps the loop going and setting it to 200 ends it. This rounds up to the
        // next multiple of 5, taking at most 4 steps: 7 becomes 10, and 15 stays 15.
        for (int i = 0; i < 100; i++) //Round up to a multiple of 5
        {
            if (sponsorPayment % 5 != 0)
            {
                sponsorPayment++;
                i = 0;
            }
            else //It is divisible, stop for loop
                i = 200;
        }
        currentReward = sponsorPayment;

        // addReward is 2 or 3, so this adds 10 or 15, and the same again above 1000 subscribers.
        // Example with 1000 subscribers and a new item: 10 + 10 = 20 or 10 + 15 = 25.
        if (newItem)
        {
            int addReward = Random.Range(2, 4);
            currentReward += addReward * 5;

            if (GameManager.subscribers > 1000)
                currentReward += addReward * 5;
        }

        if (GameManager.subscribers > 500 && currentReward < 10) //Minimum reward
            currentReward = 10;

        PlayerPrefs.SetInt("MailReward", currentReward); //Save the reward

        rewardText.text = currentReward+""; //Set rewards on the letterhead

        mailHolder.SetActive(true); //Open the letterhead
    }

    public void OpenLetter() //Click on the letterhead
    {
        mailAnim.SetTrigger("Open");      

        StartCoroutine(OpenLetterSounds());
    }

    IEnumerator OpenLetterSounds()
    {
        SoundManager.soundInstance.ItemSlotAppearSoundFunction(1);

        yield return new WaitForSeconds(0.35f);

        // The sender name is set 0.35 s into the open animation and replaces "COLLABORATION".
        mailSenderText.text = MailSenders[currentMailItemIndex] + ":";

        yield return new WaitForSeconds(0.05f);

        SoundManager.soundInstance.SwitchSoundFunction();
    }

    public void ReturnRegularPlayButton() //Click sponsor button image to get to this
    {
        regularPlayButton.SetActive(true);
        dealPlayButton.SetActive(false);
    }

    public void AcceptLetter() //Click Accept on letterhead
    {
        GameManager.gameInstance.PlayConfettiParticles();

        SoundManager.soundInstance.AcceptMailSoundFunction();
        SoundManager.soundInstance.ClickSoundFunction();

        // The accepted index is saved so that Awake restores the sponsor play button on the next
        // launch.
        PlayerPrefs.SetInt("CurrentMailItemIndex", currentMailItemIndex); 
        //Save the current sponsor and item
        regularPlayButton.SetActive(false);
        dealPlayButton.SetActive(true);

        mailAnim.SetTrigger("Accept");

        StartCoroutine(CloseLetterWithDelay());
    }

    IEnumerator CloseLetterWithDelay()
    {
        // This delay lets the Accept animation play before the letter is hidden.
        yield return new WaitForSeconds(1.5f);
        CloseLetter();
    }

    //Sponsor reward part
    public void AddReward(bool doubled) //? Sponsor reward
    {
        // The flag is set before any payout, so only one of the two claim paths can pay for a
        // sponsor.
        if (!GameManager.claimedSponsorReward) //Rewards of the sponsor are available
        {
            if (!doubled) //Clicked on "Receive" 1 time in game for sponsor
            {
                GameManager.claimedSponsorReward = true; //Locking it down

                GameManager.gameInstance.SwitchCurrencyFunction(0, true); //Money icon
                GameManager.money += currentReward; //Receive reward without diamonds
                DataCollection.dataInstance.AddData(DataCollection.currencyFromCollaborations, currentReward,0); //for stats

                GameManager.gameInstance.SaveMoney(); //Save money value

                Collection.collectionInstance.AddMoneyVisually(currentReward);
                GameManager.gameInstance.ClaimRewardAnimation();
                SoundManager.soundInstance.ClaimRewardSoundFunction();
            }
            else if (GameManager.diamonds >= 3)
            {
                //So double = true => clicked on x2 button and have more or equal to 3 diamonds

                GameManager.claimedSponsorReward = true; //Locking it down

                GameManager.gameInstance.SwitchCurrencyFunction(0, true); //For money icon
                GameManager.diamonds -= 3; //Cost

                // The double costs 3 diamonds and pays currentReward * 2. Example: a reward of 20
                // pays 40.
                GameManager.gameInstance.SetCurrentMailItemToDoubledPrice();

                GameManager.money += currentReward * 2; //Money reward double
                DataCollection.dataInstance.AddData(DataCollection.currencyFromCollaborations, currentReward * 2,0);

                GameManager.gameInstance.SaveMoney();

                Collection.collectionInstance.AddDiamondsVisually(-3);
                Collection.collectionInstance.AddMoneyVisually(currentReward * 2);

                GameManager.gameInstance.ClaimRewardAnimation(); //Animation & sound
                SoundManager.soundInstance.ClaimRewardSoundFunction();
            }
            else
                GameManager.gameInstance.OfferAdForDiamonds(); //2x button but no diamonds so open popup for ad offer for diamonds
        }
    }

    public void OpenAreYouSure() //Click X on sponsor while you are sponsored
    {
        SoundManager.soundInstance.ClickSoundFunction();
        SoundManager.soundInstance.PopUpSoundFunction();

        areYouSureToDeclineMail.SetActive(true);
    }

    public void CloseAreYouSure()
    {
        areYouSureToDeclineMail.SetActive(false);

        SoundManager.soundInstance.ClickSoundFunction();
    }
}
