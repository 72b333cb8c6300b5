using UnityEngine;
using UnityEngine.UI;

public class statusManager : MonoBehaviour
{
    [SerializeField]
    private Text playerStatus;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        // Mirrors the static status string set on each move.
        playerStatus.text = Manager.status;
    }
}
