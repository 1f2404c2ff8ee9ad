using UnityEngine;
using System.Collections;

public class WordFrame : MonoBehaviour {
	// prefabs necessary to show the frames of word letters
	public GameObject wordFramePrefab;
	// gray and red frames
	public string redTex;
	public string grayTex;
	
	// reference to tne prefabs that contain the red or gray frames of word letters
	GameObject[] wordFrame;
	
	/*
		this class is fundamental to notify the player about the word that has been
		searched: a wrong word will be shown in red frames otherwise a correct word
		will be shown in gray frames
	*/
	
	// posiziona delle icone di sfondo per le singole lettere della parola da indovinare
	public void PositioningWordFrames(int length){
		wordFrame=new GameObject[length];
		
		// posiziona le parole da indovinare	
		for(int j=0;j<length;j++){
			wordFrame[j]=Instantiate(wordFramePrefab,Vector3.zero,Quaternion.identity) as GameObject;
			wordFrame[j].GetComponent<DisplayTexture>().SetParent(transform);
			StartCoroutine("PositionX",j);
		}
	}
	
	// posizionamento della parola
	private IEnumerator PositionX(int j){
		
		// ATTESA
		yield return null;
		Vector2 position=GetComponent<Word>().GetWordLetterPos(j);
		wordFrame[j].GetComponent<DisplayTexture>().SetTexturePos(position);
	}
	
	// view the red frame
	public void SetRedFrame(bool setFrame){
		for(int j=0;j<wordFrame.Length;j++){
			wordFrame[j].GetComponent<DisplayTextureGlow>().SetGlowing(true);
			wordFrame[j].GetComponent<DisplayTexture>().SetTexture(redTex);
			wordFrame[j].GetComponent<DisplayTexture>().enabled=setFrame;
		}
	}
	
	// view the gray frame
	public void SetGrayFrame(bool setFrame){
		for(int j=0;j<wordFrame.Length;j++){
			wordFrame[j].GetComponent<DisplayTextureGlow>().SetGlowing(false);
			wordFrame[j].GetComponent<DisplayTexture>().SetTexture(grayTex);
			wordFrame[j].GetComponent<DisplayTexture>().enabled=setFrame;
		}
	}
	
	// destroy the red frame
	public void DestroyRedFrame(){
		for(int j=0;j<wordFrame.Length;j++){
			Destroy(wordFrame[j]);
		}
	}
}
