using UnityEngine;

public class MuteSound : MonoBehaviour
{

   


    private int m;
    // Use this for initialization
    void Start()
    {
        
        // Only 1 mutes; any other value unmutes. The value is read once at Start.
        m = Manager.Instance.mute;

        if (m.Equals(1))
        {
            GetComponent<AudioSource>().mute = true;
        }
        else
        {
            GetComponent<AudioSource>().mute = false;
        }
    }

}
