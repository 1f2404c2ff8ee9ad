/*
 * Tracks the keyboard letters that the current word does not need and sells their removal. SetKeys
 * must run first to build the list. DeleteLetter shows either the confirm dialog or the
 * nothing-to-remove dialog. RemoveLetter charges moneyForDelete and removes one random spare
 * letter from the Keyboard and from the list.
 */
using UnityEngine;
using System.Collections;

public class DeleteKeyLetter : MonoBehaviour {
	
	public int moneyForDelete = 30;
	
	private string keys;
	private ArrayList possibleLetter;
	
	public void DeleteLetter() {
		if(IsRemainingPossibleLetter()) {
			GameObject.FindGameObjectWithTag("DialogBoxManager").GetComponent<DialogBoxManager>().ShowDialog("DeleteLetter");
		}
		else {
			GameObject.FindGameObjectWithTag("DialogBoxManager").GetComponent<DialogBoxManager>().ShowDialog("NothingRemove");
		}
	}
	
	private bool IsRemainingPossibleLetter() {
		if(possibleLetter != null && possibleLetter.Count > 0) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Expects a non-empty list, which DeleteLetter checks before offering the removal; nothing is
	/// removed if the money cannot be subtracted.
	/// </summary>
	public void RemoveLetter() {
		if(GameObject.Find("GameMoney").GetComponent<Money>().SubtractMoney(moneyForDelete)) {
			
			int index = Random.Range(0, possibleLetter.Count);
			char c = (char)possibleLetter[index];
			this.GetComponent<Keyboard>().RemoveKeyLetter(c + string.Empty);
			possibleLetter.RemoveAt(index);
		}
	}
	
	public void SetKeys(string _keys) {
		keys = _keys;
		
		possibleLetter = new ArrayList();
		
		for(int x = 0; x < keys.Length; x++) {
			possibleLetter.Add(keys[x]);
		}
		
		string word = GameObject.Find("WordPanel").GetComponent<Word>().GetWord();
		
		// Each letter of the word removes only one matching key. Example: keys "AABC" with word
		// "AB" leaves A and C as spare letters.
		for(int x = 0; x < word.Length; x++) {
			for(int y = 0; y < possibleLetter.Count; y++) {
				if(word[x].Equals(possibleLetter[y])) {
					possibleLetter.RemoveAt(y);
					break;
				}
			}
		}
	}
}
