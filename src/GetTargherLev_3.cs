/*
 * Counts hits on a level-3 target in the shared SmoothFollowLev_3 counter and hides parts of it
 * according to this object's tag.
 */
using UnityEngine;

[System.Serializable]
public class GetTargherLev_3 : MonoBehaviour
{
	public SmoothFollowLev_3 gotTargManager;
	
	public GameObject cartello;
	
	public virtual void OnTriggerEnter(Collider other)
	{
		// Every trigger entry counts, whatever the tag, before the tag decides what to hide.
		gotTargManager.gotTargetCount = gotTargManager.gotTargetCount + 1;
		
		if(tag == "hideTarget")
		{
			Debug.Log("hideTarget");
			Destroy (cartello, 1);
		}
		if(tag == "hideCenter")
		{
			Debug.Log("hideCenter");
			gameObject.active = false;
		}
	}
	
	// per collisioni circle con capsulecollider nei level 3 e 4
	public virtual System.Collections.IEnumerator  OnCollisionEnter(Collision collision)
	{
		 print("magnitude ->" + collision.relativeVelocity.magnitude);
  		
  		// Only impacts faster than 50 count; hiding follows 0.3 seconds later, and hideCenter is
  		// not handled on this path.
  		if (collision.relativeVelocity.magnitude > 50)
  		{
			gotTargManager.gotTargetCount = gotTargManager.gotTargetCount + 1;
		
			yield return new WaitForSeconds (0.3f);
		
			if(tag == "hideTarget")
			{
				gameObject.active = false;
			}
			
			if(tag == "hideTargetCompleto")
			{
				Debug.Log("hideTargetCompleto");
				cartello.SetActiveRecursively(false);
			}	
		}
	}
}
