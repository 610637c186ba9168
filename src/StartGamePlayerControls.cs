/*
 * Flies the player's craft and handles its crash. Awake sets the speed indicator, reads
 * ForwardSpeed and the sound setting from PlayerPrefs and picks a turn speed by platform.
 * FixedUpdate shows the altitude with a warning color and pushes the body forward by both force
 * and translation. On a collision it vibrates, spawns an explosion, may play a sound, waits a
 * second and then turns on the main menu object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StartGamePlayerControls : MonoBehaviour {
	
	public float speed = 50;
	public float turnSpeed = 50;
	public float climbSpeed = 5;
	public float climbLimit = 40;
	public float diveSpeed = 5;
	public float diveLimit = 320;
	public float topLimit = 100;
	public float bottomLimit = 5;
	
	private Quaternion defaultTilt;
	
	public GUIText GuiAltimetro;
	
	public float maxTurnLean = 50;
	public float maxTilt = 50;
	public float sensitivity = 10;
	public float forwardForce = 1;
	
	public Transform guiSpeedElement;
	public float rotationSpeed = 100;
	
	public float normalizedSpeed = 100;
	
	private Vector3 euler = Vector3.zero;
	public bool horizontalOrientation = true;
	
	public GameObject explosion; 
	public AudioClip collideExplotionAudio;
	/// <summary>
	/// A value of 1 mutes the crash sound; any other value, including a missing key read as 0,
	/// plays it.
	/// </summary>
	private int SoundON;
	
	public GameObject startMAinMenu;
	
	IEnumerator OnCollisionEnter(Collision collision) {
			ContactPoint contact;
	        Debug.Log("["+Time.realtimeSinceStartup+"]"+"[OnCollisionEnter][Collider]  = "+collision.collider.name);
			iPhoneUtils.Vibrate();
					
	        if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) 
			{
				// PlayOneShot multiplies its scale by the source volume, so 1 / volume plays the
				// clip at full level: a source at 0.5 gets a scale of 2.
				if(SoundON != 1)
					audio.PlayOneShot(collideExplotionAudio, 1.0f / audio.volume);
				
				// The explosion is placed 5 units out from the first contact, along its normal.
				contact = collision.contacts[0];
				Instantiate(explosion, contact.point + contact.normal*5, Quaternion.identity);
			
				yield return new WaitForSeconds(1);
			}	
			else
			{
				contact = collision.contacts[0];
				Instantiate(explosion, contact.point + contact.normal*5, Quaternion.identity);
				if(SoundON != 1)
					audio.PlayOneShot(collideExplotionAudio, 1.0f / audio.volume);
				yield return new WaitForSeconds(1);
				Debug.Log("["+Time.realtimeSinceStartup+"]"+"OnCollisionEnter Player Control");
			}
			 
			startMAinMenu.active = true;
	}
	
	void Awake() {
		// set airspeed...
		guiSpeedElement.position = new Vector3(0, normalizedSpeed, 0);
		forwardForce = PlayerPrefs.GetFloat("ForwardSpeed");
		// GetFloat returns 0 for a missing key, so that case falls back to 100.
		if(forwardForce == 0)
			forwardForce = 100;
		
		Debug.Log("["+Time.realtimeSinceStartup+"]"+"player control forwardForce -> " +forwardForce);
		
		SoundON = PlayerPrefs.GetInt("soundOnOff");
		
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) 
			turnSpeed=3;
		else
			turnSpeed=20;
	}
	
	void FixedUpdate () {
		// algimetro - check boundary (limit)
		GuiAltimetro.text = transform.position.y.ToString();
		// A height of exactly 9 matches neither lower band and shows green, as does any height
		// from 17 up.
		if(transform.position.y < 17 && transform.position.y > 9) 
			GuiAltimetro.material.color = Color.yellow;
		else if(transform.position.y < 9)
			GuiAltimetro.material.color = Color.red;
		else
			GuiAltimetro.material.color = Color.green;
		
		// With the default values this is 100 * 100 along the local z axis on every physics step.
		rigidbody.AddRelativeForce (0,0, normalizedSpeed*forwardForce);
		
		// Another way of moving the spaceship using the rigidbody
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) 
			transform.Translate(0, 0, speed*Time.deltaTime);
		else
			transform.Translate(0, 0, speed*Time.deltaTime);
	}
	
	AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume) {
		GameObject go = new GameObject("One shot audio");
		go.transform.position = position;
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = volume;
		source.Play();
		Destroy(go, clip.length);
		return source;
	}
}
