/*
 * Draws like DisplayTexture, but fades the GUI alpha back and forth between 0 and 1 while glowing
 * is allowed and the object has been enabled.
 */
using UnityEngine;

public class DisplayTextureGlow : DisplayTexture
{
    public float glowingSpeed;
    bool notGlowing;
    bool startGlowing;

    void OnGUI()
    {
        if (texture)
        {
            GUI.depth = guiDepth;

            if (!notGlowing && startGlowing)
            {
                // PingPong gives a triangle wave; with glowingSpeed 2 the alpha goes from 0 to 1
                // and back in one second.
                float a = Mathf.PingPong(Time.time * glowingSpeed, 1);
                // GUI.color is shared GUI state, so this alpha also applies to whatever is drawn
                // after it in the same GUI pass.
                GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, a);
            }
                
            GUI.DrawTexture(new Rect(texturePos.x, texturePos.y, textureSize.x, textureSize.y), texture, ScaleMode.StretchToFill, true);
        }
    }
    
    public void SetGlowing(bool glowing)
    {
        notGlowing = !glowing;
    }

    void OnEnable()
    {
        base.OnEnable();

        // Glowing starts only if SetGlowing(false) has not been called before this enable.
        if (!notGlowing)
        {
            startGlowing = true;
        }
    }

    void OnDisable()
    {
        base.OnDisable();

         if (!notGlowing)
         {
             startGlowing = false;
         }
    }
}
