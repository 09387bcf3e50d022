// The host's part of the engine: builds each scene with the objects the scripts look up, wired as the
// scene wires them, and turns typed commands into frames of the engine stand-in.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Host keeps all its state in static fields: sceneName here, and the objects and coroutines in
/// PlayerLoop. One process therefore runs one game at a time.
/// </summary>
public static class Host {
	// Every frame is this long, in seconds
	public const float FrameStep = 0.02f;
	/// <summary>
	/// BuildScene sets this to the scene being built. Show prints it first, and tests read it to
	/// see whether a scene change has landed.
	/// </summary>
	public static string sceneName;

	public static void Start () {
		// The builder must be set before Load, because Load calls it. Load also destroys the
		// current objects, so calling Start again begins from a new Menu while GameStatus.Instance
		// keeps its fields.
		PlayerLoop.buildScene = BuildScene;
		PlayerLoop.Load ("Menu");
	}

	const string Usage = "commands: click NAME, type NAME TEXT, slide NAME VALUE, swipe DX, wait SECONDS";

	public static void Run (string command) {
		// The command splits into at most three parts, so spaces stay in the text: "type
		// PhraseField Walking the dog" gives words[2] "Walking the dog", and "type PhraseField"
		// leaves text empty, which clears the field.
		string[] words = command.Trim ().Split (' ', 3);
		// A lone word such as "wait", or a blank line, prints the usage and runs no frame.
		if (words.Length < 2) {
			Console.WriteLine (Usage);
			return;
		}
		string text = words.Length > 2 ? words[2] : "";
		switch (words[0]) {
		case "click":
			// Clicks, typing and sliding run as the frame's input events, after the Start calls
			// and before Update, so scripts react to them within that same frame.
			PlayerLoop.Frame (FrameStep, () => Click (words[1]));
			break;

		case "type":
			PlayerLoop.Frame (FrameStep, () => {
				InputField field = Find<InputField> (words[1]);
				if (field != null) {
					field.text = text;
					// The stub's fields raise no event when set, so each change is followed by
					// invoking the listeners by hand.
					field.onValueChanged.Invoke ();
				}
			});
			break;

		case "slide":
			PlayerLoop.Frame (FrameStep, () => {
				Scrollbar bar = Find<Scrollbar> (words[1]);
				if (bar != null) {
					// The value is parsed with the invariant culture, so "0.25" reads the same
					// whatever the machine's locale.
					bar.value = float.Parse (text, CultureInfo.InvariantCulture);
					bar.onValueChanged.Invoke ();
				}
			});
			break;

		case "swipe":
			// A swipe runs its own six frames rather than the single frame the other commands use.
			Swipe (float.Parse (words[1], CultureInfo.InvariantCulture));
			break;

		case "wait":
			// Seconds become whole frames of FrameStep, rounded: "wait 1" runs 50 frames and "wait
			// 0.7" runs 35, while a negative time runs none.
			int frames = (int)Math.Round (double.Parse (words[1], CultureInfo.InvariantCulture) / FrameStep);
			for (int i = 0; i < frames; i++)
				PlayerLoop.Frame (FrameStep);
			break;

		default:
			Console.WriteLine (Usage);
			break;
		}
	}

	// The scene's name, then a line for each active object that shows something
	public static string Show () {
		string screen = "[" + sceneName + "]";
		// Objects are listed in the order the scene made them. Inactive objects, and children of
		// inactive parents, are left out.
		foreach (GameObject obj in PlayerLoop.objects) {
			if (!obj.activeInHierarchy)
				continue;
			List<string> shown = new List<string> ();
			// Both Environment.NewLine and a bare newline in a label become " / ", so a two-line
			// text shows on one line on any platform.
			Text label = obj.GetComponent<Text> ();
			if (label != null)
				shown.Add ("\"" + label.text.Replace (Environment.NewLine, "\n").Replace ("\n", " / ") + "\"");
			Button button = obj.GetComponent<Button> ();
			// A clickable button adds nothing here, so its line shows only its label.
			if (button != null && !button.interactable)
				shown.Add ("not clickable");
			Toggle toggle = obj.GetComponent<Toggle> ();
			if (toggle != null)
				shown.Add (toggle.isOn ? "on" : "off");
			Image image = obj.GetComponent<Image> ();
			if (image != null)
				shown.Add ("colour " + ToByte (image.color.r) + "," + ToByte (image.color.g) + "," + ToByte (image.color.b));
			LineRenderer line = obj.GetComponent<LineRenderer> ();
			if (line != null)
				shown.Add (line.numPositions + " points");
			// Objects that show nothing, such as LevelTransitioner, get no line.
			if (shown.Count > 0)
				screen += "\n  " + obj.name + ": " + string.Join (", ", shown);
		}
		return screen;
	}

	/// <summary>
	/// Turns a 0..1 channel into 0..255: 1 gives 255, and 0.5 gives 127.5, which Math.Round takes
	/// to the even value 128.
	/// </summary>
	static int ToByte (float channel) {
		return (int)Math.Round (channel * 255);
	}

