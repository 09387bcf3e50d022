/*
 * Maps the scrollbar's 0–1 value linearly onto minValue..maxValue seconds. It shows the result as
 * minutes and seconds and stores the whole seconds as the round length.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ScrollbarToText : MonoBehaviour {
	public GameObject textObject;
	public float minValue;
	public float maxValue;

	// Use this for initialization
	void Start () {
		UpdateTextWhenValueChanges ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void UpdateTextWhenValueChanges()
	{
		float newValue = gameObject.GetComponent<Scrollbar>().value;
		// Example: min 30, max 180 and value 0.5 give 105, shown as "1min 45sec".
		newValue = newValue * (maxValue - minValue) + minValue;

		TimeSpan t = TimeSpan.FromSeconds( newValue );
		string answer = string.Format("{0}min {1:00}sec", 
			(int)t.TotalMinutes, 
			t.Seconds);

		textObject.GetComponent<Text> ().text = answer;

		GameStatus.Instance.gameTimeDuration = (int)newValue;
	}
}
