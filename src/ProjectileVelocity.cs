using UnityEngine;
public class ProjectileVelocity : MonoBehaviour
{
	
	public static float InitialVelocity(Vector3 targetPoint, Transform objectToMove, float angle)
	{
		
		// Stop our object going to the point in 3D space.
		// Instead look at the point in 3D space but on the same height as our cannon.
		Vector3 tempTarget = new Vector3(targetPoint.x, objectToMove.position.y, targetPoint.z);
		objectToMove.LookAt(tempTarget);
		
		// Calculate the angle between the vector between the two game objects and the horizontal only plane.
		Vector3 targetDirection = (targetPoint - objectToMove.position).normalized;
		float yAngle = Vector3.Angle(targetDirection, objectToMove.forward);
		
		
		//  Force our cannon to rotate to our specified angle.
		objectToMove.Rotate(-angle, 0,0);
		
		float finalAngle = 2*angle;
		
		float distance = Vector3.Distance(targetPoint, objectToMove.position);
		
		// Part of the final equation that needs to be simplified.
		float part = (Mathf.Cos(yAngle*Mathf.Deg2Rad) * Mathf.Cos(yAngle*Mathf.Deg2Rad));
		
		
		// If the target is above us
		if(targetPoint.y > objectToMove.position.y)
		{
			float velocity = (finalAngle - yAngle);
			
			float secondPart = Mathf.Sin(velocity*Mathf.Deg2Rad);
			
			float firstPart = Mathf.Sin(yAngle*Mathf.Deg2Rad);
			
			
			float bottomPart = (distance * Mathf.Abs(Physics.gravity.y)) * part;
			
			float velo = Mathf.Sqrt(Mathf.Abs(bottomPart / (secondPart - firstPart)));
			
			return velo;
		}
		else
		{
			float velocity = (finalAngle + yAngle);
			
			// We might as well find out both sides of the fraction while we are at it.
			float firstPart = Mathf.Sin(velocity * Mathf.Deg2Rad);
			float secondPart = Mathf.Sin(yAngle * Mathf.Deg2Rad);
			
			// Our calculated distance is multiplied by the gravity value we are using...
			float bottomPart = ((distance * Mathf.Abs(Physics.gravity.y)) * part);
			
			// Our left hand side fraction that we have worked out...
			float leftPart = firstPart + secondPart;
			
			float velo = Mathf.Sqrt(Mathf.Abs(bottomPart / leftPart));
			
			return velo;
		}
	}
}
