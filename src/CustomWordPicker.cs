/*
 * Drives the custom-phrase screen. The Start button stays disabled until the phrase field has
 * text. Starting the game switches GameStatus to custom mode and seeds the word list with the
 * typed phrase and its category as the only entry.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class CustomWordPicker : MonoBehaviour {
	GameObject startButton;

	GameObject categoryField;

	// Use this for initialization
	void Start () {
		startButton = GameObject.Find ("StartButton");
		startButton.GetComponent<Button> ().interactable = false;

		categoryField = GameObject.Find ("CustomCatField");
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void ChangeInCustomPhrase ()
	{
		startButton.GetComponent<Button> ().interactable = (this.GetComponent<InputField> ().text.Length > 0);
	}

	public void GoingToStartGame ()
	{
		GameStatus gameStatus = GameStatus.Instance;
		gameStatus.bIsCustomWordGame = true;
		gameStatus.currCategoryList = new List<string> ();
		// With an empty category list and no rematch, this call resets gameData and leaves
		// currWordList empty. The custom phrase must therefore be stored and added after it, or
		// the reset would wipe it.
		GameObject.Find ("LevelTransitioner").GetComponent<LevelTransition> ().GenerateCurrWordList (false);

		gameStatus.gameData.CustomPhrase = new CategoryWordPair(this.GetComponent<InputField> ().text, categoryField.GetComponent<InputField>().text);
		gameStatus.currWordList.Add (gameStatus.gameData.CustomPhrase);
	}
}
