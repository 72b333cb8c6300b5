using UnityEngine;

/// <summary>
/// Holds an audio source and clips set in the Inspector; Manager keeps its own separate clip
/// fields.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public AudioSource _audiosource;
    public AudioClip BGM;
    public AudioClip DangerBGM;
    public AudioClip DoorOpen;
    public AudioClip DoorClosed;
    public AudioClip MenuSound;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
