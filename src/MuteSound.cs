/*
 * Mutes this object's AudioSource in Start when the cached mute setting is 1 and unmutes it for
 * any other value.
 */
using UnityEngine;

public class MuteSound : MonoBehaviour
{

   


    // Use this for initialization
    void Start()
    {
        
        if (Manager.Instance.mute.Equals(1))
        {
            GetComponent<AudioSource>().mute = true;
        }
        else
        {
            GetComponent<AudioSource>().mute = false;
        }
    }

}
