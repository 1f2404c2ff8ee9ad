/*
 * Turns on the screen blocker, the animated game-over label and the exit button together; enabling
 * the label also starts its grow animation.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{
    public GameObject blockScreen;
    public GameObject gameOverLabel;
    public GameObject buttonExit;
    
    public void ShowGameOverScreen()
    {
        blockScreen.GetComponent<BlockScreen>().enabled = true;
        gameOverLabel.GetComponent<DisplayTextureAnimated>().enabled = true;
        buttonExit.GetComponent<ButtonGeneric>().enabled = true;
    }
}
