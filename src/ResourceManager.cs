using UnityEngine;

public class ResourceManager : MonoBehaviour {
	
	// имя папки для графических ресурсов
	public string textureFolder = "GUI";
	
	// имя папки для звуковых ресурсов
	public string soundFolder = "Sounds";
	
	
	// путь для загрузки текстуры относительно папки textureFolder
	public Texture LoadResTexture (string resPath) {
		Texture texture = null;
		if(resPath.Equals(string.Empty)) {
			Debug.Log("Path for texture resource is not specified");
		}
		else {
			texture = Resources.Load(textureFolder + "/" + resPath) as Texture;
			if(!texture) {
				Debug.Log(resPath + " is not correct name for texture resource");
			}
		}
		
		return texture;
	}
	
	// путь для загрузки скриптового звука относительно папки soundFolder
	public AudioClip LoadResSound (string resPath) {
		AudioClip audio = null;
		if(resPath!=null && resPath.Equals(string.Empty)) {
			Debug.Log("Path for sound resource is not specified");
		}
		else {
			audio = Resources.Load(soundFolder + "/" + resPath) as AudioClip;
			if(!audio) {
				Debug.Log(resPath + " is not correct name for sound resource");
			}
		}
		
		return audio;
	}

}
