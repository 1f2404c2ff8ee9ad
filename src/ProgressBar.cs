/*
 * Draws a bar that shrinks from full width to zero over a countdown started by StartTimer, and
 * fades its alpha in and out once less than a quarter of the time remains.
 */
using UnityEngine;
// Progress bar starts glowing if less than 25% of time remains
public class ProgressBar : DisplayTexture {
	private float glowingSpeed;
	private float ratio;
	private float progress;
	private bool startTimer;
	private float bar;
	private bool glowing;
	
	void OnGUI() {
		if(texture){
			GUI.depth = guiDepth;
			if (glowing) {
				float glow = Mathf.PingPong(Time.time*glowingSpeed, 1.0f);
				GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, glow);
			}
			GUI.DrawTexture(new Rect(texturePos.x, texturePos.y, textureSize.x * Mathf.Clamp01(progress), textureSize.y), texture);
		}
	}
	
	void Update () {
		if (startTimer) {
			// With countdownTime 8, ratio is 0.125: after 6 s progress reaches 0.25, and glowing
			// starts once it drops below that.
			bar += ratio * Time.deltaTime;
			progress = 1f - bar;
			if (progress < 0.25f) {
				glowing = true;
			}
			if (progress <= 0.0f) {
				StopTimer();
			}
		}	
	}
	
	public void StartTimer(float countdownTime){
		progress = 1.0f;
		ratio = 1.0f / countdownTime;
		bar = 0.0f;
		glowing = false;
		glowingSpeed = 3f;
		startTimer = true;
	}
	
	public void StopTimer()  {
		startTimer = false;
		glowing = false;
	}
}
