using UnityEngine;

/// <summary>
/// Hides its mesh when the camera is farther than rVisible; at exactly rVisible it stays shown.
/// </summary>
public class Cell : MonoBehaviour {

float distance;
Transform mCamera;
public float rVisible;
MeshRenderer mRender;

	// Use this for initialization
	void Start () {
		mRender = GetComponent<MeshRenderer>();
		mCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () {
		
		distance = Vector3.Distance(transform.position, mCamera.position);
		
		if(distance > rVisible) {
			mRender.enabled = false;
		} else {
			mRender.enabled = true;
		}
		
	}
}
