using System.Collections.Generic;
using UnityEngine;
using Xunit;

// GameStatus is one instance for the whole run, so no two tests may run at once
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class RuleTests {
	[Fact]
	public void WordListHoldsTheWordsOfKnownCategoriesOnly () {
		GameStatus.Instance.currCategoryList = new List<string> { "sports", "no such category" };
		new GameObject ("LevelTransitioner").AddComponent<LevelTransition> ().GenerateCurrWordList (false);

		List<string> sports = GameStatus.Instance.wordDatabase["sports"];
		Assert.Equal (sports.Count, GameStatus.Instance.currWordList.Count);
		Assert.All (GameStatus.Instance.currWordList, pair => {
			Assert.Equal ("sports", pair.category);
			Assert.Contains (pair.word, sports);
		});
	}
}
