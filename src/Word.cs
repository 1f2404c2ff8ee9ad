using UnityEngine;
using System.Collections;

/*
	the word area is made of two components: the word letters and the frames of
	letters; they communicates with the Word script.
*/
public class Word : MonoBehaviour {
	private const int intent=2;
	// prefabs necessary to show the word in the screen
	public GameObject wordLetterPrefab;
	// represent the free position of word letters
	public string blankLetter;
	public string wrongWordSnd_Name;
	string resourceFolder="Chars";
	
	// reference to tne prefabs that contain the letters of the word
	GameObject[] wordLetter;
	
	// the key uids of the keyboard
	int[] keyBtnUids;
	
	// current letter index: when the word is completed cursor is = -1
	int cursor;
	
	// word completed by the player
	string playerWord;
	// the word that the player is looking for
	string word;
	
	// number of letters of the word
	int length;
	
	// imposta una nuova parola
	public void SetWord(string _word){
		RemoveOldWord();
		
		word=_word.ToUpper();
		length=word.Length;
	
		PositioningWordLetters();
		GetComponent<WordFrame>().PositioningWordFrames(length);
		
		SetUidWordLetters();
		
		// sets random intial letters
		GetComponent<OpenWordLetter>().SetWord(word);
		
		/*
			set the time reward according with the length's word
		*/
		GameObject.Find("Bonus").GetComponent<Bonus>().SetBonusTime(length);
	}
	// remove all old word's components
	private void RemoveOldWord(){
		cursor=0;
		playerWord=string.Empty;
		// destroy only if the level has been iterated 
		if(wordLetter!=null && wordLetter.Length>0){
			for(int j=0;j<wordLetter.Length;j++){
				Destroy(wordLetter[j]);
			}
			GetComponent<WordFrame>().DestroyRedFrame();
		}
	}
	
	// posiziona tutte le lettere di una parola
	private void PositioningWordLetters(){
		keyBtnUids=new int[length];
		
		wordLetter=new GameObject[length];
		for(int j=0;j<length;j++){
			keyBtnUids[j]=-1;
			
			wordLetter[j]=Instantiate(wordLetterPrefab,Vector3.zero,Quaternion.identity) as GameObject;
			wordLetter[j].GetComponent<ButtonGeneric>().SetParent(transform);
			StartCoroutine("PositionX",j);
		}
	}
	// positioning X of one word letter: the word letters depends on the word length
	private IEnumerator PositionX(int j){
		
		// ATTESA
		yield return null;
		
		Vector2 size=wordLetter[j].GetComponent<ButtonGeneric>().GetTextureSize();
		Vector2 position=wordLetter[j].GetComponent<ButtonGeneric>().GetTexturePos();
			position.x+=(size.x+intent)*(j-((length-1)*.5f))-1;
			wordLetter[j].GetComponent<ButtonGeneric>().SetTexturePos(position);
	}
	// sets the uid of the word letters
	private void SetUidWordLetters(){
		for(int j=0;j<length;j++){
			wordLetter[j].GetComponent<ButtonGeneric>().SetUid(j);
		}
	}
	
	// gets the position of the word letter indicated by index
	public Vector2 GetWordLetterPos(int index){
		return wordLetter[index].GetComponent<ButtonGeneric>().GetTexturePos();
	}
	
	// sets on the first empty position the letter indicated by uid
	public void SetWordLetter(int uid){
		if(cursor>-1){
			// gets the letter that you want to insert in the word
			string letter=GameObject.Find("KeysPanel").GetComponent<Keyboard>().GetButtonLetter(uid);
			
			// removes the letter from the keyboard
			GameObject.Find("KeysPanel").GetComponent<Keyboard>().ShowBtn(uid,false);
			
			// displays in the cursor position the letter
			wordLetter[cursor].GetComponent<ButtonGeneric>().SetTexture(resourceFolder+"/word1_"+letter);
			
			// memorize the key uid
			keyBtnUids[cursor]=uid;
			
			// computes the next word's free position
			CursorNextPos();
			RebuildWord();
			
			// if the word is complete than computes the new score
			if(playerWord!=null && playerWord.Length==length){
				WordCompleted();
			}
			
		}
	}
	
	// calculate the free position for the next letter
	private void CursorNextPos(){
		
		cursor++;
		if(cursor>length-1){
			cursor=-1;
		}
		
		if(cursor!=-1 && !wordLetter[cursor].GetComponent<ButtonGeneric>().GetTextureName().Equals(blankLetter)){
			cursor=-1;
		}
		
		// computes the first free position
		if(cursor==-1){
			for(int j=0;j<length;j++){
				if(wordLetter[j].GetComponent<ButtonGeneric>().GetTextureName().Equals(blankLetter)){
					cursor=j;
					break;
				}
			}
		}
	}
	
