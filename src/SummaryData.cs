using UnityEngine;

public class SummaryData
{
	public SummaryData()
	{
		Points = 0;
		NumPassed = 0;
		// Seeded with extremes so the first real time always replaces them in both comparisons.
		FastestWord.TimeTaken = float.MaxValue;
		SlowestWord.TimeTaken = float.MinValue;
	}

	public void CheckWordForFatestSlowestStats(string word, float time, bool bGotIt)
	{
		// if fastest in gotting a word, track it
		if (bGotIt && FastestWord.TimeTaken > time) 
		{
			FastestWord.Word = word;
			FastestWord.TimeTaken = time;
			FastestWord.bGotIt = true;
		}

		// track the slowest in either getting a word, or passing on it
		if (SlowestWord.TimeTaken < time) 
		{
			SlowestWord.Word = word;
			SlowestWord.TimeTaken = time;
			SlowestWord.bGotIt = bGotIt;
		}
	}

	public uint Points;
	public uint NumPassed;

	public struct WordAndTimeTaken
	{
		public string Word;
		public float TimeTaken;
		public bool bGotIt;
	}

	public WordAndTimeTaken FastestWord;
	public WordAndTimeTaken SlowestWord;

	// Custom Words
	public CategoryWordPair CustomPhrase;
};

public class CategoryWordPair {
	public CategoryWordPair(string inWord, string cat) {
		category = cat;
		word = inWord;
	}

	public string category;
	public string word;
};
