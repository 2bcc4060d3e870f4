/*
 * Sets the music for a scene. When enabled it picks a random clip from Clips into Ac, if any are
 * listed, and MyAudioManager plays Ac at this volume.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyAudioHelper : MonoBehaviour
{

    public AudioClip Ac;
    public static MyAudioHelper instance;
    public float volume = 1;

    public List<AudioClip> Clips = new List<AudioClip>();

    void OnEnable()
    {
        if (Clips.Count != 0)
        {
            Ac = Clips[Random.Range(0, Clips.Count)];
        }
    

    }

    // Use this for initialization
    void Start()
    {
       
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

   


}
