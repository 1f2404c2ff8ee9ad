/*
 * A two-state toggle button. Each click flips stateOff, shows the matching texture, sends
 * idStateOff or idStateOn to the OnClickListener and plays the optional sound. SetSwitch changes
 * the state and texture without notifying the listener or playing a sound, so it can mirror a
 * stored setting.
 */
using UnityEngine;

public class ButtonSwitch : DisplayTexture {
	
	public int idStateOn;
	public int idStateOff;
	public string texBtnStateOn_Name;
	public string texBtnStateOff_Name;
	public string sound_Name;
	public bool stateOff;
	
	protected Texture texBtnStateOn;
	protected Texture texBtnStateOff;
	
	void Awake() {
		InitTexture();
		WithoutParent();
	}
	
	void InitTexture() {
		ResourceManager resourceManager = GameObject.FindGameObjectWithTag("ResourceManager").GetComponent<ResourceManager>();
		if(!texBtnStateOn_Name.Equals(string.Empty)) {
			texBtnStateOn = resourceManager.LoadResTexture(texBtnStateOn_Name);
		}
		if(!texBtnStateOff_Name.Equals(string.Empty)) {
			texBtnStateOff = resourceManager.LoadResTexture(texBtnStateOff_Name);
		}
		
		// Always starts on the on texture, whatever stateOff says, so callers use SetSwitch to
		// show the off state.
		texture = texBtnStateOn;
	}
	
	void OnGUI() {
		if(texture) {
			GUI.depth = guiDepth;
			
			if(GUI.Button(new Rect(texturePos.x, texturePos.y, textureSize.x, textureSize.y), texture, noGuiStyle)) {
				
				// The state is flipped before the branch, so the action sent is the one for the
				// new state.
				stateOff = !stateOff;
				if(stateOff) {
					texture = texBtnStateOff;
					DoActionStateOff();
				}
				else if(!stateOff) {
					texture = texBtnStateOn;
					DoActionStateOn();
				}
				
				if(!sound_Name.Equals(string.Empty)) {
					GameObject.Find("Sound").GetComponent<Sound>().PlaySound(sound_Name);
				}
			}
		}
	}
	
	void OnDestroy() {
		Resources.UnloadAsset(texBtnStateOn);
		Resources.UnloadAsset(texBtnStateOff);
	}
	
	private void DoActionStateOff() {
		GameObject.FindGameObjectWithTag("OnClickListener").GetComponent<OnClickListener>().DoAction(idStateOff);
	}
	
	private void DoActionStateOn() {
		GameObject.FindGameObjectWithTag("OnClickListener").GetComponent<OnClickListener>().DoAction(idStateOn);
	}
	
	public void SetSwitch(bool _stateOff) {
		stateOff = _stateOff;
		
		if(stateOff) {
			texture = texBtnStateOff;
		}
		else if(!stateOff) {
			texture = texBtnStateOn;
		}
	}
}
