/*
 * Spawns a projectile just ahead of this object when the player taps on Android or iOS, or presses
 * space on other platforms, but only while the static canShoot flag is true. Each shot lowers the
 * round counter and may play a clip. Awake reads the sound setting once, so a later change to it
 * only affects launchers that are loaded afterwards.
 */
using System;
using UnityEngine;

[Serializable]
public class BulletLauncher : MonoBehaviour {
    public BulletLauncher() {
        this.MaxMunizioniCount = 20;
    }
    public virtual void Main() {
    }
    public GameObject missile;
    public int MaxMunizioniCount;
    public int ammoCount;
    public AudioClip die;
    [NonSerialized]
    public static bool canShoot;
    private int SoundON;
    public virtual void Fire() {
        
    }
    public virtual void Awake() {
        // GetInt returns 0 when the key was never saved, and 0 means the clip plays.
        this.SoundON = PlayerPrefs.GetInt("soundOnOff");
    }
    public virtual void Update() {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
            if (Input.GetMouseButtonDown(0) && BulletLauncher.canShoot) {
                Vector3 pos = new Vector3(0.07F, 0F, 0.5F);
                // The local offset (0.07, 0, 0.5) is a little to the right of and in front of the
                // launcher; TransformPoint converts it to a world position.
                pos = transform.TransformPoint(pos);
                GameObject bulletClone = UnityEngine.Object.Instantiate(this.missile, pos, this.transform.rotation) as GameObject;
                // This keeps the new projectile from hitting the launcher's own collider the
                // moment it spawns.
                Physics.IgnoreCollision(bulletClone.collider, this.collider);
                this.MaxMunizioniCount--;
                if (this.SoundON == 1) {
                } else this.audio.PlayOneShot(this.die, 1.0F / this.audio.volume);
            }
        } else if (Input.GetKeyDown("space") && BulletLauncher.canShoot) {
            Vector3 pos = new Vector3(0.07F, 0F, 0.5F);
            pos = transform.TransformPoint(pos);
            GameObject bulletClone = UnityEngine.Object.Instantiate(this.missile, pos, this.transform.rotation) as GameObject;
            Physics.IgnoreCollision(bulletClone.collider, this.collider);
            this.MaxMunizioniCount--;
            if (this.SoundON == 1) return;
            // The volume scale is the inverse of the source volume, so their product is 1: a
            // source at 0.5 plays the clip with scale 2.
            this.audio.PlayOneShot(this.die, 1.0F / this.audio.volume);
        }
    }
}
