using UnityEngine;

/// <summary>
/// Yaws this transform and pitches gunBarrel toward target while it is within maxTrackingRange.
/// HasShot reports whether a shot would line up.
/// </summary>
[System.Serializable]
public class TurretScript : MonoBehaviour {

	public Transform target;
	public bool instantAim;
	public float yRotationRate = 2;
	public float xRotationRate = 2;
	public bool restrictYRotation;
	public float minYRotation = -180;
	public float maxYRotation = 180;
	public float maxUpAngle = 45;
	public float maxDownAngle = 5;
	public bool lead;
	public float aimPrecision = 4;
	public int maxTrackingRange = 100;
	
	//The game object that the turret will fire from.
	public Transform gunBarrel;
	
	//The string that we'll use to debug the target's direction in the gui.
	public string debugInfo;
	public bool ignoreObstacles;
	
	//Bool determining whether or not the rifle has taken a shot at the player.
	public bool hasShot;
	
	void Start () {
		//If our gun barrel is still empty, then we'll assume that the object that this script is attached to is the gun barrel.
		//This is just to make sure that we have something to base our rotation off of. For all intents and purposes, the developer should still
		//assign a Transform to the turret's gun barrel that corresponds to its firing barrel.
		if(!gunBarrel) gunBarrel = transform;
	}
	
	//A function to determine, quite simply, if the turret is targeting the player / target.
	bool HasShot() {
		//First thing we do is assume that the target is null. If so, turn off the hasShot bool and return false, since we don't know if we've hit anything.
		if(!target) {
			debugInfo = "No target.";
			hasShot = false; 
			return false;
		}
		
		//This is the variable that we'll use to keep track of the direction (in the gunBarrel's transform terms) to our target.
		Vector3 tarDir = gunBarrel.InverseTransformPoint(target.position);
		
		//If we're not ignoring any obstacles that may be in the way of the turrets gun barrel and the target,
		//then we'll run a raycast against the direction to the target just to make sure that nothing is in the way.
		if(!ignoreObstacles) {
			//Begin the typical raycast stuff. We begin by getting the direction to our target.
			Vector3 direction = target.position - gunBarrel.position;
			
			//Attempt the cast, and store all of the RaycastHits in newHitArray.
			RaycastHit[] newHitArray = Physics.RaycastAll (gunBarrel.position, direction, direction.magnitude);
			
			//Now - using a handy foreach loop, we run through each of the objects that our raycast hit.
			debugInfo = string.Empty;
			// The ray runs from gunBarrel to the target. Any collider it crosses other than the
			// target's fails the check, whatever the hit order.
			foreach(RaycastHit rayHit in newHitArray) {
				
				//Now, we debug the name of the object just to make sure that we're seeing exactly what we're hitting.
				debugInfo += rayHit.transform.name + " ";
				
				//In this case, we're looking to actually hit the target's collider; this way, we can say that for certain that
				//we're actually targeting the current target.
				if(rayHit.collider != target.collider) {
					//If we didn't hit the same collider that our target has, then we must be hitting an obstacle, so, say that we're not hitting our target,
					//and return false, since we, in fact, don't have a shot on our target.
					debugInfo = "Target not visible.";
					hasShot = false;
					return false;
				}
			}
		}
		
		//Next, we do the distance check.
		//If the distance to our target is greater than what we've set to be the range of our script, then say that the target is out of range
		//and return false, since we can't hit the target from where we are.
		if(tarDir.magnitude > maxTrackingRange) {
			// tarDir is in gunBarrel's local space, so the barrel's scale affects this distance.
			// Update compares world distance instead.
			debugInfo = "Target out of range.";
			hasShot = false;
			return false;
		}
		
		//We find the ANGLE between the direction to the target, in the gun barrel's local space, and the forward vector.
		float angle = Vector3.Angle(tarDir, Vector3.forward);
		
		//Debug the angle for reference.
		debugInfo = "Target offset angle: " + angle;
		
		//Setting hasShot to true if the angle is less than the aim precision.
		hasShot = angle < aimPrecision;
		
		// The comparison is strict: with aimPrecision 4, an offset of exactly 4 degrees gives no
		// shot.
		return hasShot;
	}
	
	
	void Update ()  {
		//If there's no target, then we're done, since we've got nothing to rotate towards.
		if(!target)return;
		
		// Out of range, the turret keeps its last pose.
		if((target.position - transform.position).magnitude > maxTrackingRange) return;
		
		//The direction that we need to face is relative to our gun barrel. If it's closer to the Z axis, then we need to turn slightly to face the target.
		Vector3 tarDir = gunBarrel.InverseTransformPoint(target.position);
		// Normalised, so x and y lie in -1..1 and the turn speed does not grow with distance.
		tarDir.Normalize();
		
		//A quick little variable to hold our new rotation position.
		Vector3 tRotTarget = Vector3.zero;
		
		// LookAt also pitches the root, and that pitch is carried into tRotTarget.x for the
		// barrel. Otherwise the rates are degrees per second at full offset: a target straight to
		// the right with yRotationRate 2 turns 2 degrees per second, and a target above lowers x,
		// which pitches up.
		if(instantAim) {
			//If we're instantly aiming, then we just LookAt the target.
			transform.LookAt(target);
			tRotTarget = transform.localEulerAngles;
		} else {
			//If we're not instantly aiming, then we have to do all of the rotation stuff manually.
			
			//Set our new rotation target's Y value to our current Y rotation.
			tRotTarget.y = transform.localEulerAngles.y;
			//Set our new rotation target's X value to our gun barrel's current X rotation.
			tRotTarget.x = gunBarrel.localEulerAngles.x;
			//Get the target's direction, and use that value * the Y rotation rate to determine where we rotate on the Y axis.
			tRotTarget.y += yRotationRate * tarDir.x * Time.deltaTime;
			//Get the target's direction, and use that value * the X rotation rate to determine where we rotate on the X axis.
			tRotTarget.x -= xRotationRate * tarDir.y * Time.deltaTime;
		}
		
		//If we're setting the rotation range on our rotation, then we have to do a little more work.
		if(restrictYRotation) tRotTarget.y = ClampAngle(tRotTarget.y, minYRotation, maxYRotation);
		
		//No matter what, we have to clamp some point in the X rotation in order to prevent a horribly uncomfortable experience.
		tRotTarget.x = ClampAngle(tRotTarget.x, 360 - maxUpAngle, maxDownAngle);
		
		//We set the object's local Y rotation value to make it rotate side to side, and the gun barrel's local X rotation to make it rotate up and down.
		Vector3 turretEuler = transform.localEulerAngles;
		// Yaw goes on the root first. Its x is then cleared, so only the barrel carries pitch.
		turretEuler.y = tRotTarget.y;
		transform.localEulerAngles = turretEuler;
		
		turretEuler = transform.localEulerAngles;
		turretEuler.x = 0;
		transform.localEulerAngles = turretEuler;
		
		// After the clamp, x lies between 360 - maxUpAngle and 360 + maxDownAngle, which is 315 to
		// 365 with the defaults. ClampAngle snaps an out-of-range angle to max unless it lies 180
		// or more past the range midpoint. For example, 10 becomes 370, which is 30 past the 340
		// midpoint, so it snaps to 365, read as 5 degrees down.
		Vector3 barrelEuler = gunBarrel.localEulerAngles;
		barrelEuler.x = tRotTarget.x;
		gunBarrel.localEulerAngles = barrelEuler;
	}
	
