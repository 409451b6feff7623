using UnityEngine;

public class RotateAroundScript : MonoBehaviour {
	
	/// <summary>
	/// Degrees per second around RotatePoint along RotateVector.
	/// </summary>
	public float Speed = 1f;
	public Vector3 RotateVector = new Vector3(0f,1f,0f);
	public Transform RotatePoint;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		transform.RotateAround(RotatePoint.position, RotateVector, Speed * Time.deltaTime);
		
	}
	
}
