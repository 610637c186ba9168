/*
 * Drives a fired projectile. It pushes it forward on every physics step, and on its first
 * collision it spawns an explosion, may damage or remove what it hit, and then destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
public class BulletTrajectory : MonoBehaviour {
    public virtual void Main() {
    }
    public GameObject explosion;
    public virtual void FixedUpdate() {
        // The force is added on every step and nothing caps it, so the projectile keeps speeding
        // up until it hits something.
        this.rigidbody.AddForce(this.transform.TransformDirection(Vector3.forward) * 200);
    }
    
    public virtual void OnCollisionEnter(Collision collision) {
        ContactPoint contact = collision.contacts[0];
        // The explosion appears 5 units out from the surface, along the normal of the first
        // contact point.
        UnityEngine.Object.Instantiate(this.explosion, contact.point + contact.normal * 5, Quaternion.identity);
        int level = PlayerPrefs.GetInt("currentLevel");
        if (level == 7) {
            // Only level 7 removes objects tagged hideTarget.
            if (collision.gameObject.tag == "hideTarget") UnityEngine.Object.Destroy(collision.gameObject);
        }
        // SendMessage calls ApplyDamage with 20 on the components of the Enemy object that was
        // hit.
        if (collision.gameObject.tag == "Enemy") collision.gameObject.SendMessage("ApplyDamage", 20);
        UnityEngine.Object.Destroy(this.gameObject);
    }
}
