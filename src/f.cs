/*
 * Applies explosion damage and physics force within a radius, runs the attached particle emitter
 * briefly, then schedules its own destruction. Start is a coroutine, so the emitter wait does not
 * stall the frame.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class f : MonoBehaviour {
    public virtual void Main() {
    }
    public float explosionRadius;
    public float explosionPower;
    public float explosionDamage;
    public float explosionTimeout;
    public virtual IEnumerator Start() {
        Vector3 explosionPosition = this.transform.position;
        Collider[] colliders = Physics.OverlapSphere(explosionPosition, this.explosionRadius);
        if (colliders != null) for(int i = 0; i < colliders.Length; i++) {
            Collider hit = colliders[i];
            Vector3 closestPoint = hit.ClosestPointOnBounds(explosionPosition);
            float distance = Vector3.Distance(closestPoint, explosionPosition);
            // Damage falls off linearly with distance: with radius 5, damage 100 and a distance of
            // 2, hitPoints = (1 - 0.4) × 100 = 60. At a distance of 5 or more it is 0.
            float hitPoints = 1f - Mathf.Clamp01(distance / this.explosionRadius);
            hitPoints *= this.explosionDamage;
            // SendMessageUpwards also reaches parent objects. An object with several colliders in
            // range gets one message per collider, and DontRequireReceiver lets colliders without
            // ApplyDamage through without an error.
            hit.SendMessageUpwards("ApplyDamage", hitPoints, SendMessageOptions.DontRequireReceiver);
        }
        colliders = Physics.OverlapSphere(explosionPosition, this.explosionRadius);
        if (colliders != null) for(int j = 0; j < colliders.Length; j++) {
            Collider hit = colliders[j];
            // The upwards modifier of 3 gives the force an upward lift.
            if (hit.rigidbody) hit.rigidbody.AddExplosionForce(this.explosionPower, explosionPosition, this.explosionRadius, 3.0F);
        }
        if (this.particleEmitter) {
            this.particleEmitter.emit = true;
            yield return new WaitForSeconds(0.5F);
            this.particleEmitter.emit = false;
        }
        // The timeout counts from this point, so with an emitter the object lives about 0.5 + 2
        // seconds.
        UnityEngine.Object.Destroy(this.gameObject, this.explosionTimeout);
    }
    public f() {
        this.explosionRadius = 5F;
        this.explosionPower = 10F;
        this.explosionDamage = 100F;
        this.explosionTimeout = 2F;
    }
}
