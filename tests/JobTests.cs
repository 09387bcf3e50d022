/*
 * These tests play whole rounds by feeding Host.Run the commands a person types, then read the
 * result from Host.Show, from object texts and from GameStatus.Instance. Play calls Host.Start,
 * which reloads the Menu scene, so each test starts from a fresh menu while GameStatus.Instance
 * carries over from earlier tests. Play, Run, TextOf and the two round scripts are shared with
 * RuleTests.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each job played through the example's scenes, as a person types it
public class JobTests {
	/// <summary>
	/// Play can be called again mid-test to start over from the menu, because Load destroys the old
	/// objects and clears their coroutines.
	/// </summary>
	internal static void Play (params string[] commands) {
		Host.Start ();
		Run (commands);
	}

	internal static void Run (params string[] commands) {
		foreach (string command in commands)
			Host.Run (command);
	}

	/// <summary>
	/// TextOf throws when no active object has the name, since GameObject.Find skips inactive
	/// objects.
	/// </summary>
	internal static string TextOf (string name) {
		return GameObject.Find (name).GetComponent<Text> ().text;
	}

	/// <summary>
	/// Each "wait 2" after a scene request covers the fade, which the fade test shows delays the
	/// change by between 0.7 and 0.9 seconds.
	/// </summary>
	internal static readonly string[] CustomRound = { "wait 1", "click CustomButton", "wait 2", "type PhraseField Walking the dog", "type CustomCatField Chores", "click StartButton", "wait 2" };
	/// <summary>
	/// Sliding to 0 gives the shortest round, which the timer test counts down from just under 30
	/// seconds.
	/// </summary>
	internal static readonly string[] JobsRound = { "wait 1", "slide LengthBar 0", "click Jobs", "click StartButton", "wait 2" };

	[Fact]
	public void TogglingACategoryLightsItAndCountsIt () {
		Play ("wait 1");
		// Before any category is chosen, Start cannot be clicked.
		Assert.Contains ("StartButton: \"Start\", not clickable", Host.Show ());
		Run ("click Jobs");
		Assert.Contains ("Jobs: on, colour 150,200,255", Host.Show ());
		Assert.Equal ("1 / 4 Categories", TextOf ("NumCategoryText"));
		Assert.DoesNotContain ("not clickable", Host.Show ());
		Run ("click Jobs");
		Assert.Contains ("Jobs: off, colour 230,230,230", Host.Show ());
		Assert.Contains ("StartButton: \"Start\", not clickable", Host.Show ());
	}

	[Fact]
	public void StartingPicksTheWordsOfTheToggledCategories () {
		Play ("wait 1", "click Animals", "click Sports", "click StartButton");
		Assert.Equal (new List<string> { "animals", "sports" }, GameStatus.Instance.currCategoryList);
		// The 16 are the words of both categories together in Resources/Words.txt.
		Assert.Equal (16, GameStatus.Instance.currWordList.Count);
		Assert.Contains (GameStatus.Instance.currWordList, pair => pair.word == "tennis" && pair.category == "sports");
	}

	[Fact]
	public void ACustomPhraseIsTheRoundsOnlyWordAndComesBackInARematch () {
		Play ("wait 1", "click CustomButton", "wait 2");
		Assert.Contains ("StartButton: \"Start\", not clickable", Host.Show ());
		Run ("type PhraseField Walking the dog");
		Assert.DoesNotContain ("not clickable", Host.Show ());
		// With no text after the field name, the field is emptied.
		Run ("type PhraseField");
		Assert.Contains ("StartButton: \"Start\", not clickable", Host.Show ());

		Play (CustomRound);
		Assert.Equal ("Walking the dog", TextOf ("GuessPhrase"));
		Assert.Equal ("Chores", TextOf ("GuessPhraseCategory"));
		Run ("click GotItButton", "wait 1");
		// One Got It on the only word empties the list.
		Assert.Equal ("No More Words Left!", TextOf ("GuessPhrase"));
		Run ("click ContinueButton", "wait 2", "click RematchButton", "wait 2");
		Assert.Equal ("Walking the dog", TextOf ("GuessPhrase"));
	}

	[Fact]
	public void TheLengthBarSetsTheRoundsDuration () {
		Play ("wait 1", "slide LengthBar 0.25");
		Assert.Equal ("0min 45sec", TextOf ("LengthText"));
		Assert.Equal (45, GameStatus.Instance.gameTimeDuration);
	}

	[Fact]
	public void ASceneChangeFadesAndIgnoresRequestsDuringAFade () {
		// The click comes in the first frame after Start, and the menu still stands a second
		// later.
		Play ("click InstructionsButton", "wait 1");
		Assert.Equal ("Menu", Host.sceneName);
		int loads = 0;
		// The current builder is wrapped rather than replaced, so scenes still build while loads
		// counts each build.
		System.Action<string> build = PlayerLoop.buildScene;
		PlayerLoop.buildScene = name => { loads++; build (name); };
		// The second request comes while the first fade is still running, and only one load
		// follows.
		Run ("click InstructionsButton", "wait 0.7", "click CustomButton");
		Assert.Equal ("Menu", Host.sceneName);
		Run ("wait 0.2");
		Assert.Equal ("Instructions", Host.sceneName);
		Assert.Equal (1, loads);
	}

	[Fact]
	public void EachWordShowsOnceUntilTheWordsRunOut () {
		Play (JobsRound);
		HashSet<string> shown = new HashSet<string> ();
		for (int i = 0; i < 8; i++) {
			Assert.Equal ("jobs", TextOf ("GuessPhraseCategory"));
			shown.Add (TextOf ("GuessPhrase"));
			// Got It and Pass alternate over 8 words, giving 4 points and 4 passes. Each
			// 0.6-second wait lets the line finish drawing before the next click.
			Run (i % 2 == 0 ? "click GotItButton" : "click PassButton", "wait 0.6");
		}
		Assert.True (shown.SetEquals (GameStatus.Instance.wordDatabase["jobs"]));
		Assert.Equal ("No More Words Left!", TextOf ("GuessPhrase"));
		Assert.Equal ("Points: 4", TextOf ("PointsText"));
		Assert.Equal (4u, GameStatus.Instance.gameData.NumPassed);
		// Once the words run out, Got It and Pass cannot be found as active objects, but Continue
		// can.
		Assert.Null (GameObject.Find ("GotItButton"));
		Assert.Null (GameObject.Find ("PassButton"));
		Assert.NotNull (GameObject.Find ("ContinueButton"));
	}

	[Fact]
	public void TheTimerCountsDownAndEndsTheRound () {
		Play (JobsRound);
		Assert.Matches (@"^Time: 2\d\.\d$", TextOf ("TimerText"));
		Run ("wait 20");
		// Below ten seconds the timer shows two decimals.
		Assert.Matches (@"^Time: \d\.\d\d$", TextOf ("TimerText"));
		Run ("wait 10");
		Assert.Equal ("Time: 0.00", TextOf ("TimerText"));
		Assert.Equal ("Time's Up!!!", TextOf ("GuessPhrase"));
	}

	[Fact]
	public void TheTickIsDrawnThenScoresOnce () {
		Play (JobsRound);
		Run ("click GotItButton");
		Assert.Contains ("TickLine: 2 points", Host.Show ());
		// A second click while the tick is still drawing adds no point: once the drawing ends the
		// score is 1, and the line is back to one point.
		Run ("wait 0.2", "click GotItButton");
		Assert.Contains ("TickLine: 3 points", Host.Show ());
		Assert.Equal ("Points: 0", TextOf ("PointsText"));
		Run ("wait 1");
		Assert.Equal ("Points: 1", TextOf ("PointsText"));
		Assert.Contains ("TickLine: 1 points", Host.Show ());

		Run ("click PassButton", "wait 1");
		Assert.Equal ("Points: 1", TextOf ("PointsText"));
		Assert.Equal (1u, GameStatus.Instance.gameData.NumPassed);
	}

	[Fact]
	public void TheSummaryShowsTheRoundAndARematchComparesWithIt () {
		Play (JobsRound);
		string gotWord = TextOf ("GuessPhrase");
		Run ("click GotItButton", "wait 1", "click PassButton", "wait 1", "click EndButton");
		Assert.StartsWith ("Round Ended!\n(Duration: 3.", TextOf ("GuessPhrase"));
		Run ("click ContinueButton", "wait 2");
		Assert.Equal ("1", TextOf ("NumWordsTextStr"));
		Assert.Equal ("1", TextOf ("NumPassedTextStr"));
		Assert.Equal (gotWord + " " + System.Environment.NewLine + "in 1.7 seconds", TextOf ("ShortestTimeTextStr"));
		Assert.Equal (gotWord + " " + System.Environment.NewLine + "took 2 seconds, to Get It", TextOf ("SlowestTimeTextStr"));

		Run ("click RematchButton", "wait 2");
		Assert.Equal ("jobs", TextOf ("GuessPhraseCategory"));
		Run ("click EndButton", "click ContinueButton", "wait 2");
		// The rematch summary shows the new count with the last round's count beside it.
		Assert.Equal ("0 (previous : 1)", TextOf ("NumWordsTextStr"));
		Assert.Equal ("0 (previous : 1)", TextOf ("NumPassedTextStr"));
	}

	[Fact]
	public void SwipesAndButtonsTurnTheInstructionPages () {
		Play ("wait 1", "click InstructionsButton", "wait 2");
		Assert.Contains ("WordPage1:", Host.Show ());
		// The current page's button is grey (120,120,120) and the others white.
		Assert.Contains ("WordButton: \"Word\", colour 120,120,120", Host.Show ());
		Run ("swipe -200");
		Assert.Contains ("SettingsPage2:", Host.Show ());
		Assert.Contains ("WordButton: \"Word\", colour 255,255,255", Host.Show ());
		// Swiping right goes back a page, and from the first page it stays there.
		Run ("swipe 200", "swipe 200");
		Assert.Contains ("WordPage1:", Host.Show ());
		// The button jumps straight to the last page, and a left swipe from there stays on it.
		Run ("click GameButton", "swipe -200");
		Assert.Contains ("GamePage4:", Host.Show ());
		Assert.Contains ("GameButton: \"Game\", colour 120,120,120", Host.Show ());
	}

	[Fact]
	public void APageTakesTheCanvasSizeWhenItStarts () {
		Play ("wait 1", "click InstructionsButton", "wait 2", "swipe -200");
		Rect page = GameObject.Find ("SettingsPage2").GetComponent<RectTransform> ().rect;
		// The page's size comes from the Canvas rect, which matches the stub's 1080 by 1920
		// screen.
		Assert.Equal (new[] { 1080f, 1920f }, new[] { page.width, page.height });
	}
}
