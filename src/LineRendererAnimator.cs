/*
 * Animates a LineRenderer drawing itself vertex by vertex. The authored positions are saved at
 * start and the line is cut to one point. StartAnimating then grows the line at
 * NumLineVertsDrawnPerSec, sliding the tip along the current segment. Once the whole line shows, a
 * quarter-second pause resets it and calls Pass or Got It on the GuessPhrase WordRandomPicker,
 * chosen by bCancelWord.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

public class LineRendererAnimator : MonoBehaviour {

	LineRenderer myLine;
	Vector3[] savedLineVerts;
	int numLineVerts;

	float numLineVertsDrawn = 1;
	public float NumLineVertsDrawnPerSec = 1;
	int animationState;

	WordRandomPicker wordScript;
	public bool bCancelWord;

	// Use this for initialization
	void Start () {
		myLine = GetComponent<LineRenderer> ();
		numLineVerts = myLine.numPositions;

		savedLineVerts = new Vector3[numLineVerts];
		myLine.GetPositions(savedLineVerts);
		myLine.numPositions = 1;

		wordScript = GameObject.Find ("GuessPhrase").GetComponent<WordRandomPicker> ();
	}

	// Update is called once per frame
	void Update () {
		if (animationState == 1)
		{
			numLineVertsDrawn += NumLineVertsDrawnPerSec * Time.deltaTime;
			if (((int)numLineVertsDrawn) >= numLineVerts)
			{
				StartCoroutine (WaitToShowNextWord ());
			}
			else
			{
				if( Mathf.CeilToInt(numLineVertsDrawn) > myLine.numPositions )
				{
					myLine.SetPosition (myLine.numPositions-1, savedLineVerts[myLine.numPositions-1]);
					myLine.numPositions++;
				}

				// numLineVertsDrawn is fractional. At 2.4, three positions exist: vertices 0 and 1
				// are fixed, and the third sits 40% of the way from saved vertex 1 to saved vertex
				// 2.
				float segmentFraction = numLineVertsDrawn - ((int)numLineVertsDrawn);
				int indexToInterp = myLine.numPositions - 2;
				Vector3 posToSet = savedLineVerts[indexToInterp] + 
					(savedLineVerts[indexToInterp+1] - savedLineVerts[indexToInterp]) * segmentFraction;
				myLine.SetPosition (indexToInterp+1, posToSet);
			}
		}
	}

	IEnumerator WaitToShowNextWord()
	{
		// State 2 stops Update from starting this coroutine again on every frame while it waits.
		animationState = 2;
		numLineVertsDrawn = numLineVerts;
		myLine.SetPosition (myLine.numPositions-1, savedLineVerts[myLine.numPositions-1]);

		yield return new WaitForSeconds (0.25f);

		animationState = 0;
		myLine.numPositions = 1;
		
		if( bCancelWord )
			wordScript.OnClickPass ();
		else
			wordScript.OnClickGotIt ();
	}

	public void StartAnimating()
	{
		if (animationState == 0) {
			animationState = 1;
			numLineVertsDrawn = 1;
			myLine.numPositions = 1;
		}
	}
}
