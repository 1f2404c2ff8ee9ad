/*
 * A button that always pulses its alpha while unpressed, ignoring the glowing and startGlowing
 * flags, and logs its position and size on every GUI call. Click handling matches the base class
 * and starts the base class's UnpressedButton coroutine by name.
 */
using UnityEngine;

public class ButtonGenericGlow : ButtonGeneric {
	
	private void OnGUI() {
		if(texture) {
			GUI.depth = guiDepth;
			Debug.Log(texturePos);
			Debug.Log(textureSize);
			
			if(!isPressed) {
				float alpha = Mathf.PingPong (Time.time * glowingSpeed, 1f);
				GUI.color = new Color(GUI.color.r,GUI.color.g,GUI.color.b, alpha);
			}
			
			if(GUI.Button(new Rect(texturePos.x, texturePos.y, textureSize.x, textureSize.y), texture, noGuiStyle)) {
				if(!dontClickable && !isPressed) {
					isPressed = true;
					if(!dontChangeTexBtn) {
						texture = texBtnPressed;
					}
				
					GUI.color = new Color(GUI.color.r,GUI.color.g,GUI.color.b, 1f);
					if(!sound_Name.Equals(string.Empty)) {
						GameObject.Find("Sound").GetComponent<Sound>().PlaySound(sound_Name);
					}
					
					StartCoroutine("UnpressedButton");
				}
			}
		}
	}
}