	/// <summary>
	/// Returns null when no active object has the name or the object lacks a T. When two objects
	/// share a name, the first one made is used.
	/// </summary>
	static T Find<T> (string name) where T : Component {
		GameObject obj = GameObject.Find (name);
		return obj == null ? null : obj.GetComponent<T> ();
	}

	static void Click (string name) {
		Button button = Find<Button> (name);
		// A button that is not interactable ignores the click, and a name that has both a Button
		// and a Toggle gets both handled.
		if (button != null && button.interactable)
			button.onClick.Invoke ();
		Toggle toggle = Find<Toggle> (name);
		if (toggle != null) {
			// The toggle flips before its listeners run, so they read the new isOn.
			toggle.isOn = !toggle.isOn;
			toggle.onValueChanged.Invoke ();
		}
	}

	// The mouse pressed mid-screen, dragged dx pixels over four frames, then released
	static void Swipe (float dx) {
		// With the stub's 1080 by 1920 screen, the press starts at (540, 960).
		Vector3 start = new Vector3 (Screen.width / 2, Screen.height / 2, 0);
		Input.mousePosition = start;
		Input.mouseHeld = Input.mousePressed = true;
		PlayerLoop.Frame (FrameStep);
		// Pressed lasts one frame, so GetMouseButtonDown is true only in the first frame.
		Input.mousePressed = false;
		for (int i = 1; i <= 4; i++) {
			// Each step adds a quarter of dx: dx -200 moves to x 490, 440, 390 and 340, and the
			// release frame stays at 340.
			Input.mousePosition = start + new Vector3 (dx * i / 4, 0, 0);
			PlayerLoop.Frame (FrameStep);
		}
		Input.mouseHeld = false;
		Input.mouseReleased = true;
		PlayerLoop.Frame (FrameStep);
		Input.mouseReleased = false;
	}

	/// <summary>
	/// With text null no Text is added and Show lists nothing for the object, while an empty string
	/// still adds an empty label.
	/// </summary>
	static GameObject Make (string name, string text = null) {
		GameObject obj = new GameObject (name);
		if (text != null)
			obj.AddComponent<Text> ().text = text;
		return obj;
	}

	static GameObject MakeButton (string name, string text, params UnityAction[] onClick) {
		GameObject obj = Make (name, text);
		Button button = obj.AddComponent<Button> ();
		// Listeners run in the order given, so StartButton runs the word choice before it asks for
		// the scene change.
		foreach (UnityAction call in onClick)
			button.onClick.AddListener (call);
		return obj;
	}

	// A line of a few points that Got It or Pass draws
	static LineRendererAnimator MakeLine (string name, bool bCancelWord, params Vector3[] points) {
		GameObject obj = new GameObject (name);
		LineRenderer line = obj.AddComponent<LineRenderer> ();
		// The point count is set first, because the stub's SetPosition writes into an array sized
		// by numPositions.
		line.numPositions = points.Length;
		for (int i = 0; i < points.Length; i++)
			line.SetPosition (i, points[i]);
		LineRendererAnimator animator = obj.AddComponent<LineRendererAnimator> ();
		animator.NumLineVertsDrawnPerSec = 10;
		animator.bCancelWord = bCancelWord;
		return animator;
	}

