/*
 * Copies Manager's latest wall or event message into a text field every fixed step.
 */
using UnityEngine;
using UnityEngine.UI;

public class wallManager : MonoBehaviour
{
    [SerializeField]
    public Text wallText;
    
    void FixedUpdate()
    {
        wallText.text = Manager.wall;
    }
}
