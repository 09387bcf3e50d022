/*
 * Runs a guessing round. Each word is drawn at random from GameStatus.currWordList and then
 * removed, so none repeats, and a per-word timer runs while the round is on. Got It and Pass
 * record points or passes plus fastest/slowest stats in gameData before drawing the next word. An
 * empty list, the Timer, or a forced end all go through SetEndOfGameRound, which swaps the buttons
 * for Continue and shows the reason.
 */
using UnityEngine;
using UnityEngine.UI;

public class WordRandomPicker : MonoBehaviour {
	GameObject pointsObject;
	GameObject continueObject;
	Text currCategoryText;

	System.Random rnd;

	float currWordTimer; // re: How long the current word has been up
	/// <summary>
	/// Once set, Update, OnClickGotIt and OnClickPass do nothing, which freezes the per-word timer.
	/// </summary>
	public bool bGameRoundEnded;

	// Use this for initialization
	void Start () {
		pointsObject = GameObject.Find ("PointsText");
		continueObject = GameObject.Find ("ContinueButton");
		continueObject.SetActive (false); // turn this off

		currCategoryText = GameObject.Find ("GuessPhraseCategory").GetComponent<Text> ();

		rnd = new System.Random ();

		GetComponent<Text> ().text = string.Empty;
		GetNextWord ();

		currWordTimer = 0f;
	}

	// Update is called once per frame
	void Update () {
		if (bGameRoundEnded)
			return;
		
		currWordTimer += Time.deltaTime;
	}

	void GetNextWord()
	{
		GameStatus gameStatus = GameStatus.Instance;

		// Check to see if we're out of words instead
		if( gameStatus.currWordList.Count == 0 )
		{
			SetEndOfGameRound( EndGameReason.OUT_OF_WORDS );
			return;
		}

		// Pick a random keyword in this list
		int iRndIndex = rnd.Next (0, gameStatus.currWordList.Count);
		GetComponent<Text>().text = gameStatus.currWordList[iRndIndex].word;
		currCategoryText.text = gameStatus.currWordList [iRndIndex].category;
		gameStatus.currWordList.RemoveAt(iRndIndex);
	}

	public void OnClickGotIt()
	{
		if (bGameRoundEnded)
			return;

		pointsObject.GetComponent<PointCounter> ().OnGettingTheCorrectWord ();

		// Check Fastest / Slowest stats
		GameStatus.Instance.gameData.CheckWordForFatestSlowestStats (GetComponent<Text> ().text, currWordTimer, true);
		currWordTimer = 0f;

		GetNextWord ();
	}

	public void OnClickPass()
	{
		if (bGameRoundEnded)
			return;

		GameStatus.Instance.gameData.NumPassed++;

		// Check Fastest / Slowest stats
		GameStatus.Instance.gameData.CheckWordForFatestSlowestStats (GetComponent<Text> ().text, currWordTimer, false);
		currWordTimer = 0f;

		GetNextWord ();
	}

	public enum EndGameReason {OUT_OF_TIME, OUT_OF_WORDS, FORCE_END_ROUND};
	public void SetEndOfGameRound(EndGameReason reason)
	{
		continueObject.SetActive (true);
		GameObject.Find("GotItButton").SetActive (false);
		GameObject.Find("PassButton").SetActive (false);

		bGameRoundEnded = true;

		// Check Fastest / Slowest stats
		GameStatus.Instance.gameData.CheckWordForFatestSlowestStats (GetComponent<Text> ().text, currWordTimer, false);
		currWordTimer = 0f;

		string endText = string.Empty;
		switch (reason) {
		case EndGameReason.OUT_OF_TIME:
			endText = "Time's Up!!!";
			break;

		case EndGameReason.OUT_OF_WORDS:
			endText = "No More Words Left!";
			break;

		case EndGameReason.FORCE_END_ROUND:
			// Elapsed time is the configured duration minus the Timer's remaining time; for
			// example, 60 − 12.5 shows 47.50 seconds.
			endText = "Round Ended!\n(Duration: " + (GameStatus.Instance.gameTimeDuration - GameObject.Find ("TimerText").GetComponent<Timer> ().timeLeft).ToString ("0.00") + " seconds)";
			break;

		default:
			break;
		}

		GetComponent<Text> ().text = endText;
		currCategoryText.text = string.Empty;
	}
}
