/*
 * Chooses background music from the MusicChoosed preference and starts it after a delay, unless
 * soundOnOff is 1. Awake sets one of five clips, looping, on the attached AudioSource and starts
 * Wait, which plays whatever clip is set once ten seconds pass.
 */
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
    /// Music starts ten seconds after load unless soundON is 1, which leaves it silent.
    /// </summary>
    public virtual void Awake()
    {
        print("[RumorBaseControl][Awake] Iphone Generation -> " + iPhoneSettings.generation);
        // Fixed to true, so the clip selection below runs whenever sound is on.
        bool isMobileDevice = true;
        int soundON = PlayerPrefs.GetInt("soundOnOff");
        print("SoundON -> " + soundON);
        if (soundON == 1) return;
        // Starting Wait before the clip is chosen works because it yields at once; Play runs ten
        // seconds later with the clip set below.
        StartCoroutine(Wait());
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
