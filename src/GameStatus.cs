using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// What the scenes share: one instance for the whole run, so it outlives scene changes.
/// </summary>
public class GameStatus {
	public static readonly GameStatus Instance = new GameStatus ();

	public bool bIsCustomWordGame;
	public List<string> currCategoryList;
	public List<CategoryWordPair> currWordList;
	public SummaryData gameData;
	public SummaryData gameDataPrevious;
	public int gameTimeDuration;

	// Lower-case category -> its words
	public Dictionary<string, List<string>> wordDatabase = new Dictionary<string, List<string>> ();

	GameStatus () {
		// One category a line in Resources/Words.txt: "category: word, word, ..."
		foreach (string line in Resources.Load<TextAsset> ("Words").text.Split ('\n')) {
			string[] parts = line.Split (':');
			if (parts.Length < 2)
				continue;

			List<string> words = new List<string> ();
			foreach (string word in parts[1].Split (','))
				words.Add (word.Trim ());
			wordDatabase[parts[0].Trim ().ToLower ()] = words;
		}
	}
}
