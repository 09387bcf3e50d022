/*
 * Fills one summary-screen label from GameStatus, choosing what to show by this object's own name,
 * so the same script can sit on several labels. Custom-word games hide the word-count and timing
 * rows and reuse the passed row for the time taken to guess the phrase. Normal games show points,
 * passes, and the fastest and slowest words. Any game appends the previous round's figures when a
 * rematch kept them.
 */
using UnityEngine;
using UnityEngine.UI;

public class SummaryInfo : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if (GameStatus.Instance.bIsCustomWordGame) 
		{
			string[] customStrTextToDisable = new string[] { "NumWordsText", "ShortestTimeText", "SlowestTimeText" };
			foreach (string strEntry in customStrTextToDisable) 
			{
				GameObject objToDisable = GameObject.Find(strEntry);
				// GameObject.Find returns null for inactive objects, so each hide is guarded; a
				// label already hidden by another instance is skipped.
				if (objToDisable) 
				{
					objToDisable.SetActive (false);
				}
			}

			// some standard ones, alter them
			GameObject.Find("NumPassedText").GetComponent<Text>().text = "Time Took To Get It";

			switch (this.name) {
			case "NumWordsTextStr":
			case "ShortestTimeTextStr":
			case "SlowestTimeTextStr":
				this.gameObject.SetActive (false);
				break;

			case "NumPassedTextStr":
				{
					string txt = "Did not get it...";
					SummaryData.WordAndTimeTaken fastestWord = GameStatus.Instance.gameData.FastestWord;
					// Points above zero means the phrase was guessed, so FastestWord holds its
					// time; otherwise the "Did not get it" text stays.
					if( GameStatus.Instance.gameData.Points > 0 )
					{
						txt = string.Format ("{0} sec", fastestWord.TimeTaken.ToString("0.0"));
						if (GameStatus.Instance.gameDataPrevious != null)
						{
							txt += string.Format (" (previous: {0} sec)", GameStatus.Instance.gameDataPrevious.FastestWord.TimeTaken.ToString("0.0"));
						}
					}
					this.GetComponent<Text> ().text = txt;
				}
				break;

			default:
				break;
			}
		} 
		else
		{
			switch (this.name) {
			case "NumWordsTextStr":
				this.GetComponent<Text> ().text = GameStatus.Instance.gameData.Points.ToString ();
				if( GameStatus.Instance.gameDataPrevious != null )
				{
					this.GetComponent<Text> ().text += " (previous : " + GameStatus.Instance.gameDataPrevious.Points.ToString () + ")";
				}
				break;

			case "NumPassedTextStr":
				this.GetComponent<Text> ().text = GameStatus.Instance.gameData.NumPassed.ToString ();
				if( GameStatus.Instance.gameDataPrevious != null )
				{
					this.GetComponent<Text> ().text += " (previous : " + GameStatus.Instance.gameDataPrevious.NumPassed.ToString () + ")";
				}
				break;
				
			case "ShortestTimeTextStr":
				{
					string txt = "Did not get any words at all...";
					SummaryData.WordAndTimeTaken fastestWord = GameStatus.Instance.gameData.FastestWord;
					// With no correct word, FastestWord still holds its float.MaxValue starting
					// time, so the time is shown only when Points is above zero.
					if( GameStatus.Instance.gameData.Points > 0 )
					{
						txt = string.Format ("{0} \nin {1} seconds", fastestWord.Word, fastestWord.TimeTaken.ToString("0.0"));
						txt = txt.Replace ("\n", System.Environment.NewLine);
					}
					this.GetComponent<Text> ().text = txt;
				}
				break;

			case "SlowestTimeTextStr":
				{
					string txt = "Error";
					SummaryData.WordAndTimeTaken slowestWord = GameStatus.Instance.gameData.SlowestWord;
					// SlowestWord.Word stays null until some word has been timed. The seconds are
					// rounded up, so 4.2 shows as 5.
					if( slowestWord.Word != null )
					{
						txt = string.Format ("{0} \ntook {1} seconds, to {2}", 
							slowestWord.Word, 
							System.Math.Ceiling(slowestWord.TimeTaken).ToString("0"),
							slowestWord.bGotIt ? "Get It" : "Pass on it");
						txt = txt.Replace ("\n", System.Environment.NewLine);
					}
					this.GetComponent<Text> ().text = txt;
				}
				break;
				
			default:
				break;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