	//This is a little tricky. The basic premis of it is to make sure that, instead of rotating from -180 to 180, it just rotates from 0 to 360.
	float ClampAngle (float a, float min, float max) {
		while(max < min) max += 360; //If max is less than min, we want to make it greater than min.
		while(a > max) a -= 360; //If our angle is greater than our max value, then we need to subtract until we're between min and max.
		while(a < min) a += 360; //Same thing as above. If our angle is less than min, we need to add on numbers until we're in between min and max.
		
		//This bit is just to make sure that our optimized value (the one that goes from 0 to 360, not -180 to 180) doesn't make our
		//turret appear to clip through other objects as it rotates into our min / max rotation range.
		return a <= max ? a : a - (max + min) * 0.5f >= 180 ? min : max;
	}
	
	//Called by Unity in the editor when the object is selected - draws the lines that describe our turret's max firing range
	//and its rotation limits.
	void OnDrawGizmosSelected () {
		Vector3 in1 = Vector3.zero; 
		Vector3 in2 = Vector3.zero;
		Vector3 oposite1 = Vector3.zero;
		Vector3 oposite2 = Vector3.zero;
		Vector3 hingeup = Vector3.zero;
		//This variable holds the amount of separation between each of the lines that we'll be drawing to describe the rotation limits.
		float angleSep;
		// Twelve segments span the Y limits. Unrestricted, 30 degrees each closes the full circle.
		if(restrictYRotation) 
			angleSep = (maxYRotation - minYRotation) / 12;
		else
			angleSep = 30;
			
		float floorSep = 0;
		float radius = 0;
		float yP = 0;
		//Now, we find out what our lines will originate from.
		Vector3 tPos = transform.position;
		//And, we find out our local space (our parent) to determine where we are in the world.
		Transform par = transform.parent;
		// Every direction is turned through the parent, so an unparented turret draws nothing, not
		// even the range sphere.
		if(!par) return;
		
		//==================================================Begin Max Range Sphere
		//We set the color of the Gizmos (the lines that we draw) to be semi-transparent royal blue.
		Gizmos.color = new Color(0, 0, 1, 0.4f);
		Gizmos.DrawWireSphere (transform.position, maxTrackingRange);
		//==================================================End Max Range Sphere
		
		//The length of the "fan" or "cone" that makes up our rotation limit lines.
		float fanLength = 10;
		
		for(int n = 0; n<12; n++) {
			//Both of the below pairs use our angleSep variable to find the horizontal directions where we'll start and end our lines.
			in1.x = Mathf.Sin((minYRotation + n*angleSep) * Mathf.Deg2Rad);
			in1.z = Mathf.Cos((minYRotation + n*angleSep) * Mathf.Deg2Rad);
			in2.x = Mathf.Sin((minYRotation + (n+1) * angleSep) * Mathf.Deg2Rad);
			in2.z = Mathf.Cos((minYRotation + (n+1) * angleSep) * Mathf.Deg2Rad);
			
			//pLoc is just our counter for the vertical steps of the cone.
			for(int pLoc = 0; pLoc<6; pLoc++) {
				// Six rings split the elevation from -maxDownAngle to maxUpAngle into five steps.
				// The defaults give -5, 5, 15, 25, 35 and 45 degrees.
				floorSep = -maxDownAngle + (maxUpAngle + maxDownAngle) * pLoc / 5;
				radius = fanLength * Mathf.Cos(floorSep * Mathf.Deg2Rad);
				yP = fanLength * Mathf.Sin(floorSep * Mathf.Deg2Rad);
				oposite1 = tPos + par.TransformDirection(in1 * radius + Vector3.up * yP);
				oposite2 = tPos + par.TransformDirection(in2 * radius + Vector3.up * yP);
				
				// radius and yP now describe the next ring up, so the green hinge lines join each
				// ring to the one above. On the top ring they are not updated, and the hinge has
				// zero length.
				if(pLoc < 5) {
					floorSep = -maxDownAngle + (maxUpAngle + maxDownAngle) * (pLoc+1) / 5;
					radius = fanLength * Mathf.Cos(floorSep * Mathf.Deg2Rad);
					yP = fanLength * Mathf.Sin(floorSep * Mathf.Deg2Rad);
				}
				
				Gizmos.color = new Color(1, 0.5f, 0, 0.4f);
				Gizmos.DrawLine(oposite1, oposite2);
				
				if(pLoc == 0) {
					//The lowest ring is drawn in red, with a line back to the turret.
					Gizmos.color = new Color(1, 0, 0, 0.4f);
					Gizmos.DrawLine(oposite1, transform.position);
				}
				else if(pLoc == 5 && maxUpAngle < 90) {
					//The highest ring is drawn in yellow, with a line back to the turret.
					Gizmos.color = new Color(1, 1, 0, 0.4f);
					Gizmos.DrawLine(oposite1, transform.position);
				}
				
				if(restrictYRotation) {
					if(n == 0) { 
						//For drawing the left side of the rotation limit, we just make things color of lime green (-= GREEN).
						Gizmos.color = new Color(0, 1, 0, 0.4f);
						//Another line emanating from our turret towards our left rotation limit.
						Gizmos.DrawLine(oposite1, transform.position);
						hingeup = tPos + par.TransformDirection(in1 * radius + Vector3.up * yP);
						Gizmos.DrawLine(oposite1, hingeup);
					}
					else if(n == 11) {
						//Same thing as before, but this time applied to the right rotation limit.
						Gizmos.color = new Color(0, 1, 0, 0.4f);
						Gizmos.DrawLine(oposite2, transform.position);
						hingeup = tPos + par.TransformDirection(in2 * radius + Vector3.up * yP);
						Gizmos.DrawLine(oposite2, hingeup);
					}
				}
			}
		}
	}
	
}
