/*
 * Shows the static levelCounter as a room label every fixed step.
 */
using UnityEngine;
using UnityEngine.UI;

public class scoreManager : MonoBehaviour
{

    [SerializeField]
    private Text playerScore;

    void FixedUpdate()
    {
        playerScore.text = "Room: "+Manager.levelCounter.ToString();
    }
}
