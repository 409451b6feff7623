using UnityEngine;

/// <summary>
/// Eases the camera toward a point behind and above Target, facing it.
/// </summary>
public class SmoothFollow : MonoBehaviour {

public Transform Target;
public float distance = 10f;
public float height = 5f;
public float damping = 2f;

	// After the updates, so the target has moved for this frame.
	void LateUpdate () {
		
		if(Target == null) return;
		
		Vector3 wanted = Target.position - Target.forward*distance + Vector3.up*height;
		transform.position = Vector3.Lerp(transform.position, wanted, damping*Time.deltaTime);
		transform.LookAt(Target);
		
	}
}
