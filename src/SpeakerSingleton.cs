/*
 * Keeps one object alive across scene loads: the first to wake registers and survives, and any
 * later copy destroys its GameObject.
 */
using UnityEngine;

public class SpeakerSingleton : MonoBehaviour {
    
    static SpeakerSingleton instance;
    
    public static SpeakerSingleton GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
        }

        else
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
    }
}