	static void BuildScene (string name) {
		// PlayerLoop.Load has already destroyed and cleared the last scene's objects, so every
		// object made here belongs to the new scene.
		sceneName = name;
		// Each scene gets its own LevelTransitioner, and its buttons change scenes through it
		// rather than calling PlayerLoop directly.
		LevelTransition fade = new GameObject ("LevelTransitioner").AddComponent<LevelTransition> ();
		fade.fadeOutTexture = new Texture2D (1, 1);

		switch (name) {
		case "Menu":
			foreach (string category in new string[] { "Animals", "Food", "Jobs", "Sports" }) {
				GameObject toggleObj = new GameObject (category);
				toggleObj.tag = "category";
				toggleObj.AddComponent<Image> ().color = ConvertColor.Convert (230, 230, 230);
				Toggle toggle = toggleObj.AddComponent<Toggle> ();
				// Each toggle calls its own CategorySelector. Its label is a child, so hiding the
				// toggle hides the label too.
				toggle.onValueChanged.AddListener (toggleObj.AddComponent<CategorySelector> ().OnValueChange);
				Make (category + "Label", category).transform.SetParent (toggleObj.transform);
			}
			WordGenerator wordGenerator = new GameObject ("GameStatusCategory").AddComponent<WordGenerator> ();
			Make ("NumCategoryText", "");
			MakeButton ("StartButton", "Start", wordGenerator.GoingToStartGame, () => fade.LoadScene ("Game"));

			GameObject lengthBar = new GameObject ("LengthBar");
			Scrollbar scrollbar = lengthBar.AddComponent<Scrollbar> ();
			// The bar starts halfway between 30 and 90 seconds. The tests' slide to 0.25 shows 45
			// seconds, which is 30 + 0.25 × 60.
			scrollbar.value = 0.5f;
			ScrollbarToText lengthText = lengthBar.AddComponent<ScrollbarToText> ();
			lengthText.textObject = Make ("LengthText", "");
			lengthText.minValue = 30;
			lengthText.maxValue = 90;
			scrollbar.onValueChanged.AddListener (lengthText.UpdateTextWhenValueChanges);

			MakeButton ("CustomButton", "Custom Phrase", () => fade.LoadScene ("Custom"));
			MakeButton ("InstructionsButton", "How To Play", () => fade.LoadScene ("Instructions"));
			break;

		case "Custom":
			GameObject phraseObj = new GameObject ("PhraseField");
			InputField phrase = phraseObj.AddComponent<InputField> ();
			CustomWordPicker picker = phraseObj.AddComponent<CustomWordPicker> ();
			phrase.onValueChanged.AddListener (picker.ChangeInCustomPhrase);
			// The category field gets no listener, so the typed text only sits in the field.
			new GameObject ("CustomCatField").AddComponent<InputField> ();
			MakeButton ("StartButton", "Start", picker.GoingToStartGame, () => fade.LoadScene ("Game"));
			break;

		case "Game":
			Make ("GuessPhrase", "").AddComponent<WordRandomPicker> ();
			Make ("GuessPhraseCategory", "");
			Make ("PointsText", "").AddComponent<PointCounter> ();
			Timer timer = Make ("TimerText", "").AddComponent<Timer> ();
			// The tick has three points and the cross four, and Show counts the points as the
			// lines are drawn.
			LineRendererAnimator tick = MakeLine ("TickLine", false, new Vector3 (0, 1, 0), new Vector3 (1, 0, 0), new Vector3 (3, 3, 0));
			LineRendererAnimator cross = MakeLine ("CrossLine", true, new Vector3 (0, 0, 0), new Vector3 (2, 2, 0), new Vector3 (2, 0, 0), new Vector3 (0, 2, 0));
			MakeButton ("GotItButton", "Got It", tick.StartAnimating);
			MakeButton ("PassButton", "Pass", cross.StartAnimating);
			MakeButton ("EndButton", "End Round", timer.ForceEndRound);
			MakeButton ("ContinueButton", "Continue", () => fade.LoadScene ("Summary"));
			break;

		case "Summary":
			string[] titles = { "NumWordsText", "Words Got", "NumPassedText", "Words Passed", "ShortestTimeText", "Fastest Word", "SlowestTimeText", "Slowest Word" };
			for (int i = 0; i < titles.Length; i += 2) {
				Make (titles[i], titles[i + 1]);
				// Each title gets a label object and a twin whose name ends in Str and which holds
				// a SummaryInfo, for example NumWordsText "Words Got" and NumWordsTextStr.
				Make (titles[i] + "Str", "").AddComponent<SummaryInfo> ();
			}
			// Rematch regenerates the word list before it asks for the Game scene.
			MakeButton ("RematchButton", "Rematch", () => fade.GenerateCurrWordList (true), () => fade.LoadScene ("Game"));
			MakeButton ("MenuButton", "Menu", () => fade.LoadScene ("Menu"));
			break;

		case "Instructions":
			// The canvas covers the whole screen, and the pages take its size.
			new GameObject ("Canvas").AddComponent<RectTransform> ().rect = new Rect (0, 0, Screen.width, Screen.height);
			InstructionSystem instructions = new GameObject ("InstructionSystem").AddComponent<InstructionSystem> ();
			// Each page with its button, in no order: the pages sort by the last letter of their names
			string[] pages = {
				"CategoriesPage3", "CategoriesButton", "Pick one or more categories, or type a phrase of your own.",
				"WordPage1", "WordButton", "Act or describe the word on the phone without saying it.",
				"GamePage4", "GameButton", "Got It scores a point, Pass skips the word. Swipe to turn the page.",
				"SettingsPage2", "SettingsButton", "The length bar sets how long a round lasts.",
			};
			for (int i = 0; i < pages.Length; i += 3) {
				GameObject page = Make (pages[i], pages[i + 2]);
				page.tag = "instructions";
				page.AddComponent<RectTransform> ();
				page.AddComponent<SizeMatchesCanvas> ();
			}
			for (int i = 0; i < pages.Length; i += 3) {
				// The name is copied on each pass because the lambda would otherwise capture i,
				// which ends at 12, past the end of the array.
				string pageName = pages[i];
				GameObject pageButton = MakeButton (pages[i + 1], pages[i + 1].Replace ("Button", ""), () => instructions.ShowInstruction (pageName));
				// Page buttons share the category tag with the menu toggles and get an Image,
				// which Show reports as their colour.
				pageButton.tag = "category";
				pageButton.AddComponent<Image> ();
			}
			MakeButton ("BackButton", "Back", () => fade.LoadScene ("Menu"));
			break;
		}
	}
}
