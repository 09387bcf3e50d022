using UnityEngine;
using UnityEngine.UI;

public class PointCounter : MonoBehaviour {
	string prefixText;

	// Use this for initialization
	void Start () {
		prefixText = "Points: ";
		GetComponent<Text> ().text = prefixText + 0.ToString();
	}

	// Update is called once per frame
	void Update () {
	}

	public void OnGettingTheCorrectWord()
	{
		// Increments the stored round score, then shows the new value.
		uint score = ++(GameStatus.Instance.gameData.Points);
		GetComponent<Text> ().text = prefixText + score.ToString();
	}
}
