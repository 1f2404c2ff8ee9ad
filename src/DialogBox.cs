/*
 * Draws a screen-sized invisible button at guiDepth so clicks are caught before they reach GUI
 * drawn at a greater depth.
 */
using UnityEngine;

public class DialogBox : MonoBehaviour {
	
	public GUIStyle noGuiStyle;
	public int guiDepth = -10;
	
	private Texture blockingTexture;
	
	void Start() {
		blockingTexture = null;
	}
	
	void OnGUI() {
		GUI.depth = guiDepth;
		GUI.Button(new Rect(0, 0, Screen.width, Screen.height), blockingTexture, noGuiStyle);
	}
}
