/*
 * Covers the whole screen on every OnGUI pass with a button at guiDepth, then draws a texture over
 * it that Start loads through the tagged ResourceManager.
 */
using UnityEngine;

public class BlockScreen : MonoBehaviour
{
	public string texture_Name;
	public GUIStyle noGuiStyle;
	public int guiDepth = -10;

	private bool show = false;
	private Texture blockingTexture;
	private Texture texture;
	

	void Start()
	{
		ResourceManager resMgr = GameObject.FindGameObjectWithTag("ResourceManager").GetComponent<ResourceManager>();

		texture = resMgr.LoadResTexture( texture_Name );
		blockingTexture = null;
	}

	void OnGUI( )
	{
		Rect rect = new Rect(0, 0, Screen.width, Screen.height);
		// Lower GUI depth values are drawn in front, so -10 places this layer above controls with
		// higher depth.
		GUI.depth = guiDepth;
		GUI.Button(rect, blockingTexture, noGuiStyle);
		GUI.DrawTexture( rect, texture );
	}
}
