/*
 * Shows this object's DisplayTexture as a label for delayBeforeHide seconds, then hides it again.
 */
using System.Collections;
using UnityEngine;

public class GameCompleted : MonoBehaviour
{
    public float delayBeforeHide;
    bool isShow;

    void Awake()
    {
        GetComponent<DisplayTexture>().enabled = false;
    }

    public void ShowLabel()
    {
        // Calls made while the label is already visible are ignored, so the hide timer is not
        // restarted.
        if (!isShow)
        {
            GetComponent<DisplayTexture>().enabled = true;
            isShow = true;
            StartCoroutine(HideLabel());
        }
    }

    IEnumerator HideLabel()
    {
        yield return new WaitForSeconds(delayBeforeHide);
        GetComponent<DisplayTexture>().enabled = false;
        isShow = false;
    }
}
