/*
 * Every remindTime seconds, flashes the ButtonGeneric on the same object between its pressed and
 * normal textures. Each cycle flips the texture twice, so it ends back at normal; the defaults
 * give four flips over 2 seconds.
 */
using UnityEngine;
using System.Collections;

public class ButtonReminder : MonoBehaviour {
	
	public float remindTime = 20.0f;
	public float changeTexTime = 0.5f;
	public int cycleCount = 2;
	
	private bool normalState = true;
	
	void Start() {
		StartCoroutine("RemindButton");
	}
	
	private IEnumerator RemindButton() {
		while(true) {
			yield return new WaitForSeconds(remindTime);
			for(int x = 0; x < cycleCount; x++) {
				for(int y = 0; y < 2; y++) {
					normalState = !normalState;
					this.GetComponent<ButtonGeneric>().ChangeTex(normalState);
					yield return new WaitForSeconds(changeTexTime);
				}
			}
		}
	}
}
