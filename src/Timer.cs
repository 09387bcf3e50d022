/*
 * Counts the round down from the configured duration and shows the remaining seconds, with two
 * decimals below ten. At zero it ends the round through WordRandomPicker, and it stops counting
 * once the round has ended.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {
	WordRandomPicker wordPicker;

	public float timeLeft;

	string prefixText;

	// Use this for initialization
	void Start () {
		wordPicker = GameObject.Find ("GuessPhrase").GetComponent<WordRandomPicker>();

		prefixText = "Time: ";
		timeLeft = GameStatus.Instance.gameTimeDuration;
	}
	
	// Update is called once per frame
	void Update () {
		if (wordPicker.bGameRoundEnded)
			return;

		// Clamped at zero so the display never goes negative. Once the end call sets
		// bGameRoundEnded, the early return stops this from repeating.
		timeLeft = Mathf.Max (0, timeLeft - Time.deltaTime);

		string formatPrefix = "0.0";
		if( timeLeft < 10 )
			formatPrefix = "0.00";

		gameObject.GetComponent<Text> ().text = prefixText + timeLeft.ToString (formatPrefix);
		if (timeLeft <= 0)
			wordPicker.SetEndOfGameRound (WordRandomPicker.EndGameReason.OUT_OF_TIME);
	}

	public void ForceEndRound()
	{
		wordPicker.SetEndOfGameRound (WordRandomPicker.EndGameReason.FORCE_END_ROUND);
	}
}
