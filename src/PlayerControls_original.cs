/*
 * Flies the object with one of two control schemes, chosen by runtime platform. On iPhone or
 * Android, Update only sets a throttle from new touches, and FixedUpdate pushes the rigidbody
 * forward by that throttle and steers it by accelerometer tilt; a collision there plays a crash
 * sound, spawns an explosion and reloads the first scene. On other platforms, Update turns and
 * pitches the transform from the input axes, eases it level when idle, clamps altitude and moves
 * it forward directly.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PlayerControls_original : MonoBehaviour
{
    public float speed = 50;

    public float climbSpeed = 5;

    public float climbLimit = 40;

    public float diveSpeed = 5;

    public float diveLimit = 320;

    public float topLimit = 100;

    public float bottomLimit = 5;

    private Quaternion defaultTilt;

    public GUIText GuiAltimetro;

    public float rotationSpeed = 100f;

    /// <summary>
    /// Touch-mode throttle, set to a new touch's height as a fraction of screen height (a touch at
    /// y 480 on a 960-pixel screen gives 0.5).
    /// </summary>
    public float normalizedSpeed = 100;

    public GameObject explosion;

    public AudioClip collideExplotionAudio;

    public AudioClip flayRumor;

    /// <summary>
    /// Copy of the soundOnOff preference; a value of 1 silences the crash sound.
    /// </summary>
    private int SoundON;

    public float turnSpeed = 10f;

    public float maxTurnLean = 50f;

    public float maxTilt = 50f;

    public float sensitivity = 10f;

    public float forwardForce = 1f;

    public Transform guiSpeedElement;

    private Vector3 euler = Vector3.zero;

    public bool horizontalOrientation = true;

    public virtual IEnumerator OnCollisionEnter(Collision collision)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            // The scale is divided by the source volume so their product comes to full volume.
            if (SoundON != 1) audio.PlayOneShot(collideExplotionAudio, 1.0f / audio.volume);
            print("OnCollisionEnter");
            ContactPoint contact = collision.contacts[0];
            Instantiate(explosion, contact.point + (contact.normal * 5), Quaternion.identity);
            yield return new WaitForSeconds(1);
            // Destroy takes effect at the end of the frame, so the scene load below still runs.
            Destroy(gameObject);
            Application.LoadLevel(0);
        }
    }

    public virtual void Awake()
    {
        guiSpeedElement.position = new Vector3(0, normalizedSpeed, 0);
        // GetFloat returns 0 when the key is unset, which leaves touch mode with no thrust.
        forwardForce = PlayerPrefs.GetFloat("ForwardSpeed");
        print("player control forwardForce" + forwardForce);

        SoundON = PlayerPrefs.GetInt("soundOnOff");
    }

    public virtual void Update()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            Touch[] touches = Input.touches;
            for (int i = 0; i < touches.Length; i++)
            {
                Touch touch = touches[i];
                if (touch.phase == TouchPhase.Began)
                {
                    normalizedSpeed = touch.position.y / Screen.height;
                    guiSpeedElement.position = new Vector3(0, normalizedSpeed, 0);
                }
            }
        }
        else {
            GuiAltimetro.text = transform.position.y.ToString();
            // Zeroing x and z keeps only rotation about the vertical axis, the level pose eased
            // back to when no axis is held.
            defaultTilt = transform.rotation;
            defaultTilt.x = 0;
            defaultTilt.z = 0;
            if (Input.GetAxis("Horizontal") > 0)
            {
                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + turnSpeed * Time.deltaTime, transform.eulerAngles.z);

            }

            if (Input.GetAxis("Horizontal") < 0)
            {
                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y - turnSpeed * Time.deltaTime, transform.eulerAngles.z);
            }

            // Raises the x angle by climbSpeed times 5 degrees a second (25 by default) while x is
            // under climbLimit or above 275, where eulerAngles wraps small negative angles.
            if (Input.GetAxis("Vertical") < 0 && (transform.eulerAngles.x < climbLimit || transform.eulerAngles.x > 275))
            {
                transform.eulerAngles = new Vector3(transform.eulerAngles.x + climbSpeed * 5 * Time.deltaTime, transform.eulerAngles.y, transform.eulerAngles.z);
            }

            if (Input.GetAxis("Vertical") > 0 && (transform.eulerAngles.x > diveLimit || transform.eulerAngles.x < 275))
            {
                transform.eulerAngles = new Vector3(transform.eulerAngles.x - diveSpeed * 5 * Time.deltaTime, transform.eulerAngles.y, transform.eulerAngles.z);

            }

            if (Input.GetAxis("Vertical") == 0 && Input.GetAxis("Horizontal") == 0)
                transform.rotation = Quaternion.Slerp(transform.rotation, defaultTilt, 5 * Time.deltaTime);

            // Altitude is clamped before moving, so this frame's translate can carry it past a
            // limit until the next frame.
            if (transform.position.y < bottomLimit)
                transform.position = new Vector3(transform.position.x, bottomLimit, transform.position.z);
            if (transform.position.y > topLimit)
                transform.position = new Vector3(transform.position.x, topLimit, transform.position.z);
            transform.Translate(0, 0, speed * Time.deltaTime);

        }
    }

    public virtual void FixedUpdate()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            GuiAltimetro.text = transform.position.y.ToString();
            // Thrust is throttle times forwardForce: 0.5 times 2 gives a force of 1 along local z
            // each step.
            rigidbody.AddRelativeForce(0, 0, normalizedSpeed * forwardForce);
            Vector3 acceleration = Input.acceleration;
            if (horizontalOrientation)
            {
                float y = acceleration.x;
                acceleration.x = -acceleration.y;
                acceleration.y = y;
            }

            // Yaw accumulates without bound while the device stays tilted; lean and pitch move 20
            // percent toward their targets each step, so acceleration x 0.5 with maxTurnLean 50
            // targets -25 and steps first to -5.
            euler.y += acceleration.x * turnSpeed;
            euler.z = Mathf.Lerp(euler.z, -acceleration.x * maxTurnLean, 0.2f);
            euler.x = Mathf.Lerp(euler.x, acceleration.y * maxTilt, 0.2f);

            Quaternion desiredRotation = Quaternion.Euler(euler);
            // Quaternion.Lerp clamps t to 1, so a sensitivity of 1 or more snaps straight to the
            // desired rotation.
            transform.rotation = Quaternion.Lerp(transform.rotation, desiredRotation, sensitivity);
        }
    }

    /// <summary>
    /// Plays the clip from a throwaway object that is destroyed once the clip's length has elapsed.
    /// </summary>
    public virtual AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
        GameObject audioObject = new GameObject("One shot audio");
        audioObject.transform.position = position;
        AudioSource source = (AudioSource)audioObject.AddComponent(typeof(AudioSource));

        source.clip = clip;
        source.volume = volume;

        source.Play();
        Destroy(audioObject, clip.length);
        return source;
    }

    public virtual void Main()
    {
    }
}