	// places the letter indicated by the index i
	public void ShowWordLetter(int index){
					
		// disables the matching key in the keyboard
		bool isLetterOnKeyboard=false;
		Transform keysPanel=GameObject.Find("KeysPanel").transform;
		for(int j=0;j<keysPanel.childCount;j++){
			ButtonGeneric keyClone=keysPanel.GetChild(j).GetComponent<ButtonGeneric>();
			if(keyClone.GetTextureName().Equals(word[index]+string.Empty) && keyClone.enabled){
				keyClone.enabled=false;
				isLetterOnKeyboard=true;
				break;
			}
		}
		
		// se non è possibile abilitare un tasto si abilita quello relativo in area vocale
		/*
			if the letter won't be found as active key in the keyboard it will be waken
			up the correspondent key in the word; this happens when the correspondent
			key in the keyboard has been removed by another button of the power-up panel
		*/
		if(!isLetterOnKeyboard){
			for(int j=0;j<keysPanel.childCount;j++){
				ButtonGeneric keyClone=keysPanel.GetChild(j).GetComponent<ButtonGeneric>();
				if(keyClone.GetTextureName().Equals(word[index]+string.Empty)){
					// counts pressed keys like the letter searched 
					for(int k=0;k<length;k++){
						if(
							wordLetter[k].GetComponent<DisplayTexture>().GetTextureName().Substring(0,5).Equals("word1")
							&& wordLetter[k].GetComponent<DisplayTexture>().GetTextureName().Substring(6).Equals(word[index]+string.Empty)
						){
							wordLetter[k].GetComponent<ButtonGeneric>().ChangeTex(true);
							break;
						}
					}
					break;
				}
			}
		}
		
		// enables the key stored in the word key's uids memory
		if(!wordLetter[index].GetComponent<DisplayTexture>().GetTextureName().Equals(blankLetter)){
			GameObject.Find("KeysPanel").GetComponent<Keyboard>().ShowBtn(keyBtnUids[index],true);
			keyBtnUids[index]=-1;
		}
		
		// inserts the word
		wordLetter[index].GetComponent<ButtonGeneric>().SetTexture(resourceFolder+"/word2_"+word[index]);
		// sets the word letter unclickable
		wordLetter[index].GetComponent<ButtonGeneric>().SetDontClickable(true);
		
		// updates the cursor
		cursor=-1;
		CursorNextPos();
		RebuildWord();
		
		// if the word is complete than computes the new score
		if(playerWord!=null && playerWord.Length==length){
			WordCompleted();
		}
		
	}
	
	// sets the cursor position
	public void SetCursor(int index){
		// sets the new cursor
		cursor=index;
		
		// enables the key
		GameObject.Find("KeysPanel").GetComponent<Keyboard>().ShowBtn(keyBtnUids[index],true);
		// memorize the new key position reseting the number
		keyBtnUids[index]=-1;
		
		// rebuilds the player word
		RebuildWord();
	}
	
	/*
		the "playerWord" is necessary to check the word completion and if the user
		has committed some errors;
		the "playerWord" is rebuilded if the user removes a letter or if a letter
		is inserted by some other button of the power-up panel;
		the "playerWord" is set "null" if the word is incompleted
	*/
	
	// repositioning cursor and rebuilding the word
	private void RebuildWord(){
		string _playerWord=null;
		for(int j=0;j<length;j++){
			if(!wordLetter[j].GetComponent<DisplayTexture>().GetTextureName().Equals(blankLetter)){
				_playerWord=_playerWord+string.Empty+wordLetter[j].GetComponent<DisplayTexture>().GetTextureName().Substring(6);
			}
		}
		// sets the word created by the player
		playerWord=_playerWord;
			
		// if the user has deleted the word than the cursor will be on the first position
		if(playerWord==null){
			cursor=0;
		}
		
		// if the word is complete the frame is red
		if(playerWord!=null && playerWord.Length==length){
			GetComponent<WordFrame>().SetRedFrame(true);
		}
		// otherwise the frame is gray
		else{
			GetComponent<WordFrame>().SetRedFrame(false);
		}
	}
	
	// if the word is complete than calculates the new score
	private void WordCompleted(){
		// if the player won than the frame is gray
		if(word.Equals(playerWord)){
			GetComponent<WordFrame>().SetRedFrame(false);
			GameObject.Find("WinnerScreen").GetComponent<WinnerScreen>().ShowWinnerScreen(true);
		}
		// otherwise the player has committed at least one error and the frame is red
		else{
			GetComponent<WordFrame>().SetRedFrame(true);
			GameObject.Find("Sound").GetComponent<Sound>().PlaySound(wrongWordSnd_Name);
		}
	}
	
	public string GetWord(){
		return word;
	}
	
	/*
		sets word letter unclickable: useful for the reveal letter power up:
		this power up shows a letter in the correct position of the word that has
		to be found; the reveal letter power up must set unclickable the first
		time only the letter that has been insert.
		
		Example:
		- if you are searching the word "one" and you reveal the ":o\:\" power up,
		than you have to press the blue frame of the word letter "o", but you can't
		remove or substitute that letter.
	*/
	public void SetWordDontClickable(){
		for(int j=0;j<length;j++){
			wordLetter[j].GetComponent<ButtonGeneric>().SetDontClickable(true);
		}
	}
}
