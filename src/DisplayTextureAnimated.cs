/*
 * Each time it is enabled, scales a DisplayTexture from startSizePercent to endSizePercent. When
 * the animation ends it can play a named sound through the "Sound" object.
 */
using UnityEngine;

public class DisplayTextureAnimated : DisplayTexture
{
    public float startSizePercent;
    public float endSizePercent;
    public string sound_Name;
    public float speed = 5;
    bool animate;
    float tParam;

    void Update()
    {
        if (animate)
        {
            if (tParam < 1)
            {
                // tParam rises by deltaTime × speed, so with speed 5 the animation lasts about 0.2
                // s; Lerp clamps any overshoot past 1.
                tParam += Time.deltaTime * speed;

                sizePercent = Mathf.Lerp(startSizePercent, endSizePercent, tParam);
                CalcSize();
                CalcPos();
            }
            else
            {
                if ((sound_Name != null) && (!sound_Name.Equals(string.Empty)))
                {
                    GameObject.Find("Sound").GetComponent<Sound>().PlaySound(sound_Name);
                }

                animate = false;
                tParam = 0;
            }
        }
    }

    void OnEnable()
    {
        // Runs the base reload-after-pause step before restarting the animation.
        base.OnEnable();
        animate = true;
    }

    void OnDisable()
    {
        base.OnDisable();

        // Resetting tParam here makes the next enable start again from startSizePercent.
        tParam = 0;
    }
}
