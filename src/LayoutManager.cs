/*
 * Makes the picture panel a square based on its current height, capped at 95% of the screen width,
 * and centers it horizontally. The word panel gets the same width and left edge. The keys panel is
 * 1.1 times as wide and is also centered. Example: a screen 720 wide and a panel height of 800
 * give a 684 square at x 18 and a keys panel 752.4 wide at x -16.2.
 */
using UnityEngine;

public class LayoutManager : MonoBehaviour
{
    float lengthRateKeysPanel = 1.1f;

    void Awake()
    {
        CalcPicsPanelSize();
    }

    void Update()
    {
    }

    void CalcPicsPanelSize()
    {
        float height = GameObject.Find("PicsPanel").GetComponent<BackPanel>().GetPanelSize().y;
        float width = height;

        // Keep the width within the screen width:
        if (width > Screen.width * 0.95f)
        {
            width = Screen.width * 0.95f;
            height = width;
        }

        float posX = (Screen.width - width) * 0.5f;

        GameObject.Find("PicsPanel").GetComponent<BackPanel>().SetPanelSize(new Vector2(width, height));
        GameObject.Find("PicsPanel").GetComponent<BackPanel>().SetPanelPosX(posX);
        GameObject.Find("WordPanel").GetComponent<BackPanel>().SetPanelSizeX(width);
        GameObject.Find("WordPanel").GetComponent<BackPanel>().SetPanelPosX(posX);

        float lengthKeyPanel = width * lengthRateKeysPanel;
        GameObject.Find("KeysPanel").GetComponent<BackPanel>().SetPanelSizeX(lengthKeyPanel);
        float posKeysPanelX = (Screen.width - lengthKeyPanel) * 0.5f;
        GameObject.Find("KeysPanel").GetComponent<BackPanel>().SetPanelPosX(posKeysPanelX);
    }
}
