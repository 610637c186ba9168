using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class RumorBaseControl : MonoBehaviour
{
    public AudioClip ActionMusic;

    public AudioClip CalingMusic;

    public AudioClip TrakyMusic;

    public AudioClip TecnoBeatMusic;

    public AudioClip FusionMusic;

    /// <summary>
    /// Music starts ten seconds after load whatever soundON is; when soundON is 1 the clip is left
    /// as assigned in the scene instead of the player's choice.
    /// </summary>
    public virtual void Awake()
    {
        print("[RumorBaseControl][Awake] Iphone Generation -> " + iPhoneSettings.generation);
        bool isMobileDevice = true;
        int soundON = PlayerPrefs.GetInt("soundOnOff");
        print("SoundON -> " + soundON);
        StartCoroutine(Wait());
        if (soundON == 1) return;
        if (isMobileDevice)
        {
            string musicChoosed = PlayerPrefs.GetString("MusicChoosed");
            print("[RumorBaseControl] musicChoosed -> " + musicChoosed);

            // An unknown or empty choice leaves the scene clip in place.
            if (musicChoosed == "ActionMusic")
            {
                audio.clip = ActionMusic;
                audio.loop = true;
            }
            else if (musicChoosed == "FusionMusic")
            {
                audio.clip = FusionMusic;
                audio.loop = true;
            }
            else if (musicChoosed == "CalingMusic")
            {
                audio.clip = CalingMusic;
                audio.loop = true;
            }
            else if (musicChoosed == "TrakyMusic")
            {
                audio.clip = TrakyMusic;
                audio.loop = true;
            }
            else if (musicChoosed == "TecnoBeatMusic")
            {
                audio.clip = TecnoBeatMusic;
                audio.loop = true;
            }
        }
    }

    public virtual IEnumerator Wait()
    {
        yield return new WaitForSeconds(10);
        audio.Play();
    }

    public virtual void Main()
    {
    }
}
