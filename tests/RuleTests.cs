/*
 * These tests check single rules directly on LevelTransition and SummaryData, and check two round
 * endings through the JobTests helpers.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// GameStatus is one instance for the whole run, so no two tests may run at once
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The rules and branches that the jobs rest on
public class RuleTests {
	[Fact]
	public void WordListHoldsTheWordsOfKnownCategoriesOnly () {
		GameStatus.Instance.currCategoryList = new List<string> { "sports", "no such category" };
		// The LevelTransition is made outside any scene build. An unknown category adds no words.
		new GameObject ("LevelTransitioner").AddComponent<LevelTransition> ().GenerateCurrWordList (false);

		List<string> sports = GameStatus.Instance.wordDatabase["sports"];
		Assert.Equal (sports.Count, GameStatus.Instance.currWordList.Count);
		Assert.All (GameStatus.Instance.currWordList, pair => {
			Assert.Equal ("sports", pair.category);
			Assert.Contains (pair.word, sports);
		});
	}

	[Fact]
	public void APassIsNeverFastestAndTheSlowestKeepsWhetherItWasGot () {
		SummaryData data = new SummaryData ();
		// A word passed after 1 second is still not the fastest, but a passed word can be the
		// slowest.
		data.CheckWordForFatestSlowestStats ("passed quickly", 1, false);
		data.CheckWordForFatestSlowestStats ("got", 2, true);
		data.CheckWordForFatestSlowestStats ("passed slowly", 3, false);
		Assert.Equal ("got", data.FastestWord.Word);
		Assert.Equal ("passed slowly", data.SlowestWord.Word);
		Assert.False (data.SlowestWord.bGotIt);

		data.CheckWordForFatestSlowestStats ("got slowly", 4, true);
		Assert.True (data.SlowestWord.bGotIt);
	}

	[Fact]
	public void ARoundEndsOnce () {
		JobTests.Play (JobTests.JobsRound);
		// Waiting 31 seconds outlasts the 30-second round, yet the text still begins "Round
		// Ended!" from the earlier end.
		JobTests.Run ("click EndButton", "wait 31");
		Assert.StartsWith ("Round Ended!", JobTests.TextOf ("GuessPhrase"));
	}

	[Fact]
	public void ACustomSummaryShowsOnlyTheTimeOrThatThePhraseWasNotGot () {
		JobTests.Play (JobTests.CustomRound);
		JobTests.Run ("click EndButton", "click ContinueButton", "wait 2");
		Assert.Equal ("Time Took To Get It", JobTests.TextOf ("NumPassedText"));
		Assert.Equal ("Did not get it...", JobTests.TextOf ("NumPassedTextStr"));
		// A custom round's summary hides the word counts and the fastest and slowest words.
		foreach (string hidden in new[] { "NumWordsText", "ShortestTimeText", "SlowestTimeText" }) {
			Assert.Null (GameObject.Find (hidden));
			Assert.Null (GameObject.Find (hidden + "Str"));
		}
	}
}
