using UnityEngine;

/// <summary>
/// Orbits the target at 20 degrees per second around the world up axis, always facing it.
/// </summary>
public class CameraAngar : MonoBehaviour {

public Transform target;

	// Use this for initialization
	void Start () {
	
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Point the camera at the aircraft
		transform.LookAt(target);
		
		// Rotate camera around the aircraft
		transform.RotateAround(target.position, Vector3.up, 20*Time.deltaTime);
		
		
	}
}
