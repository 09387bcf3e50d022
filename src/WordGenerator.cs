using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class WordGenerator : MonoBehaviour {
	public int numCategoriesSelected;
	int maxNumCategories;

	GameObject[] categoryButtonObjects;
	GameObject startButton;

	// Use this for initialization
	void Start () {
		categoryButtonObjects = GameObject.FindGameObjectsWithTag ("category");
		numCategoriesSelected = 0;
		maxNumCategories = categoryButtonObjects.Length;

		startButton = GameObject.Find ("StartButton");
		startButton.GetComponent<Button> ().interactable = false;
		// Runs once with no change just to set the initial count text.
		ChangeNumCategoriesSelected (0);
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void ChangeNumCategoriesSelected(int changeValue)
	{
		// Countdown the number of selections
		numCategoriesSelected += changeValue;

		// change the display text
		string displayText = numCategoriesSelected.ToString () + " / " + maxNumCategories.ToString() + " Categories";
		GameObject numCategoryObj = GameObject.Find ("NumCategoryText");
		if( numCategoryObj )
		{
			numCategoryObj.GetComponent<Text> ().text = displayText;
		}

		// Set the start button active or not
		startButton.GetComponent<Button> ().interactable = (numCategoriesSelected > 0);
	}

	public void GoingToStartGame ()
	{
		GameStatus gameStatus = GameStatus.Instance;
		gameStatus.bIsCustomWordGame = false;
		gameStatus.currCategoryList = new List<string> ();

		// Grab all the toggle object references, and see which ones are true
		foreach (GameObject catButtonObj in categoryButtonObjects) 
		{
			if( !catButtonObj.GetComponent<Toggle>().isOn )
				continue;

			// Keywords are the button labels in lower case, and must match wordDatabase keys.
			string catKeyword = catButtonObj.GetComponentInChildren<Text> ().text.ToLower ();
			gameStatus.currCategoryList.Add (catKeyword);
		}

		GameObject.Find ("LevelTransitioner").GetComponent<LevelTransition> ().GenerateCurrWordList (false);
	}
}
