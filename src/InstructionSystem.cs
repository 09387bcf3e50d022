/*
 * Shows one instruction panel at a time and highlights the matching category button.
 * Instruction-tagged panels are sorted by the last character of their names, and each is paired
 * with the category-tagged button whose name starts with the same four characters. Touches and
 * mouse drags, with the mouse turned into a synthetic touch, feed a single swipe handler. The
 * swipe handler steps currentActiveInstrIndex back or forward through the panels. fingerStart,
 * fingerEnd and swipedOnce carry the swipe state across frames.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class InstructionSystem: MonoBehaviour {
	List<GameObject> instrObjs;
	GameObject[] buttonObjs;

	Color onColor;
	Color offColor;

	/// <summary>
	/// Orders objects by the last character of their name alone, so a name ending in '1' sorts
	/// before one ending in '3'. An empty name compares as equal to anything.
	/// </summary>
	public class GameObjCompByStr : IComparer<GameObject>
	{
		public int Compare(GameObject left, GameObject right)
		{
			if (left.name.Length == 0 || right.name.Length == 0)
				return 0;
			// Only look at last character
			return (left.name[left.name.Length-1]).CompareTo (right.name[right.name.Length-1]);
		}
	}

	int currentActiveInstrIndex;

	Vector2 fingerStart = Vector2.zero;
	Vector2 fingerEnd = Vector2.zero;
	bool swipedOnce = false;

	Vector3 lastMousePosition = Vector3.zero;

	// Use this for initialization
	void Start () {
		buttonObjs = GameObject.FindGameObjectsWithTag ("category");
		GameObject[] orderedButtonObjs = new GameObject[buttonObjs.Length];

		// W, S, C, G (Word Click, Settings Click, Categories Click, etch)
		onColor = ConvertColor.Convert(120, 120, 120, 255);
		// The first found button's current color is used as the unhighlighted color for every
		// button.
		offColor = buttonObjs[0].GetComponent<Image> ().color; 

		GameObject[] unorderedInstrObjs = GameObject.FindGameObjectsWithTag ("instructions");
		instrObjs = new List<GameObject> ();
		foreach(GameObject io in unorderedInstrObjs)
		{
			instrObjs.Add (io);
		}

		GameObjCompByStr compGameObj = new GameObjCompByStr();
		instrObjs.Sort (compGameObj);

		// After this loop, buttonObjs[i] is the highlight for instrObjs[i]. Both names need at
		// least four characters for Substring.
		for (int i = 0; i < instrObjs.Count; i++) {
			for(int j = 0; j < buttonObjs.Length; j++)
			{
				if (instrObjs [i].name.Substring (0, 4) == buttonObjs [j].name.Substring (0, 4))
				{
					orderedButtonObjs[i] = buttonObjs [j];
					break;
				}
			}
		}

		buttonObjs = orderedButtonObjs;

		ShowInstruction ("InstructionText");
	}

	void Update ()
	{
		foreach (Touch touch in Input.touches) {
			HandleTouch (touch);
		}

		// Mouse input is wrapped as a touch with fixed fingerId 10 so HandleTouch serves both
		// inputs. Button-down gives Began, a per-frame move longer than one unit gives Moved, and
		// anything else gives Stationary.
		if (Input.GetMouseButton (0)) {
			Touch thisTouch = new Touch ();
			thisTouch.fingerId = 10;
			thisTouch.position = Input.mousePosition;
			thisTouch.deltaTime = Time.deltaTime;
			thisTouch.deltaPosition = Input.mousePosition - lastMousePosition;

			if (Input.GetMouseButtonDown(0))
				thisTouch.phase = TouchPhase.Began;
			else if (thisTouch.deltaPosition.sqrMagnitude > 1.0f)
				thisTouch.phase = TouchPhase.Moved;
			else
				thisTouch.phase = TouchPhase.Stationary;
			thisTouch.tapCount = 1;
			HandleTouch (thisTouch);
		} else if (Input.GetMouseButtonUp (0)) {
			Touch thisTouch = new Touch ();
			thisTouch.fingerId = 10;
			thisTouch.position = Input.mousePosition;
			thisTouch.deltaTime = Time.deltaTime;
			thisTouch.deltaPosition = Vector2.zero;
			thisTouch.phase = TouchPhase.Ended;
			thisTouch.tapCount = 1;
			HandleTouch (thisTouch);
		}
		// Saved every frame so that next frame's deltaPosition covers exactly one frame of mouse
		// movement.
		lastMousePosition = Input.mousePosition;
	}

	/// <summary>
	/// A swipe fires only once per press. When the horizontal distance from the press point passes
	/// 80 pixels, the panel changes, and swipedOnce blocks further steps until Ended resets it.
	/// Example: a press at x=100 dragged to x=190 gives 90 &gt; 80, which is a rightward swipe, so
	/// the previous panel is shown.
	/// </summary>
	void HandleTouch(Touch touch)
	{
		switch (touch.phase) {
		case TouchPhase.Began:
			fingerStart = touch.position;
			fingerEnd = touch.position;
			break;
		case TouchPhase.Moved:
			if (!swipedOnce) {
				fingerEnd = touch.position;
				if (System.Math.Abs (fingerStart.x - fingerEnd.x) > 80f) {
					bool swipedRight = fingerEnd.x - fingerStart.x > 0;
					ShowNextInstruction (swipedRight);
					swipedOnce = true;
				}
			}
			break;
		case TouchPhase.Ended:
			fingerStart = Vector2.zero;
			fingerEnd = Vector2.zero;
			swipedOnce = false;
			break;
		}
	}

	/// <summary>
	/// If no panel has this name, indexFound stays 0 and the first panel is shown.
	/// </summary>
	public void ShowInstruction(string objName)
	{
		int indexFound = 0;
		for (int i = 0; i < instrObjs.Count; i++) {
			GameObject instrObj = instrObjs [i];
			if (instrObj.name == objName) {
				indexFound = i;
				break;
			}
		}
		ShowInstruction (indexFound);
	}

	public void ShowInstruction(int indexToBeActive)
	{
		// Clamped to the valid range: with 5 panels, 7 becomes 4 and -1 becomes 0.
		indexToBeActive = System.Math.Min (indexToBeActive, instrObjs.Count - 1);
		indexToBeActive = System.Math.Max (indexToBeActive, 0);

		for (int i = 0; i < instrObjs.Count; i++) {
			GameObject instrObj = instrObjs [i];
			bool bActive = (indexToBeActive == i);
			instrObj.SetActive (bActive);
			// Requires at least as many entries in buttonObjs as there are panels.
			buttonObjs [i].GetComponent<Image> ().color = bActive ? onColor : offColor;
		}

		currentActiveInstrIndex = indexToBeActive;
	}

	void ShowNextInstruction(bool swipedRight)
	{
		// Swiping right goes to the previous panel and swiping left to the next. The clamp stops
		// the index at the first and last panels.
		int change = swipedRight ? -1 : 1;
		int indexToBeActive = currentActiveInstrIndex + change;
		indexToBeActive = System.Math.Min (indexToBeActive, instrObjs.Count - 1);
		indexToBeActive = System.Math.Max (indexToBeActive, 0);

		ShowInstruction (indexToBeActive);
	}
}
