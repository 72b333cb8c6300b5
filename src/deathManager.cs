/*
 * Shows Manager's static death and room totals in two text fields and refreshes them every fixed
 * step.
 */
using UnityEngine;
using UnityEngine.UI;

public class deathManager : MonoBehaviour
{
     [SerializeField]
    private Text deathCounter;
    [SerializeField]
    private Text roomCounter;

     void FixedUpdate()
    {
        deathCounter.text = Manager.totalDeaths.ToString();
        roomCounter.text = Manager.totalRooms.ToString();
    }
}
