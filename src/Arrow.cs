using UnityEngine;

public class Arrow : MonoBehaviour {

public GameObject point;
public GameController gc;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Re-read every frame because GameController replaces its point after each ring.
		point = gc.point;
		
		if(point != null) {
			transform.LookAt(point.transform);
		}
	
	}
	
}
