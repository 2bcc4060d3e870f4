/*
 * Keeps one music player alive across scenes; later copies destroy themselves in Start. It takes
 * the clip and volume from the scene's MyAudioHelper and switches tracks when the loaded scene
 * changes. Each frame it polls the MusicActive PlayerPrefs flag to stop or restart the music.
 * PayClip plays one-shot sounds through the static onPlayClip event, only while that flag is 1.
 */
using UnityEngine;

public class MyAudioManager : MonoBehaviour {
    public string currentLevel;
    int PrivStatus = -1;

    public static MyAudioManager instance = null;
    public delegate void PlayAudioClipdelegate(AudioClip Cp);
    public static event PlayAudioClipdelegate onPlayClip;
    // Use this for initialization
    void Start()
    {


        // A copy returns before subscribing, so only the kept instance handles onPlayClip.
        if (instance != null)
        {

            Destroy(this.gameObject);
            return;

        }

        if (instance == null)
        {
            instance = this;


        }

        DontDestroyOnLoad(this.gameObject);

        currentLevel = Application.loadedLevelName;
       
        MyAudioHelper AH = FindObjectOfType<MyAudioHelper>();
        if (AH)
        {

            // The flag counts as 1 when nothing is stored.
            int musicActive = PlayerPrefs.GetInt("MusicActive", 1);
            if (musicActive == 1)
            {

                if (AH.Ac)
                {
                    GetComponent<AudioSource>().clip = AH.Ac;
                    GetComponent<AudioSource>().Play();
                    GetComponent<AudioSource>().volume = AH.volume;
                }

            }
        }
        onPlayClip += HandleonPlayClip;
    }
    void HandleonPlayClip(AudioClip Cp)
    {

        if (Cp != null)
        {
            GetComponent<AudioSource>().PlayOneShot(Cp);
        }

    }
    // Update is called once per frame
    void Update()
    {
        int musicActive = PlayerPrefs.GetInt("MusicActive", 1);
        if (currentLevel != Application.loadedLevelName)
        {
            
            MyAudioHelper AH = FindObjectOfType<MyAudioHelper>();
            if (AH)
            {

              

                if (musicActive == 1)
                {
                    if (AH.Ac)
                    {
                        // Comparing by clip name keeps the same track playing without a restart
                        // when consecutive scenes use the same clip.
                        if (GetComponent<AudioSource>().clip == null || GetComponent<AudioSource>().clip.name != AH.Ac.name)
                        {
                            GetComponent<AudioSource>().clip = AH.Ac;
                            GetComponent<AudioSource>().Play();
                            GetComponent<AudioSource>().volume = AH.volume;
                        }

                    }
                }

            }
            currentLevel = Application.loadedLevelName;

        }

        // PrivStatus starts at -1, so the first Update always applies the current flag. A value of
        // 0 stops the music, and 1 reloads and plays the helper's clip.
        if (PrivStatus != musicActive)
        {
            if (musicActive == 0)
            {
                GetComponent<AudioSource>().Stop();
            }
            else
            {
                MyAudioHelper AH = FindObjectOfType<MyAudioHelper>();
                if (AH)
                {
                    if (musicActive == 1)
                    {
                        if (AH.Ac)
                        {

                            GetComponent<AudioSource>().clip = AH.Ac;
                            GetComponent<AudioSource>().Play();
                            GetComponent<AudioSource>().volume = AH.volume;
                        }
                    }

                }
            }
            PrivStatus = musicActive;
        }

    }
   

    /// <summary>
    /// Silent when the flag is 0 or nothing has subscribed yet.
    /// </summary>
    public static void PayClip(AudioClip Cp)
    {
       
        if (PlayerPrefs.GetInt("MusicActive", 1) == 1)
            if (onPlayClip != null)
                onPlayClip(Cp);
    }
}
