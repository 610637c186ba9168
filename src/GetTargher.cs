using UnityEngine;

[System.Serializable]
public class GetTargher : MonoBehaviour
{
	public SmoothFollow gotTargManager;
	public SmoothFollow gotTargManagerBullet;
	
	public GameObject cartello;
	
	// Use this for initialization
	public virtual void Start ()
	{
		
	}
	
	/// <summary>
	/// Counts one hit on each manager that is enabled, so a hit can count twice when both are
	/// active. The tag decides how the target is hidden.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		if(tag == "hideTarget")
		{
			
			// Only an enabled manager is incremented, which avoids counting while a manager is
			// switched off between scenes.
			if (gotTargManager.enabled)	// se il gestore di missili non e attivato evita attriti nel passaggio da scena a scena
			{
				gotTargManager.gotTargetCount = gotTargManager.gotTargetCount + 1;
			}
			if (gotTargManagerBullet.enabled)	// se il gestore di munizioni non e attivato evita attriti nel passaggio da scena a scena
			{
				gotTargManagerBullet.gotTargetCount = gotTargManagerBullet.gotTargetCount + 1;
			}
			// The sign is destroyed after one second, so further trigger hits in that second are
			// still counted.
			Destroy (cartello, 1);
		}
		if(tag == "hideCenter")
		{
			if (gotTargManager.enabled)	// se il gestore di missili non e attivato evita attriti nel passaggio da scena a scena
			{
				gotTargManager.gotTargetCount = gotTargManager.gotTargetCount + 1;
			}
			if (gotTargManagerBullet.enabled)	// se il gestore di munizioni non e attivato evita attriti nel passaggio da scena a scena
			{
				gotTargManagerBullet.gotTargetCount = gotTargManagerBullet.gotTargetCount + 1;
			}	
			gameObject.active = false;
		}
		
		if(tag == "hideTargetCompleto")
		{
			if (gotTargManager.enabled)	// se il gestore di missili non e attivato evita attriti nel passaggio da scena a scena
			{
				gotTargManager.gotTargetCount = gotTargManager.gotTargetCount + 1;
			}
			if (gotTargManagerBullet.enabled)	// se il gestore di munizioni non e attivato evita attriti nel passaggio da scena a scena
			{
				gotTargManagerBullet.gotTargetCount = gotTargManagerBullet.gotTargetCount + 1;
			}	
			// Hides the sign together with all its children without destroying it, so it can be
			// turned back on.
			cartello.SetActiveRecursively(false);
		}
	}
	
	// per collisioni circle con capsulecollider nei level 3 e 4
	public virtual System.Collections.IEnumerator  OnCollisionEnter(Collision collision)
	{
  		if (collision.relativeVelocity.magnitude > 50)
		{
			if(tag == "hideCenter")
			{
				if (gotTargManager.enabled)	// se il gestore di missili non e attivato evita attriti nel passaggio da scena a scena
				{
					gotTargManager.gotTargetCount = gotTargManager.gotTargetCount + 1;
				}	
				if (gotTargManagerBullet.enabled)	// se il gestore di munizioni non e attivato evita attriti nel passaggio da scena a scena
				{
					gotTargManagerBullet.gotTargetCount = gotTargManagerBullet.gotTargetCount + 1;
				}
				gameObject.active = false;
			}
			
			// The delay is skipped when this object was just deactivated, because Unity stops its
			// coroutines.
			yield return new WaitForSeconds (0.3f);
		
			if(tag == "hideTarget")
			{
				if (gotTargManager.enabled)	// se il gestore di missili non e attivato evita attriti nel passaggio da scena a scena
				{
					gotTargManager.gotTargetCount = gotTargManager.gotTargetCount + 1;
				}	
				if (gotTargManagerBullet.enabled)	// se il gestore di munizioni non e attivato evita attriti nel passaggio da scena a scena
				{
					gotTargManagerBullet.gotTargetCount = gotTargManagerBullet.gotTargetCount + 1;
				}
				gameObject.active = false;
			}
			
			if(tag == "hideTargetCompleto")
			{
				if (gotTargManager.enabled)	// se il gestore di missili non e attivato evita attriti nel passaggio da scena a scena
				{
					gotTargManager.gotTargetCount = gotTargManager.gotTargetCount + 1;
				}	
				if (gotTargManagerBullet.enabled)	// se il gestore di munizioni non e attivato evita attriti nel passaggio da scena a scena
				{
					gotTargManagerBullet.gotTargetCount = gotTargManagerBullet.gotTargetCount + 1;
				}					
				cartello.SetActiveRecursively(false);
			}			
		}
	}
}
