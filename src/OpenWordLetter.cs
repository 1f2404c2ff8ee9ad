/*
 * Reveals a random hidden letter of the current word in exchange for coins. SetWord fills a list
 * with every letter position, and each reveal removes the position it showed. Each position can
 * therefore be opened at most once, and calls made before SetWord do nothing.
 */
using System;
using System.Collections;
using UnityEngine;

public class OpenWordLetter : MonoBehaviour
{
	private String word;
	
	private ArrayList possibleLetter;
	
	public int moneyForOpen = 90;
	
	public void OpenLetter()
	{
		// Coins are checked last, so nothing is charged once every position has been revealed.
		if(possibleLetter != null && possibleLetter.Count > 0 && GameObject.Find("GameMoney").GetComponent<Money>().SubtractMoney(moneyForOpen))
		{
			int indexItem = UnityEngine.Random.Range(0,possibleLetter.Count);
			int letterNum = (int)possibleLetter[indexItem];
			GetComponent<Word>().ShowWordLetter(letterNum);
			possibleLetter.RemoveAt(indexItem);
		}
	}
	
	public void SetWord(String _word)
	{
		word = _word;
		possibleLetter = new ArrayList ();
		for(int index = 0; index < word.Length; index++)
		{
			possibleLetter.Add(index);
		}
	}
}
