/*
 * Fires whichever child weapon is active by broadcasting Fire down the hierarchy. On Android or
 * iOS this happens on a tap while canShoot is true; elsewhere it happens on a space press. It also
 * lowers the round counter and may play a sound. Start activates only the first child weapon and
 * reads the sound setting once.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerWeapons : MonoBehaviour {
    public virtual void Main() {
    }
    [NonSerialized]
    public static bool canShoot;
    private int SoundON;
    public int MaxMunizioniCount;
    public int ammoCount;
    public AudioClip die;
    public virtual void Start() {
        // SelectWeapon(0) leaves only the first child active.
        this.SelectWeapon(0);
        this.SoundON = PlayerPrefs.GetInt("soundOnOff");
    }
    public virtual void Update() {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
            if (Input.GetMouseButtonDown(0) && PlayerWeapons.canShoot) {
                // BroadcastMessage calls Fire on this object and its children, so the currently
                // active weapon fires.
                this.BroadcastMessage("Fire");
                this.MaxMunizioniCount--;
                if (this.SoundON == 1) {
                } else this.audio.PlayOneShot(this.die, 1.0F / this.audio.volume);
            }
        } else if (Input.GetKeyDown("space")) {
            this.BroadcastMessage("Fire");
            this.MaxMunizioniCount--;
            // A stored setting of 1 skips the clip; any other value, including 0 for an unsaved
            // key, plays it.
            if (this.SoundON == 1) return;
            this.audio.PlayOneShot(this.die, 1.0F / this.audio.volume);
        }
    }
    public virtual void SelectWeapon(int index) {
        // Only the child at the given index stays on. With three children and index 1, children 0
        // and 2 are turned off. An index outside the range turns every child off.
        for (int i = 0; i < transform.childCount; i++) {
            if (i == index) this.transform.GetChild(i).gameObject.SetActiveRecursively(true); else this.transform.GetChild(i).gameObject.SetActiveRecursively(false);
        }
    }
    public PlayerWeapons() {
        this.MaxMunizioniCount = 20;
    }
}
