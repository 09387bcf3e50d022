/*
 * Turns a category toggle into a highlighted button and reports each on/off flip to the
 * WordGenerator on GameStatusCategory, which keeps the selected-category count.
 */
using UnityEngine;
using UnityEngine.UI;

public class CategorySelector : MonoBehaviour {
	GameObject categoryManager;
	Toggle toggleButton;

	Color onColor;
	Color offColor;

	// Use this for initialization
	void Start () {
		categoryManager = GameObject.Find ("GameStatusCategory");
		toggleButton = this.GetComponent<Toggle> ();
		toggleButton.isOn = false;

		onColor = ConvertColor.Convert (150, 200, 255);
		// The image's starting color becomes the off color, so deselecting restores its editor-set
		// look.
		offColor = this.GetComponent<Image> ().color;
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void OnValueChange ()
	{
		this.GetComponent<Image>().color = toggleButton.isOn ? onColor : offColor;
		categoryManager.GetComponent<WordGenerator> ().ChangeNumCategoriesSelected (toggleButton.isOn ? 1 : -1);
	}

}
