/*
 * Flies the player's rigidbody from touch and accelerometer input, takes damage, and moves on to
 * another scene after a crash or death. Awake loads the forward force and sound flag from
 * PlayerPrefs. Update turns the vertical touch position into a throttle, and FixedUpdate applies
 * it as forward force and steers by tilt. ApplyDamage plays rate-limited pain sounds and starts
 * Die on the hit that crosses zero; Die and OnCollisionEnter both show youWinTexture and load the
 * scene after the current level.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PlayerControls : MonoBehaviour
{
	public float speed;

	public float turnSpeed;

	public float climbSpeed;

	public float climbLimit;

	public float diveSpeed;

	public float diveLimit;

	public float topLimit;

	public float bottomLimit;

	private Quaternion defaultTilt;

	public GUIText GuiAltimetro;

	public float maxTurnLean;

	public float maxTilt;

	public float sensitivity;

	public float forwardForce;

	public Transform guiSpeedElement;

	public float rotationSpeed;

	public float normalizedSpeed;

	private Vector3 euler;

	public bool horizontalOrientation;

	public GameObject explosion;

	public AudioClip collideExplotionAudio;

	private int SoundON;

	public GameObject youWinTexture;

	public float maximumHitPoints;

	public float hitPoints;

	/// <summary>
	/// No new pain sound plays before this time; starting at -1 lets the first hit play one.
	/// </summary>
	private float gotHitTimer;

	public AudioClip painLittle;

	public AudioClip painBig;

	public AudioClip die;

	public float maxAltezza;

	public PlayerControls()
	{
		speed = 50f;
		turnSpeed = 50f;
		climbSpeed = 5f;
		climbLimit = 40f;
		diveSpeed = 5f;
		diveLimit = 320f;
		topLimit = 100f;
		bottomLimit = 5f;
		maxTurnLean = 50f;
		maxTilt = 50f;
		sensitivity = 10f;
		forwardForce = 1f;
		rotationSpeed = 100f;
		normalizedSpeed = 100f;
		euler = Vector3.zero;
		horizontalOrientation = true;
		maximumHitPoints = 100f;
		hitPoints = 100f;
		gotHitTimer = -1f;
		maxAltezza = 100f;
	}

	public virtual void ApplyDamage(float damage)
	{
		MonoBehaviour.print("ApplyDamage player control");
		hitPoints -= damage;
		// Hits inside the timer window, or with either clip unset, still subtract hit points but
		// stay silent.
		if (!(Time.time <= gotHitTimer) && painBig != null && painLittle != null)
		{
			// painLittle plays only if hit points stay at or above 20% of maximum and the hit is
			// at most 20, e.g. 100 HP taking 15 leaves 85. Either branch blocks the next sound for
			// two to three clip lengths.
			if (!(hitPoints < maximumHitPoints * 0.2f) && damage <= 20f)
			{
				// A volume scale of 1/volume cancels the source's own volume, so the clip plays at
				// full level.
				audio.PlayOneShot(painLittle, 1f / audio.volume);
				gotHitTimer = Time.time + UnityEngine.Random.Range(painLittle.length * 2f, painLittle.length * 3f);
			}
			else
			{
				audio.PlayOneShot(painBig, 1f / audio.volume);
				gotHitTimer = Time.time + UnityEngine.Random.Range(painBig.length * 2f, painBig.length * 3f);
			}
		}
		// Only the hit that takes the total below 0 starts Die; exactly 0 hit points does not.
		if (!(hitPoints >= 0f) && hitPoints + damage >= 0f)
		{
			// With 5 HP, a 10-point hit gives -5, and -5 + 10 = 5 ≥ 0, so Die starts. A second
			// 10-point hit gives -15 + 10 = -5 and does not start it again.
			StartCoroutine(Die());
		}
	}

	public virtual IEnumerator Die()
	{
		NotificationCenter.DefaultCenter().PostNotification(this, "onPlayerDie");
		if (die != null)
		{
			AudioSource.PlayClipAtPoint(die, transform.position);
		}
		MonoBehaviour.print("Die.......");
		int currLevel = PlayerPrefs.GetInt("currentLevel");
		Debug.Log("[ApplyDamage][die] currentLevel = " + currLevel);
		// Only the other-platform branch waits a second, so on Android and BlackBerry the next
		// scene loads without delay.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.BlackBerryPlayer)
		{
			if (SoundON != 1)
			{
				audio.PlayOneShot(collideExplotionAudio, 1f / audio.volume);
			}
			youWinTexture.active = true;
			// currentLevel 1 to 5 loads scene currentLevel + 1; any other value loads nothing.
			if (currLevel == 1)
			{
				Application.LoadLevel(2);
			}
			if (currLevel == 2)
			{
				Application.LoadLevel(3);
			}
			if (currLevel == 3)
			{
				Application.LoadLevel(4);
			}
			if (currLevel == 4)
			{
				Application.LoadLevel(5);
			}
			if (currLevel == 5)
			{
				Application.LoadLevel(6);
			}
		}
		else
		{
			if (SoundON != 1)
			{
				audio.PlayOneShot(collideExplotionAudio, 1f / audio.volume);
			}
			yield return new WaitForSeconds(1f);
			youWinTexture.active = true;
			if (currLevel == 1)
			{
				Application.LoadLevel(2);
			}
			if (currLevel == 2)
			{
				Application.LoadLevel(3);
			}
			if (currLevel == 3)
			{
				Application.LoadLevel(4);
			}
			if (currLevel == 4)
			{
				Application.LoadLevel(5);
			}
			if (currLevel == 5)
			{
				Application.LoadLevel(6);
			}
		}
	}

	/// <summary>
	/// Unity runs this collision message as a coroutine, so the one-second wait lets the explosion
	/// show before the scene changes.
	/// </summary>
	public virtual IEnumerator OnCollisionEnter(Collision collision)
	{
		int currLevel = PlayerPrefs.GetInt("currentLevel");
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.BlackBerryPlayer)
		{
			if (SoundON != 1)
			{
				audio.PlayOneShot(collideExplotionAudio, 1f / audio.volume);
			}
			ContactPoint contact = collision.contacts[0];
			UnityEngine.Object.Instantiate(explosion, contact.point + contact.normal * 5f, Quaternion.identity);
			yield return new WaitForSeconds(1f);
			youWinTexture.active = true;
			if (currLevel == 1)
			{
				Application.LoadLevel(2);
			}
			if (currLevel == 2)
			{
				Application.LoadLevel(3);
			}
			if (currLevel == 3)
			{
				Application.LoadLevel(4);
			}
			if (currLevel == 4)
			{
				Application.LoadLevel(5);
			}
			if (currLevel == 5)
			{
				Application.LoadLevel(6);
			}
			// Unlike Die, the collision path also maps currentLevel 7, to scene 7.
			if (currLevel == 7)
			{
				Application.LoadLevel(7);
			}
		}
		else
		{
			ContactPoint contact = collision.contacts[0];
			UnityEngine.Object.Instantiate(explosion, contact.point + contact.normal * 5f, Quaternion.identity);
			if (SoundON != 1)
			{
				audio.PlayOneShot(collideExplotionAudio, 1f / audio.volume);
			}
			yield return new WaitForSeconds(1f);
			Debug.Log("OnCollisionEnter Player Control");
			youWinTexture.active = true;
			if (currLevel == 1)
			{
				Application.LoadLevel(2);
			}
			if (currLevel == 2)
			{
				Application.LoadLevel(3);
			}
			if (currLevel == 3)
			{
				Application.LoadLevel(4);
			}
			if (currLevel == 4)
			{
				Application.LoadLevel(5);
			}
			if (currLevel == 5)
			{
				Application.LoadLevel(6);
			}
			if (currLevel == 7)
			{
				Application.LoadLevel(7);
			}
		}
	}

	public virtual void Awake()
	{
		guiSpeedElement.position = new Vector3(0f, normalizedSpeed, 0f);
		// GetFloat returns 0 for a missing key, which falls back to 50.
		forwardForce = PlayerPrefs.GetFloat("ForwardSpeed");
		if (forwardForce == 0f)
		{
			forwardForce = 50f;
		}
		Debug.Log("player control forwardForce -> " + forwardForce);
		SoundON = PlayerPrefs.GetInt("soundOnOff");
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.BlackBerryPlayer)
		{
			turnSpeed = 3f;
		}
		else
		{
			turnSpeed = 3f;
			forwardForce = 50f;
		}
	}

	public virtual void Update()
	{
		Touch[] touches = Input.touches;
		for (int touchIndex = 0; touchIndex < touches.Length; touchIndex++)
		{
			Touch tc = touches[touchIndex];
			if (tc.phase == TouchPhase.Moved)
			{
				// The throttle is the touch height as a fraction of the screen, so y 240 on a
				// 480-pixel screen gives 0.5. Until a touch moves, normalizedSpeed keeps its
				// serialized value (100 by default).
				normalizedSpeed = tc.position.y / Screen.height;
				guiSpeedElement.position = new Vector3(0f, normalizedSpeed, 0f);
			}
		}
	}

	public virtual void FixedUpdate()
	{
		// The force along local z is throttle × forwardForce, e.g. 0.5 × 50 = 25.
		rigidbody.AddRelativeForce(0f, 0f, normalizedSpeed * forwardForce);
		Vector3 inputTilt = Input.acceleration;
		inputTilt.y += 0.4f;
		// Yaw accumulates, so x 0.5 with turnSpeed 3 adds 1.5 degrees per step. Roll and pitch
		// instead ease 20% toward their targets; for example, the roll target is -25 for x 0.5 and
		// maxTurnLean 50.
		euler.y = euler.y + inputTilt.x * turnSpeed;
		euler.z = Mathf.Lerp(euler.z, (0f - inputTilt.x) * maxTurnLean, 0.2f);
		euler.x = Mathf.Lerp(euler.x, inputTilt.y * maxTilt, 0.2f);
		Quaternion rotation = Quaternion.Euler(euler);
		// Quaternion.Lerp clamps t to 0..1, so a sensitivity of 1 or more snaps straight to the
		// new rotation.
		transform.rotation = Quaternion.Lerp(transform.rotation, rotation, sensitivity);
		// Caps altitude at maxAltezza by moving the body back down to it.
		if (!(transform.position.y <= maxAltezza))
		{
			transform.position = new Vector3(transform.position.x, maxAltezza, transform.position.z);
		}
	}
}
