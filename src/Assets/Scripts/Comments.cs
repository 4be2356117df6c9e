/*
 * Runs one round of the comment-rating minigame and scores the player's answers. SelectComments
 * must run first. It shuffles the three comment boxes into slots, then fills each box with text
 * and sets a private flag saying whether the correct answer for that box is like (true) or dislike
 * (false). Box 1 draws from pools chosen by game state in GameManager and DataCollection. Box 2
 * comes from the current item's ItemScript. Box 3 is spam unless a reaction, failed-crush,
 * sponsored or tutorial override applies. The six Like/Dislike handlers compare the player's
 * choice with that flag. They then update stored stats, the streak, subscribers, happiness and the
 * rated-this-round counter.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Comments : MonoBehaviour {

	/// <summary>
	/// Static handle set in Awake so other scripts can reach this component. If several instances
	/// wake, the last one to run Awake is kept.
	/// </summary>
	public static Comments commentInstance = null;

	/// <summary>
	/// Each topic has a Good list and a Bad list, filled in the Inspector. SelectComments picks an
	/// entry with Random.Range(0, Count). If a list is empty when its branch is chosen, the index
	/// is 0 and the List indexer throws ArgumentOutOfRangeException, so any list that can be
	/// reached needs at least one entry.
	/// </summary>
	public List<string> slowMotionCommentsGood;
	public List<string> slowMotionCommentsBad;
	public List<string> reallyReallyBadCameraQualityCommentsGood;
	public List<string> reallyReallyBadCameraQualityCommentsBad;
	public List<string> reallyBadCameraQualityCommentsGood;
	public List<string> reallyBadCameraQualityCommentsBad;
	public List<string> badCameraQualityCommentsGood;
	public List<string> badCameraQualityCommentsBad;
	public List<string> alrightCameraQualityCommentsGood;
	public List<string> alrightCameraQualityCommentsBad;
	public List<string> goodCameraQualityCommentsGood;
	public List<string> goodCameraQualityCommentsBad;
	public List<string> excellentCameraQualityCommentsGood;
	public List<string> excellentCameraQualityCommentsBad;
	public List<string> repetitiveItemsCommentsGood;
	public List<string> repetitiveItemsCommentsBad;
	public List<string> newItemCommentsGood;
	public List<string> newItemCommentsBad;
	public List<string> followingLotTrendsCommentsGood;
	public List<string> followingLotTrendsCommentsBad;
	public List<string> followingTrendsCommentsGood;
	public List<string> followingTrendsCommentsBad;
	public List<string> notFollowingTrendsCommentsGood;
	public List<string> notFollowingTrendsCommentsBad;
	public List<string> neverFollowingTrendsCommentsGood;
	public List<string> neverFollowingTrendsCommentsBad;
	public List<string> failedCrushCommentsGood;
	public List<string> failedCrushCommentsBad;
	public List<string> sponsoredCrushCommentsGood;
	public List<string> sponsoredCrushCommentsBad;
	/// <summary>
	/// Default text for box 3, which counts as a comment to dislike. SelectComments indexes it
	/// every round, so it must not be empty.
	/// </summary>
	public List<string> spamComments;

	/// <summary>
	/// Correct answers for the three boxes: Like succeeds when the flag is true, Dislike succeeds
	/// when it is false. SelectComments sets them, and the six handlers read them.
	/// </summary>
	private bool comment1isGood;
	private bool comment2isGood;
	private bool comment3isGood;
	private string comment1;
	/// <summary>
	/// Text chosen for box 2 before it is copied into comment2text.
	/// </summary>
	private string comment2;
	/// <summary>
	/// Holds the spam pick for box 3. The later overrides in SelectComments write straight to
	/// comment3text instead.
	/// </summary>
	private string comment3;
	public Text comment1text;
	public Text comment2text;
	public Text comment3text;

	/// <summary>
	/// Scratch pools rebuilt by every SelectComments call. Each topic bucket adds at most one
	/// string, to either the good list or the bad list, and box 1 then draws from these. Awake
	/// creates them so that Clear never runs on null.
	/// </summary>
	private List<string> qualityCommentsTempGood;
	private List<string> qualityCommentsTempBad;

	public Animator commentBox1;
	public Animator commentBox2;
	public Animator commentBox3;

	/// <summary>
	/// Objects shown and hidden when the comment section opens. The buttons are re-enabled at the
	/// same time.
	/// </summary>
	public GameObject[] activatedCommentBoxItems;
	public GameObject[] deActivatedCommentBoxItems;
	public Button[] activatedCommentBoxButtons;

	public Image commentBox1boxImage;
	public Image commentBox2boxImage;
	public Image commentBox3boxImage;

	public RectTransform commentBox1Holder;
	public RectTransform commentBox2Holder;
	public RectTransform commentBox3Holder;

	/// <summary>
	/// Colour restored to all three box images when the section reopens.
	/// </summary>
	public Color white;

	public Text successfulRateStreakText;

	/// <summary>
	/// Reset to zero by SelectComments and raised by one in each of the six handlers, so it counts
	/// the answers given since the comments were last selected.
	/// </summary>
	static public int commentsRatedThisRound;
	static public int successfulRatesThisRound;

	public Animator streakImageAnimator;

	void Awake(){
		// The scratch lists are built here, after the instance is registered, so that
		// SelectComments can Clear them on its first call.
		commentInstance = this;

		qualityCommentsTempGood = new List<string>();
		qualityCommentsTempBad = new List<string> ();
	}

	/// <summary>
	/// Gets the boxes ready for a new round. It enables the rate buttons, turns on the active-state
	/// objects, turns off the inactive-state objects and resets each box image to white.
	/// </summary>
	public void OpenCommentSectionStuff(){
		foreach(Button b in activatedCommentBoxButtons){
			b.enabled = true;
		}

		foreach(GameObject go in activatedCommentBoxItems){
			go.SetActive (true);
		}

		foreach(GameObject go in deActivatedCommentBoxItems){
			go.SetActive (false);
		}

		commentBox1boxImage.color = white;
		commentBox2boxImage.color = white;
		commentBox3boxImage.color = white;
	}

	public void UpdateStreakText(){

		// Adding string.Empty turns the stored streak integer into text for the label.
		successfulRateStreakText.text = DataCollection.GetIntegerData (DataCollection.commentsCurrentStreak) + string.Empty;

	}

	//Select which comments should be displayed on the rate menu. This is done in quite a complicated way I think..
	public void SelectComments(){
		// This reset must happen before any handler runs this round, because each handler
		// increments the counter.
		commentsRatedThisRound = 0; //Resets the number of comments that you have rated this round.

		UpdateStreakText ();

		// Once the tutorial is done, both hand guides are hidden before the boxes are laid out.
		if (GameManager.completedTutorial == true) {
			GameManager.gameInstance.DisableCommentHandGuide1 ();
			GameManager.gameInstance.DisableCommentHandGuide2 ();
		}


		//The rest of these ifs are for randomizing the order of the first 3 comments.
		int selectOrderTemp = Random.Range (1, 4);

		// During the tutorial the layout is fixed, so the hard-coded tutorial texts below always
		// appear in the same slots.
		if (GameManager.completedTutorial == false) {
			selectOrderTemp = 1;
		}

		// The three slots sit at y = 133 (top), 3 (middle) and -127 (bottom), 130 units apart. The
		// integer form of Random.Range excludes its maximum, so selectOrderTemp is 1 to 3 and
		// picks the top box. order2Temp is 1 or 2 and orders the other two, which gives all six
		// arrangements. For example, 3 then 2 places box 3 on top, box 1 in the middle and box 2
		// at the bottom.
		if (selectOrderTemp == 1) {
			commentBox1Holder.anchoredPosition = new Vector3 (0, 133, 0);

			int order2Temp = Random.Range (1, 3);

			if (GameManager.completedTutorial == false) {
				order2Temp = 1;
			}

			if (order2Temp == 1) {
				commentBox2Holder.anchoredPosition = new Vector3 (0, 3, 0);
				commentBox3Holder.anchoredPosition = new Vector3 (0, -127, 0);
			}else {
				commentBox3Holder.anchoredPosition = new Vector3 (0, 3, 0);
				commentBox2Holder.anchoredPosition = new Vector3 (0, -127, 0);
			}
		}
			// These are separate ifs rather than else-ifs. This still works because
			// selectOrderTemp is fixed for the call, so exactly one block matches.
			if (selectOrderTemp == 2) {
			commentBox2Holder.anchoredPosition = new Vector3 (0, 133, 0);

				int order2Temp = Random.Range (1, 3);

				if (order2Temp == 1) {
					commentBox1Holder.anchoredPosition = new Vector3 (0, 3, 0);
					commentBox3Holder.anchoredPosition = new Vector3 (0, -127, 0);
				}else {
					commentBox3Holder.anchoredPosition = new Vector3 (0, 3, 0);
					commentBox1Holder.anchoredPosition = new Vector3 (0, -127, 0);
				}
		}
			if (selectOrderTemp == 3) {
			commentBox3Holder.anchoredPosition = new Vector3 (0, 133, 0);

				int order2Temp = Random.Range (1, 3);

				if (order2Temp == 1) {
					commentBox2Holder.anchoredPosition = new Vector3 (0, 3, 0);
					commentBox1Holder.anchoredPosition = new Vector3 (0, -127, 0);
				}else {
					commentBox1Holder.anchoredPosition = new Vector3 (0, 3, 0);
					commentBox2Holder.anchoredPosition = new Vector3 (0, -127, 0);
				}
		}





		//Next it will 'randomize' which comments are correct and which ones aren't.

		comment1 = string.Empty;
		// The comment strings are cleared so no text from the previous round carries over.
		comment2 = string.Empty;
		comment3 = string.Empty;





		// Clearing here keeps pools from earlier rounds out of box 1's selection. Without it, the
		// lists would keep growing.
		qualityCommentsTempGood.Clear ();
		qualityCommentsTempBad.Clear ();

		//Decide which repetitive text comments will be used this round.
		if (GameManager.hasDestroyedCurrentItemBefore == true) {
			// Random.Range(1, 3) returns 1 or 2, an even coin flip: 1 adds to the good pool, 2 to
			// the bad one. The same pattern is used in every topic bucket below.
			int randomGoodOrBad_ = Random.Range (1, 3);

			if (randomGoodOrBad_ == 1) {
				qualityCommentsTempGood.Add (repetitiveItemsCommentsGood [Random.Range (0, repetitiveItemsCommentsGood.Count)]);
			} else {
				qualityCommentsTempBad.Add (repetitiveItemsCommentsBad [Random.Range (0, repetitiveItemsCommentsBad.Count)]);
			}
		} else {
			int randomGoodOrBad_ = Random.Range (1, 3);

			if (randomGoodOrBad_ == 1) {
				qualityCommentsTempGood.Add (newItemCommentsGood [Random.Range (0, newItemCommentsGood.Count)]);
			} else {
				qualityCommentsTempBad.Add (newItemCommentsBad [Random.Range (0, newItemCommentsBad.Count)]);
			}
		}

		//Decide which slowMotion comments will be used this round.
		if (GameManager.successfulSlowMotion == true) {
			int randomGoodOrBad_ = Random.Range (1, 3);

			if (randomGoodOrBad_ == 1) {
				qualityCommentsTempGood.Add (slowMotionCommentsGood [Random.Range (0, slowMotionCommentsGood.Count)]);
			} else {
				qualityCommentsTempBad.Add (slowMotionCommentsBad [Random.Range (0, slowMotionCommentsBad.Count)]);
			}
		}

		//Decide which trend comments will be used this round.
		if (GameManager.trendMultiplier > 1) {
			int randomGoodOrBad_ = Random.Range (1, 3);

			// The stricter threshold uses > 5. A run of 6 trending crushes gets the "lot" pool,
			// while a run of 5 falls back to the regular following pool.
			if (DataCollection.GetIntegerData (DataCollection.itemsTrendingCrushesInArow) > 5) {
				if (randomGoodOrBad_ == 1) {
					qualityCommentsTempGood.Add (followingLotTrendsCommentsGood [Random.Range (0, followingLotTrendsCommentsGood.Count)]);
				} else {
					qualityCommentsTempBad.Add (followingLotTrendsCommentsBad [Random.Range (0, followingLotTrendsCommentsBad.Count)]);
				}
			} else {
				
				if (randomGoodOrBad_ == 1) {
					qualityCommentsTempGood.Add (followingTrendsCommentsGood [Random.Range (0, followingTrendsCommentsGood.Count)]);
				} else {
					qualityCommentsTempBad.Add (followingTrendsCommentsBad [Random.Range (0, followingTrendsCommentsBad.Count)]);
				}
			}
		} else {
			int randomGoodOrBad_ = Random.Range (1, 3);

			// A non-trending run above 5 (6 or more) uses the never-following pool, and a run of 3
			// to 5 uses the not-following pool. A run of 0 to 2 adds nothing from this topic.
			if (DataCollection.GetIntegerData("amountOfNonTrendingCrushesInArow") > 5) {
				if (randomGoodOrBad_ == 1) {
					qualityCommentsTempGood.Add (neverFollowingTrendsCommentsGood [Random.Range (0, neverFollowingTrendsCommentsGood.Count)]);
				} else {
					qualityCommentsTempBad.Add (neverFollowingTrendsCommentsBad [Random.Range (0, neverFollowingTrendsCommentsBad.Count)]);
				}

			} else if (DataCollection.GetIntegerData("amountOfNonTrendingCrushesInArow") > 2) {

				if (randomGoodOrBad_ == 1) {
					qualityCommentsTempGood.Add (notFollowingTrendsCommentsGood [Random.Range (0, notFollowingTrendsCommentsGood.Count)]);
				} else {
					qualityCommentsTempBad.Add (notFollowingTrendsCommentsBad [Random.Range (0, notFollowingTrendsCommentsBad.Count)]);
				}
			}
		}

		//Decide which camera quality comment will be displayed this round.
		int cameraQualityViewer = (int)(Collection.cameraQualityViewerBase * Mathf.Pow(4,GameManager.currentCamInt));
		// More subscribers than the camera suits selects the poor-quality pools. The ratio decides
		// how poor: 5000 / 1600 = 3.125 is over 2.5, so the "really really bad" pool is used, and
		// 3000 / 1600 = 1.875 uses "really bad".
		if (GameManager.subscribers > cameraQualityViewer) {
			int randomGoodOrBad_ = Random.Range (1, 3);
			// Casting to float before dividing keeps the fraction. Integer division would turn
			// 3.125 into 3 and 1.875 into 1, which would move some cases into the wrong tier.
			float cameraQualityDifference_ = (float)GameManager.subscribers / cameraQualityViewer;

			if (cameraQualityDifference_ > 2.5f) {
				if (randomGoodOrBad_ == 1) {
					qualityCommentsTempGood.Add (reallyReallyBadCameraQualityCommentsGood [Random.Range (0, reallyReallyBadCameraQualityCommentsGood.Count)]);
				} else {
					qualityCommentsTempBad.Add (reallyReallyBadCameraQualityCommentsBad [Random.Range (0, reallyReallyBadCameraQualityCommentsBad.Count)]);
				}

			} else if (cameraQualityDifference_ > 1.5f) {
				if (randomGoodOrBad_ == 1) {
					qualityCommentsTempGood.Add (reallyBadCameraQualityCommentsGood [Random.Range (0, reallyBadCameraQualityCommentsGood.Count)]);
				} else {
					qualityCommentsTempBad.Add (reallyBadCameraQualityCommentsBad [Random.Range (0, reallyBadCameraQualityCommentsBad.Count)]);
				}

			} else {
				if (randomGoodOrBad_ == 1) {
					qualityCommentsTempGood.Add (badCameraQualityCommentsGood [Random.Range (0, badCameraQualityCommentsGood.Count)]);
				} else {
					qualityCommentsTempBad.Add (badCameraQualityCommentsBad [Random.Range (0, badCameraQualityCommentsBad.Count)]);
				}
			}
		} else {
			int randomGoodOrBad_ = Random.Range (1, 3);
			// In this branch the ratio is at most 1. Above 0.8 is "alright", above 0.4 is "good"
			// (1000 / 1600 = 0.625), and 0.4 or below is "excellent".
			float cameraQualityDifference_ = (float)GameManager.subscribers / cameraQualityViewer;

			if (cameraQualityDifference_ > 0.8f) {
				if (randomGoodOrBad_ == 1) {
					qualityCommentsTempGood.Add (alrightCameraQualityCommentsGood [Random.Range (0, alrightCameraQualityCommentsGood.Count)]);
				} else {
					qualityCommentsTempBad.Add (alrightCameraQualityCommentsBad [Random.Range (0, alrightCameraQualityCommentsBad.Count)]);
				}

			} else if (cameraQualityDifference_ > 0.4f) {
				if (randomGoodOrBad_ == 1) {
					qualityCommentsTempGood.Add (goodCameraQualityCommentsGood [Random.Range (0, goodCameraQualityCommentsGood.Count)]);
				} else {
					qualityCommentsTempBad.Add (goodCameraQualityCommentsBad [Random.Range (0, goodCameraQualityCommentsBad.Count)]);
				}

			} else {
				if (randomGoodOrBad_ == 1) {
					qualityCommentsTempGood.Add (excellentCameraQualityCommentsGood [Random.Range (0, excellentCameraQualityCommentsGood.Count)]);
				} else {
					qualityCommentsTempBad.Add (excellentCameraQualityCommentsBad [Random.Range (0, excellentCameraQualityCommentsBad.Count)]);
				}
			}
		}





		//Use the commets in the random quality order 
		int comment1GoodOrBad = Random.Range(1, 3);

		// The item bucket and the camera bucket each add one entry, so the two scratch lists
		// together hold at least two strings, but either list on its own can be empty. When the
		// side chosen by the coin flip is empty, the other list is used and comment1isGood is
		// flipped so the flag still matches the text shown.
		if (comment1GoodOrBad == 1) {
			comment1isGood = true;

			if (qualityCommentsTempGood.Count > 0) {
				comment1text.text = qualityCommentsTempGood [Random.Range (0, qualityCommentsTempGood.Count)];
			} else {
				comment1isGood = false;

				if (qualityCommentsTempBad.Count > 0) {
					comment1text.text = qualityCommentsTempBad [Random.Range (0, qualityCommentsTempBad.Count)];
				} else {
					comment1text.text = "This channel is ridiculous..";
				}
			}
		} else {
			comment1isGood = false;

			if (qualityCommentsTempBad.Count > 0) {
				comment1text.text = qualityCommentsTempBad [Random.Range (0, qualityCommentsTempBad.Count)];
			} else {
				comment1isGood = true;

				if (qualityCommentsTempGood.Count > 0) {
					comment1text.text = qualityCommentsTempGood [Random.Range (0, qualityCommentsTempGood.Count)];
				} else {
					comment1text.text = "Nice!";
				}
			}
		}


		//Next decide if comment 2 is a real or a fake comment.
		int comment2GoodOrBad = Random.Range(1, 3);
		comment2 = string.Empty;

		// The first argument of GetComment asks for a good comment when 1 is rolled. The second
		// argument is true only when the previous crush failed. The flag is set from the roll
		// itself, so it assumes GetComment returns text of the kind requested.
		if (comment2GoodOrBad == 1) {
			if (GameManager.successfulCrush == true) {
				comment2 = GameManager.currentObject.GetComponent<ItemScript> ().GetComment (true, false); //Get a good comment from an object that is the same quality as previously.
			} else {
				comment2 = GameManager.currentObject.GetComponent<ItemScript> ().GetComment (true, true); //Get a good comment from an object that has an alternative quality.
			}

			comment2isGood = true;
		} else {
			if (GameManager.successfulCrush == true) {
				comment2 = GameManager.currentObject.GetComponent<ItemScript> ().GetComment (false, false); //Get a bad comment from an object that is the same quality as previously.
			} else {
				comment2 = GameManager.currentObject.GetComponent<ItemScript> ().GetComment (false, true); //Get a bad comment from an object that has an alternative quality.
			}

			comment2isGood = false;
		}

		// Box 2 shows exactly the string returned by GetComment, which can be empty.
		comment2text.text = comment2;








		//Finally set comment 3 (by default this is always a spam comment).
		comment3isGood = false;
		// Spam is the default for box 3. Its flag is false, so disliking it is the correct answer
		// unless a later override replaces it.
		comment3 = spamComments[Random.Range(0, spamComments.Count)];
		comment3text.text = comment3;


		//If some reaction sound was selected previously, then its reaction comment is used for comment 3.
		if (SoundManager.selectedReactionCommentGood != null || SoundManager.selectedReactionCommentBad != null) { 
			if (comment1GoodOrBad == 1) {
				comment3isGood = true;
				comment3text.text = SoundManager.selectedReactionCommentGood;
			} else {
				comment3isGood = false;
				comment3text.text = SoundManager.selectedReactionCommentBad;
			}
		}


		//HANDLE SPECIAL CASE
		//If you lost a streak for the last object, then this one will be overwritten.
		if (GameManager.successfulCrush == false) {

			// A failed crush replaces any reaction text set above. The good or bad choice still
			// follows box 1's coin flip.
			if (comment1GoodOrBad == 1) {
				comment3isGood = true;
				comment3text.text = failedCrushCommentsGood [Random.Range (0, failedCrushCommentsGood.Count)
																									]; //Get a good comment if for comment saying that the previous object wasn't a success.
			} else {
				comment3isGood = false;
				comment3text.text = failedCrushCommentsBad [Random.Range (0, failedCrushCommentsBad.Count)]; //Get a bad comment if for comment saying that the previous object wasn't a success.
			}
		}


		//HANDLE SPECIAL CASE 2
		//If the previous object was sponsored.
		if (GameManager.sponsoredCrush == true) {

			// A sponsored crush runs after the failed-crush check, so when both apply, the
			// sponsored text and flag are the ones that remain.
			if (comment1GoodOrBad == 1) {
				comment3isGood = true;
				comment3text.text = sponsoredCrushCommentsGood [Random.Range (0, sponsoredCrushCommentsGood.Count)
																										]; //Get a good comment the the previous object was sponsored.
			} else {
				comment3isGood = false;
				comment3text.text = sponsoredCrushCommentsBad [Random.Range (0, sponsoredCrushCommentsBad.Count)]; //Get a bad comment the the previous object was sponsored.
			}
		}


		//HANDLE ANOTHER SPECIAL CASE
		//If this is before you have completed the tutorial, then the comments will be overwritten with some tutorial specific comments.
		if (GameManager.completedTutorial == false) {
			// The tutorial override runs last and overwrites all three texts and flags. The fixed
			// layout from the top of this method keeps these answers in the same slots each time:
			// like the top comment, dislike the other two.
			comment1isGood = true;
			comment2isGood = false;
			comment3isGood = false;

			comment1text.text = "Is this your first video? That's pretty good!";
			comment2text.text = "Haha this video is so bad I hope you uploaded it by accident..";
			comment3text.text = "Thumbs up if you're watching without socks!!1one";
		}
	}

	//If you liked the comment and it was a succes the you also created some subs.
	private int subsFromSuccessfulLike(bool success){
		// The reward is 4% of the subscribers gained, truncated, with a floor of 1. For example,
		// 120 gained gives 4.8, which becomes 4, and 10 gained gives 0.4, which becomes 0 and is
		// raised to 1. Only a successful rate adds the value to the stored subscribers-from-rates
		// total. Failed rates use it only to size their penalty.
		int returnInt = 0;

		returnInt = (int)(GameManager.gainedSubs * 0.04f);

		if (returnInt < 1) {
			returnInt = 1;
		}

		if (success == true) {
			DataCollection.dataInstance.AddData (DataCollection.commentsSubsFromCommentRates, returnInt);
		}

		return returnInt;
	}

	public void AddHappinessFromComment(){
		// Happiness rises by a quarter of the current streak. The handlers raise the streak before
		// calling this, so a streak of 6 adds 1.5. The result is capped at 100 and saved to
		// PlayerPrefs under "Happiness".
		float happinessDonation = PlayerPrefs.GetInt (DataCollection.commentsCurrentStreak) / 4f;

		GameManager.happiness += happinessDonation;

		if (GameManager.happiness >= 100) {
			GameManager.happiness = 100;
		}

		// The subscriber icons are refreshed after the clamp so that they never reflect a value
		// above 100.
		GameManager.gameInstance.UpdateSubIconsWithHappiness ();

		//Save happiness.
		PlayerPrefs.SetFloat ("Happiness", GameManager.happiness);
	}

	/// <summary>
	/// Handles a like on box 1. It first stops the pending "SubsWaitForX" coroutine on Collection
	/// and refreshes the subscriber display with the current count, so the change from this rate is
	/// applied on top of the current value.
	/// </summary>
	public void LikeComment1(){
		SoundManager.soundInstance.ClickSoundFunction ();

		GameManager.gameInstance.ChangeTopBarItemsToSelectedState (0);

		Collection.collectionInstance.StopCoroutine ("SubsWaitForX");
		GameManager.gameInstance.UpdateSubs (GameManager.subscribers, false, false);

		if (comment1isGood == true) {
			DataCollection.dataInstance.AddData (DataCollection.commentsTotalRates, 1);
			DataCollection.dataInstance.AddData (DataCollection.commentsTotalSuccessfulRates, 1);
			// The streak is raised before AddHappinessFromComment runs so that the new streak
			// feeds the happiness bonus.
			DataCollection.dataInstance.AddData (DataCollection.commentsCurrentStreak, 1);

			SoundManager.soundInstance.CorrectAnswerFunction ();
			commentBox1.SetTrigger ("Clicked");

			int subsFromTempLike_ = (subsFromSuccessfulLike (true));
			GameManager.gameInstance.AddAndSaveSubs (subsFromTempLike_);
			Collection.collectionInstance.AddSubsVisually (subsFromTempLike_);


			streakImageAnimator.SetTrigger ("Gain");
			SoundManager.soundInstance.StreakGainSoundFunction ();

			AddHappinessFromComment ();

			//New analytics.
			DataCollection.dataInstance.AddCorrectRateAnalytic();
			DataCollection.dataInstance.AddTotalRateAnalytic();
		} else {
			DataCollection.dataInstance.AddData (DataCollection.commentsTotalRates, 1);
			DataCollection.dataInstance.AddData (DataCollection.commentsTotalFailedRates, 1);

			SoundManager.soundInstance.WrongAnswerFunction ();
			commentBox1.SetTrigger ("ClickedWrong");

			int subsFromTempLike_ = (subsFromSuccessfulLike (false));
			// The streak is cleared to zero. The reward was already computed with false, so
			// nothing is added to the stored subscribers-from-rates total.
			DataCollection.dataInstance.ResetData (DataCollection.commentsCurrentStreak);

			// A wrong answer costs twice the reward: a reward of 3 means -6. The clamp keeps the
			// total from going below zero. With 4 subscribers, -6 becomes -4, which leaves 0.
			int subsToAdd = (-(subsFromTempLike_ * 2));

			if (Mathf.Abs (subsToAdd) > GameManager.subscribers) {
				subsToAdd = -GameManager.subscribers;
			}

			GameManager.gameInstance.AddAndSaveSubs (subsToAdd);
			Collection.collectionInstance.AddSubsVisually (subsToAdd);



			streakImageAnimator.SetTrigger ("Lose");
			SoundManager.soundInstance.StreakLoseSoundFunction ();

			//New analytics.
			DataCollection.dataInstance.AddWrongRateAnalytic();
			DataCollection.dataInstance.AddTotalRateAnalytic();
		}

		// In the tutorial, any answer, right or wrong, moves the tutorial forward.
		if (GameManager.completedTutorial == false) {
			GameManager.gameInstance.NextTutorialPhase ();
		}

		// Hides the hand guide for box 1. This runs for every click, whether or not the tutorial
		// is finished.
		GameManager.gameInstance.DisableCommentHandGuide1 ();

		UpdateStreakText ();

		commentsRatedThisRound++;

		// Runs after the streak has been updated, so the record check sees the streak as it stands
		// after this answer.
		DataCollection.dataInstance.HandleCommentRateRecord ();
	}
	/// <summary>
	/// Mirror of LikeComment1 for a dislike: the answer is correct when comment1isGood is false.
	/// Rewards, penalties, streak and tutorial handling are the same.
	/// </summary>
	public void DisikeComment1(){
		SoundManager.soundInstance.ClickSoundFunction ();

		GameManager.gameInstance.ChangeTopBarItemsToSelectedState (0);

		Collection.collectionInstance.StopCoroutine ("SubsWaitForX");
		GameManager.gameInstance.UpdateSubs (GameManager.subscribers, false, false);

		if (comment1isGood == false) {
			DataCollection.dataInstance.AddData (DataCollection.commentsTotalRates, 1);
			DataCollection.dataInstance.AddData (DataCollection.commentsTotalSuccessfulRates, 1);
			DataCollection.dataInstance.AddData (DataCollection.commentsCurrentStreak, 1);
			SoundManager.soundInstance.CorrectAnswerFunction ();
			commentBox1.SetTrigger ("Clicked");

			int subsFromTempLike_ = (subsFromSuccessfulLike (true));
			GameManager.gameInstance.AddAndSaveSubs (subsFromTempLike_);
			Collection.collectionInstance.AddSubsVisually (subsFromTempLike_);

			streakImageAnimator.SetTrigger ("Gain");
			SoundManager.soundInstance.StreakGainSoundFunction ();

			AddHappinessFromComment ();

			DataCollection.dataInstance.AddCorrectRateAnalytic();
			DataCollection.dataInstance.AddTotalRateAnalytic();
		} else {
			DataCollection.dataInstance.AddData (DataCollection.commentsTotalRates, 1);
			DataCollection.dataInstance.AddData (DataCollection.commentsTotalFailedRates, 1);

			SoundManager.soundInstance.WrongAnswerFunction ();

			commentBox1.SetTrigger ("ClickedWrong");

			int subsFromTempLike_ = (subsFromSuccessfulLike (false));
			DataCollection.dataInstance.ResetData (DataCollection.commentsCurrentStreak);

			int subsToAdd = (-(subsFromTempLike_ * 2));

			// Same penalty clamp as the like path: twice the reward, but never more than the
			// current subscriber count.
			if (Mathf.Abs (subsToAdd) > GameManager.subscribers) {
				subsToAdd = -GameManager.subscribers;
			}

			GameManager.gameInstance.AddAndSaveSubs (subsToAdd);
			Collection.collectionInstance.AddSubsVisually (subsToAdd);

			streakImageAnimator.SetTrigger ("Lose");
			SoundManager.soundInstance.StreakLoseSoundFunction ();

			DataCollection.dataInstance.AddWrongRateAnalytic();
			DataCollection.dataInstance.AddTotalRateAnalytic();
		}

		if (GameManager.completedTutorial == false) {
			GameManager.gameInstance.NextTutorialPhase ();
		}

		// The hand guide for box 1 is hidden after a dislike as well as a like.
		GameManager.gameInstance.DisableCommentHandGuide1 ();

		UpdateStreakText();

		commentsRatedThisRound++;

		DataCollection.dataInstance.HandleCommentRateRecord();
	}


	/// <summary>
	/// Like handler for box 2, correct when comment2isGood is true. It hides hand guide 2 instead
	/// of guide 1.
	/// </summary>
	public void LikeComment2(){
		SoundManager.soundInstance.ClickSoundFunction ();

		GameManager.gameInstance.ChangeTopBarItemsToSelectedState (0);

		Collection.collectionInstance.StopCoroutine ("SubsWaitForX");
		GameManager.gameInstance.UpdateSubs (GameManager.subscribers, false, false);

		if (comment2isGood == true) {
			DataCollection.dataInstance.AddData (DataCollection.commentsTotalRates, 1);
			DataCollection.dataInstance.AddData (DataCollection.commentsTotalSuccessfulRates, 1);
			DataCollection.dataInstance.AddData (DataCollection.commentsCurrentStreak, 1);
			SoundManager.soundInstance.CorrectAnswerFunction ();
			commentBox2.SetTrigger ("Clicked");

			int subsFromTempLike_ = (subsFromSuccessfulLike (true));
			GameManager.gameInstance.AddAndSaveSubs (subsFromTempLike_);
			Collection.collectionInstance.AddSubsVisually (subsFromTempLike_);

			streakImageAnimator.SetTrigger ("Gain");
			SoundManager.soundInstance.StreakGainSoundFunction ();

			AddHappinessFromComment ();

			DataCollection.dataInstance.AddCorrectRateAnalytic();
			DataCollection.dataInstance.AddTotalRateAnalytic();
		} else {
			DataCollection.dataInstance.AddData (DataCollection.commentsTotalRates, 1);
			DataCollection.dataInstance.AddData (DataCollection.commentsTotalFailedRates, 1);

			SoundManager.soundInstance.WrongAnswerFunction ();
			commentBox2.SetTrigger ("ClickedWrong");

			int subsFromTempLike_ = (subsFromSuccessfulLike (false));
			DataCollection.dataInstance.ResetData (DataCollection.commentsCurrentStreak);

			int subsToAdd = (-(subsFromTempLike_ * 2));

			// Caps the loss at the current subscriber count, as in the box 1 handlers.
			if (Mathf.Abs (subsToAdd) > GameManager.subscribers) {
				subsToAdd = -GameManager.subscribers;
			}

			GameManager.gameInstance.AddAndSaveSubs (subsToAdd);
			Collection.collectionInstance.AddSubsVisually (subsToAdd);


			streakImageAnimator.SetTrigger ("Lose");
			SoundManager.soundInstance.StreakLoseSoundFunction ();

			DataCollection.dataInstance.AddWrongRateAnalytic();
			DataCollection.dataInstance.AddTotalRateAnalytic();
		}

		if (GameManager.completedTutorial == false) {
			GameManager.gameInstance.NextTutorialPhase ();
		}

		// Box 2's handlers hide guide 2, matching the two guides that SelectComments hides once
		// the tutorial is complete.
		GameManager.gameInstance.DisableCommentHandGuide2 ();

		UpdateStreakText ();

		commentsRatedThisRound++;

		DataCollection.dataInstance.HandleCommentRateRecord();
	}
	/// <summary>
	/// Dislike handler for box 2, correct when comment2isGood is false. It also hides hand guide 2.
	/// </summary>
	public void DisikeComment2(){
		SoundManager.soundInstance.ClickSoundFunction ();

		GameManager.gameInstance.ChangeTopBarItemsToSelectedState (0);

		Collection.collectionInstance.StopCoroutine ("SubsWaitForX");
		GameManager.gameInstance.UpdateSubs (GameManager.subscribers, false, false);

		if (comment2isGood == false) {
			DataCollection.dataInstance.AddData (DataCollection.commentsTotalRates, 1);
			DataCollection.dataInstance.AddData (DataCollection.commentsTotalSuccessfulRates, 1);
			DataCollection.dataInstance.AddData (DataCollection.commentsCurrentStreak, 1);
			SoundManager.soundInstance.CorrectAnswerFunction ();

			int subsFromTempLike_ = (subsFromSuccessfulLike (true));
			commentBox2.SetTrigger ("Clicked");
			GameManager.gameInstance.AddAndSaveSubs (subsFromTempLike_);
			Collection.collectionInstance.AddSubsVisually (subsFromTempLike_);

			streakImageAnimator.SetTrigger ("Gain");
			SoundManager.soundInstance.StreakGainSoundFunction ();

			AddHappinessFromComment ();

			DataCollection.dataInstance.AddCorrectRateAnalytic();
			DataCollection.dataInstance.AddTotalRateAnalytic();
		} else {
			DataCollection.dataInstance.AddData (DataCollection.commentsTotalRates, 1);
			DataCollection.dataInstance.AddData (DataCollection.commentsTotalFailedRates, 1);

			SoundManager.soundInstance.WrongAnswerFunction ();
			int subsFromTempLike_ = (subsFromSuccessfulLike (false));
			DataCollection.dataInstance.ResetData (DataCollection.commentsCurrentStreak);
			commentBox2.SetTrigger ("ClickedWrong");

			int subsToAdd = (-(subsFromTempLike_ * 2));

			// Caps the loss at the current subscriber count, as in the other handlers.
			if (Mathf.Abs (subsToAdd) > GameManager.subscribers) {
				subsToAdd = -GameManager.subscribers;
			}

			GameManager.gameInstance.AddAndSaveSubs (subsToAdd);
			Collection.collectionInstance.AddSubsVisually (subsToAdd);


			streakImageAnimator.SetTrigger ("Lose");
			SoundManager.soundInstance.StreakLoseSoundFunction ();

			DataCollection.dataInstance.AddWrongRateAnalytic();
			DataCollection.dataInstance.AddTotalRateAnalytic();
		}

		if (GameManager.completedTutorial == false) {
			GameManager.gameInstance.NextTutorialPhase ();
		}

		GameManager.gameInstance.DisableCommentHandGuide2 ();

		UpdateStreakText ();

		commentsRatedThisRound++;

		DataCollection.dataInstance.HandleCommentRateRecord();
	}


	/// <summary>
	/// Like handler for box 3, correct when comment3isGood is true. By default that flag is false,
	/// so liking box 3 is correct only when one of the overrides in SelectComments set it to true.
	/// </summary>
	public void LikeComment3(){
		SoundManager.soundInstance.ClickSoundFunction ();

		GameManager.gameInstance.ChangeTopBarItemsToSelectedState (0);

		Collection.collectionInstance.StopCoroutine ("SubsWaitForX");
		GameManager.gameInstance.UpdateSubs (GameManager.subscribers, false, false);

		if (comment3isGood == true) {
			DataCollection.dataInstance.AddData (DataCollection.commentsTotalRates, 1);
			DataCollection.dataInstance.AddData (DataCollection.commentsTotalSuccessfulRates, 1);
			DataCollection.dataInstance.AddData (DataCollection.commentsCurrentStreak, 1);
			SoundManager.soundInstance.CorrectAnswerFunction ();

			int subsFromTempLike_ = (subsFromSuccessfulLike (true));
			commentBox3.SetTrigger ("Clicked");
			GameManager.gameInstance.AddAndSaveSubs (subsFromTempLike_);
			Collection.collectionInstance.AddSubsVisually (subsFromTempLike_);

			streakImageAnimator.SetTrigger ("Gain");
			SoundManager.soundInstance.StreakGainSoundFunction ();

			AddHappinessFromComment ();

			DataCollection.dataInstance.AddCorrectRateAnalytic();
			DataCollection.dataInstance.AddTotalRateAnalytic();
		} else {
			DataCollection.dataInstance.AddData (DataCollection.commentsTotalRates, 1);
			DataCollection.dataInstance.AddData (DataCollection.commentsTotalFailedRates, 1);

			SoundManager.soundInstance.WrongAnswerFunction ();

			int subsFromTempLike_ = (subsFromSuccessfulLike (false));
			DataCollection.dataInstance.ResetData (DataCollection.commentsCurrentStreak);
			commentBox3.SetTrigger ("ClickedWrong");

			int subsToAdd = (-(subsFromTempLike_ * 2));

			// Caps the loss at the current subscriber count, as in the other handlers.
			if (Mathf.Abs (subsToAdd) > GameManager.subscribers) {
				subsToAdd = -GameManager.subscribers;
			}

			GameManager.gameInstance.AddAndSaveSubs (subsToAdd);
			Collection.collectionInstance.AddSubsVisually (subsToAdd);


			streakImageAnimator.SetTrigger ("Lose");

			SoundManager.soundInstance.StreakLoseSoundFunction ();

			DataCollection.dataInstance.AddWrongRateAnalytic();
			DataCollection.dataInstance.AddTotalRateAnalytic();
		}

		if (GameManager.completedTutorial == false) {
			GameManager.gameInstance.NextTutorialPhase ();
		}

		// Box 3 has no hand guide, so this handler goes straight from tutorial handling to the
		// streak label.
		UpdateStreakText();

		commentsRatedThisRound++;

		DataCollection.dataInstance.HandleCommentRateRecord();
	}
	/// <summary>
	/// Dislike handler for box 3, correct when comment3isGood is false. That is the default answer
	/// for the spam comment.
	/// </summary>
	public void DisikeComment3(){
		SoundManager.soundInstance.ClickSoundFunction ();

		GameManager.gameInstance.ChangeTopBarItemsToSelectedState (0);

		Collection.collectionInstance.StopCoroutine ("SubsWaitForX");
		GameManager.gameInstance.UpdateSubs (GameManager.subscribers, false, false);

		if (comment3isGood == false) {
			DataCollection.dataInstance.AddData (DataCollection.commentsTotalRates, 1);
			DataCollection.dataInstance.AddData (DataCollection.commentsTotalSuccessfulRates, 1);
			DataCollection.dataInstance.AddData (DataCollection.commentsCurrentStreak, 1);
			SoundManager.soundInstance.CorrectAnswerFunction ();

			int subsFromTempLike_ = (subsFromSuccessfulLike (true));
			commentBox3.SetTrigger ("Clicked");
			GameManager.gameInstance.AddAndSaveSubs (subsFromTempLike_);
			Collection.collectionInstance.AddSubsVisually (subsFromTempLike_);

			streakImageAnimator.SetTrigger ("Gain");
			SoundManager.soundInstance.StreakGainSoundFunction ();

			AddHappinessFromComment ();

			DataCollection.dataInstance.AddCorrectRateAnalytic();
			DataCollection.dataInstance.AddTotalRateAnalytic();
		} else {
			DataCollection.dataInstance.AddData (DataCollection.commentsTotalRates, 1);
			DataCollection.dataInstance.AddData (DataCollection.commentsTotalFailedRates, 1);

			SoundManager.soundInstance.WrongAnswerFunction ();

			commentBox3.SetTrigger ("ClickedWrong");

			int subsFromTempLike_ = (subsFromSuccessfulLike (false));
			DataCollection.dataInstance.ResetData (DataCollection.commentsCurrentStreak);

			int subsToAdd = (-(subsFromTempLike_ * 2));

			// Caps the loss at the current subscriber count, as in the other handlers.
			if (Mathf.Abs (subsToAdd) > GameManager.subscribers) {
				subsToAdd = -GameManager.subscribers;
			}

			GameManager.gameInstance.AddAndSaveSubs (subsToAdd);
			Collection.collectionInstance.AddSubsVisually (subsToAdd);

			streakImageAnimator.SetTrigger ("Lose");

			SoundManager.soundInstance.StreakLoseSoundFunction ();

			DataCollection.dataInstance.AddWrongRateAnalytic();
			DataCollection.dataInstance.AddTotalRateAnalytic();
		}

		// Tutorial answers on box 3 also move the tutorial forward.
		if (GameManager.completedTutorial == false) {
			GameManager.gameInstance.NextTutorialPhase ();
		}

		UpdateStreakText();

		commentsRatedThisRound++;

		// This is the last step, after the round counter has been incremented, so the record check
		// sees this answer counted.
		DataCollection.dataInstance.HandleCommentRateRecord();
	}
}
