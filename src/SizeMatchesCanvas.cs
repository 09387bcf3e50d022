/*
 * Resizes this object's RectTransform once, at start, to the width and height of the object named
 * Canvas, keeping its current anchors.
 */
using UnityEngine;

public class SizeMatchesCanvas : MonoBehaviour {
	GameObject canvasObject;

	// Use this for initialization
	void Start () {
		canvasObject = GameObject.Find ("Canvas");
		RectTransform canvasRect = canvasObject.GetComponent<RectTransform> ();
		this.gameObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, canvasRect.rect.width);
		this.gameObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, canvasRect.rect.height);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
