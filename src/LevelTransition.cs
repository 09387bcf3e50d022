using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

using System.Collections.Generic;

public class LevelTransition : MonoBehaviour {
	public Texture2D fadeOutTexture;
	public float fadeDuration = 0.8f;

	int drawDepth = -1000;
	float alpha = 1.0f;
	/// <summary>
	/// Starts at -1 with full alpha, so each scene opens by fading the black overlay out.
	/// </summary>
	int fadeDir = -1;
	bool bFinishedFading = false;

	bool bIsGoingToNextScene;
	string nextSceneStr;

	// Use this for initialization
	void Start () {
	}

	void OnGUI()
	{
		// OnGUI runs for several events a frame; the fade moves on the repaint event alone
		if ((bIsGoingToNextScene || !bFinishedFading) && Event.current.type == EventType.Repaint) {
			// Alpha moves by deltaTime/fadeDuration per frame; at 0.8 s a full fade takes 0.8
			// seconds.
			alpha += fadeDir / fadeDuration * Time.deltaTime;  
			alpha = Mathf.Clamp01 (alpha);   

			GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, alpha);

			// make the black texture render on top (drawn last)
			GUI.depth = drawDepth;

			// draw the black texture to the screen
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fadeOutTexture);

			// Fading is done once alpha is clamped to either end.
			bFinishedFading = (alpha == 0 || alpha == 1);

			// The scene only loads after the fade to full black completes, and is requested once.
			if (bFinishedFading && bIsGoingToNextScene && nextSceneStr != null) {
				SceneManager.LoadScene (nextSceneStr);
				nextSceneStr = null;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void LoadScene (string sceneName) {
		// Requests made while a fade is still running are ignored.
		if (bFinishedFading)
		{
			nextSceneStr = sceneName;
			StartCoroutine(ChangeLevel());
		}
	}

	IEnumerator ChangeLevel()
	{
		bFinishedFading = false;
		// Reversing the direction makes the overlay fade to opaque before the switch.
		fadeDir = 1; // fade in
		bIsGoingToNextScene = true;

		yield return new WaitForSeconds (0);
	}

	public void GenerateCurrWordList(bool bForRematch)
	{
		// A rematch keeps the last round's data for "previous" comparisons; a fresh start clears
		// it.
		GameStatus.Instance.gameDataPrevious = bForRematch ? GameStatus.Instance.gameData : null;
		GameStatus.Instance.gameData = new SummaryData ();
		GameStatus.Instance.currWordList = new List<CategoryWordPair>();
		// No categories means a custom-phrase game; for a rematch the phrase is copied forward,
		// otherwise the caller adds it.
		if (GameStatus.Instance.currCategoryList.Count == 0)
		{
			if (bForRematch)
			{
				// we're assuming for this code, that we're dealing with the rematch and custom word choice, just to be safe
				// should be safe, since we're only show this for the 'custom words' game mode
				GameStatus.Instance.gameData.CustomPhrase = GameStatus.Instance.gameDataPrevious.CustomPhrase;
				GameStatus.Instance.currWordList.Add(GameStatus.Instance.gameData.CustomPhrase);
			}
		}
		else
		{
			// Populate this list based on which categories are selected
			foreach (string catKeyword in GameStatus.Instance.currCategoryList) 
			{
				List<string> wordList;
				// Unknown category keywords are skipped silently, adding no words.
				if (GameStatus.Instance.wordDatabase.TryGetValue (catKeyword, out wordList)) 
				{
					foreach (string word in wordList) 
					{
						GameStatus.Instance.currWordList.Add (new CategoryWordPair(word, catKeyword));
					}
				}
			}
		}
	}
}
