/*
 * Turns toward a target and fires at it when the target is within range and in clear line of
 * sight. If no target is set in the inspector, Start looks up the object tagged Player. Start also
 * replaces the constructor's range and angle defaults based on screen width. Firing is sent as a
 * Fire message to this object's own components.
 */
using System;
using UnityEngine;

[Serializable]
public class SentryGun : MonoBehaviour {
    public virtual void Main() {
    }
    public float attackRange;
    public Transform target;
    public float shootAngleDistance;
    public virtual void Start() {
        if (this.target == null) {
            // If no object has the Player tag, target stays null and Update returns early on every
            // frame.
            if (GameObject.FindWithTag("Player")) this.target = GameObject.FindWithTag("Player").transform;
        }
        if (Screen.width > 600) {
            // Vector3.Angle never exceeds 180, so with 360 the angle check below never blocks a
            // shot.
            this.shootAngleDistance = 360;
            this.attackRange = 250;
        } else {
            this.shootAngleDistance = 360;
            this.attackRange = 150;
        }
    }
    public virtual void Update() {
        if (this.target == null) return;
        if (!this.CanSeeTarget()) return;
        Vector3 dest = target.position;
        Quaternion newDestRotation = Quaternion.LookRotation(dest - this.transform.position, Vector3.up);
        // With t = deltaTime × 10, at 60 frames per second each frame closes about a sixth of the
        // remaining turn.
        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, newDestRotation, Time.deltaTime * 10F);
        Vector3 fwd = this.transform.TransformDirection(Vector3.forward);
        Vector3 tarDir = target.position - this.transform.position;
        float angle = Vector3.Angle(fwd, tarDir);
        if (angle >= this.shootAngleDistance) return;
        this.SendMessage("Fire");
    }
    public virtual bool CanSeeTarget() {
        // Checking the cheaper distance first skips the linecast for targets that are out of
        // range.
        if (Vector3.Distance(this.transform.position, target.position) > this.attackRange) return false;
        RaycastHit hit = default(RaycastHit);
        // The line of sight counts only if the first thing the line hits is the target itself; any
        // other collider in between blocks it.
        return Physics.Linecast(this.transform.position, target.position, out hit) && hit.transform == this.target;
    }
    public SentryGun() {
        this.attackRange = 30;
        this.shootAngleDistance = 10;
    }
}
