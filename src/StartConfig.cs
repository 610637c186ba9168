/*
 * Awake turns on the iPad background when the screen is wider than 600 pixels, and the iPhone one
 * otherwise.
 */
using UnityEngine;

[System.Serializable]
public class StartConfig : MonoBehaviour {
	
	public GameObject ImgBackgroundIPHONE;	
	public GameObject ImgBackgroundIPAD;	
	
	void Awake() {
		if(Screen.width > 600)
			ImgBackgroundIPAD.active = true;
		else
			ImgBackgroundIPHONE.active = true;
	}
	
	
}
