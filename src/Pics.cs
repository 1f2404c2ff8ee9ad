/*
 * Loads the named texture from the Pics resource folder into the picture slot at _index, which
 * must lie within pics. It then attaches the slot under parent.
 */
using UnityEngine;

public class Pics : MonoBehaviour
{
	public GameObject[] pics;
	public GameObject parent;
	
	private string resourceFolder = "Pics";
	
	public void SetPicture(int _index, string _textureName)
	{
		pics[_index].GetComponent<DisplayTexture>().SetTexture(resourceFolder+"/"+_textureName);
		pics[_index].GetComponent<DisplayTexture>().SetParent(parent.transform);
	}
}
