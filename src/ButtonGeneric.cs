/*
 * A clickable GUI button built on DisplayTexture. Awake loads the normal and pressed textures
 * through ResourceManager. On a click, OnGUI shows the pressed texture, plays a sound and starts
 * UnpressedButton. That coroutine passes id, and uid when set, to the OnClickListener and then
 * restores the normal texture. isPressed blocks further clicks until the coroutine ends, and
 * dontClickable lets other code block them.
 */
using UnityEngine;
using System.Collections;

public class ButtonGeneric : DisplayTexture {
	
	public string texBtnNormal_Name;
	public string texBtnPressed_Name;
	public bool isQuickBtn;
	public bool dontChangeTexBtn;
	protected bool dontClickable;
	public string sound_Name;
	
	public float glowingSpeed;
	public bool glowing;
	
	public int id = -1;
	public int uid = -1;
	public float pressDelay = 0.5f;
	
	protected Texture texBtnNormal;
	protected Texture texBtnPressed;
	
	protected bool isPressed;
	protected bool startGlowing;
	
	void Awake() {
		InitTexture();
		WithoutParent();
	}
	
	void InitTexture() {
		ResourceManager resourceManager = GameObject.FindGameObjectWithTag("ResourceManager").GetComponent<ResourceManager>();
		
		// An empty name leaves that texture null; while texture is null, OnGUI draws nothing.
		if(!texBtnNormal_Name.Equals(string.Empty)) {
			texBtnNormal = resourceManager.LoadResTexture(texBtnNormal_Name);
		}
		if(!texBtnPressed_Name.Equals(string.Empty)) {
			texBtnPressed = resourceManager.LoadResTexture(texBtnPressed_Name);
		}
		
		texture = texBtnNormal;
	}
	
	void OnGUI() {
		if(texture) {
			GUI.depth = guiDepth;
			
			// The alpha bounces between 0 and 1; it only pulses while the object is enabled and
			// the button is not pressed.
			if(glowing && startGlowing && !isPressed) {
				float alpha = Mathf.PingPong (Time.time * glowingSpeed, 1f);
				GUI.color = new Color(GUI.color.r,GUI.color.g,GUI.color.b, alpha);
			}
			
			if(GUI.Button(new Rect(texturePos.x, texturePos.y, textureSize.x, textureSize.y), texture, noGuiStyle)) {
				if(!dontClickable && !isPressed) {
					isPressed = true;
					if(!dontChangeTexBtn) {
						texture = texBtnPressed;
					}
					// Restores full opacity so the pressed texture is drawn solid.
					if(glowing) { GUI.color = new Color(GUI.color.r,GUI.color.g,GUI.color.b, 1f); }
					
					if(!sound_Name.Equals(string.Empty)) {
						GameObject.Find("Sound").GetComponent<Sound>().PlaySound(sound_Name);
					}
					
					StartCoroutine("UnpressedButton");
				}
			}
		}
	}
	
	void OnEnable() {
		if(glowing) {
			startGlowing = true;
		}
	}
	
	void OnDisable() {
		if(glowing) {
			startGlowing = false;
		}
	}
	
	void OnDestroy() {
		Resources.UnloadAsset(texBtnNormal);
		Resources.UnloadAsset(texBtnPressed);
	}
	
	private IEnumerator UnpressedButton() {
		// Quick buttons run the action at once. Otherwise the delay is split: with pressDelay 0.5
		// the action fires at 0.25 s and the button is clickable again at 0.5 s.
		if(!isQuickBtn)
			yield return new WaitForSeconds(pressDelay * 0.5f);
		
		DoAction();
		
		yield return new WaitForSeconds(pressDelay * 0.5f);
		
		if(!dontChangeTexBtn) {
			texture = texBtnNormal;
		}
		
		isPressed = false;
	}
	
	/// <summary>
	/// Swaps the texture directly without touching isPressed; ButtonReminder uses this to flash the
	/// button.
	/// </summary>
	public void ChangeTex(bool normalState) {
		if(normalState) {
			texture = texBtnNormal;
		}
		else {
			texture = texBtnPressed;
		}
	}

	public void SetId(int _id) {
		id = _id;
	}
	
	public void SetUid(int _uid) {
		uid = _uid;
	}
	
	public void SetDontClickable(bool _dontClickable) {
		dontClickable = _dontClickable;
	}
	
	private void DoAction() {
		// A uid above -1 selects the two-argument listener overload.
		if(uid > -1) {
			GameObject.FindGameObjectWithTag("OnClickListener").GetComponent<OnClickListener>().DoAction(id, uid);
		}
		else {
			GameObject.FindGameObjectWithTag("OnClickListener").GetComponent<OnClickListener>().DoAction(id);
		}
	}
}
