/*
 * Builds a quadratic Bezier arc from a start point to a target point. Its control point sits above
 * the midpoint between this object and the target, raised by half their distance, and the arc is
 * rebuilt whenever the target moves. An optional preview places a row of sphere instances along
 * the arc and parks them at -9999 when hidden. ShowPreview and HidePreview toggle the preview, and
 * Update re-places the spheres when the target moves or right after the preview is shown.
 */
using UnityEngine;


public class SplineMove : MonoBehaviour {

public Transform start;
public Transform target;
public Vector3 startPos;
public Vector3 targetPos;

public int SpheresCount;

Vector3 targetLastPosition;
Vector3 center;

public Bezier3 curve;
float timer;
bool isPreviewEnabled;
bool isPreviewPlaced;

public GameObject spherePrefab;
public bool displayPreview;

#region Private Vars
private GameObject[] spheres;
#endregion

#region EventHandlers
// Use this for initialization
	void Start () {
		
		// Scenes at build index 5 or later override the sphere count with 40.
		if(Application.loadedLevel>=5)
			SpheresCount = 40;
		
		// With no start transform, a startPos left at zero falls back to this object's position.
		if(start != null) {
			
			startPos = start.position;
			
		} else if(startPos == Vector3.zero) {
			
			startPos = transform.position;
			
		}
		
		if(target != null) {
			
			targetPos = target.position;
			
		}	
		
		changeBezier();
		
		if(!displayPreview) {
			isPreviewEnabled = false;
		} else {
			
			isPreviewEnabled = true;
			spheres = new GameObject[SpheresCount];
			for(int i = 0; i < SpheresCount; i++) {
				spheres[i] = (GameObject)Instantiate(spherePrefab, new Vector3(-9999, -9999, -9999), Quaternion.identity);
			}
			
		}
		
		if(target != null) {
			targetLastPosition = target.position;
		} else {
			targetLastPosition = targetPos;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(target != null) {
			
			targetPos = target.position;
			
		}	
		
		if(start != null && start.position != startPos) {
			
			startPos = start.position;
			
		}
		
		if(targetPos != targetLastPosition) {
			changeBezier();
		}
		
		
		if(isPreviewEnabled) {
			// Placed when the target moves, and once after the preview is shown.
			if(targetPos != targetLastPosition || !isPreviewPlaced) {
				
				for(int i = 0; i < spheres.Length; i++) {
					// Step is 0.1/(n/10), that is 1/n: for n=40 it is 0.025, so t runs from 0 to
					// 0.975.
					spheres[i].transform.position = curve.GetPoint(i * ((0.1f)/(spheres.Length / 10f)));
				}
				isPreviewPlaced = true;
				
			}
			// Recording the target position after each update lets the next frame detect movement
			// by comparison.
			if(target != null) {
				targetLastPosition = target.position;
			} else {
				targetLastPosition = targetPos;
			}
		}
		
	}
#endregion

#region Methods

	void changeBezier() {
		
		// Example: with this object at the origin and the target at (10,0,0), the distance is 10,
		// the midpoint is (5,0,0) and the control point is (5,5,0).
		center = (targetPos - this.transform.position);
		
		var middlePoint = Vector3.MoveTowards(this.transform.position, targetPos, center.magnitude / 2.0f);
		
		center = middlePoint + Vector3.up * center.magnitude / 2.0f;
		
		curve = new Bezier3(startPos, center, targetPos);		
		
	}
	
	public void ShowPreview() {
		
		if(spheres == null) {
			
			spheres = new GameObject[SpheresCount];
			for(int i = 0; i < SpheresCount; i++) {
				spheres[i] = (GameObject)Instantiate(spherePrefab, new Vector3(-9999, -9999, -9999), Quaternion.identity);
			}
			
		}
		
		isPreviewEnabled = true;
		isPreviewPlaced = false;
		
	}
	
	public void HidePreview() {
		
		isPreviewEnabled = false;
		
		for(int i = 0; i < spheres.Length; i++) {
				spheres[i].transform.position = new Vector3(-9999, -9999, -9999);
		}
		
	}
#endregion
}

public class Bezier3 {
	
	public Vector3 a;
	public Vector3 b;
	public Vector3 c; 

		public Bezier3(Vector3 a, Vector3 b, Vector3 c) {
		this.a = a;
		this.b = b;
		this.c = c;
	}
	
	/// <summary>
	/// Uses the quadratic Bernstein weights (1-t)^2, 2t(1-t) and t^2, which sum to 1; t=0.5 gives
	/// 0.25a + 0.5b + 0.25c, and t=0 returns a.
	/// </summary>
	public virtual Vector3 GetPoint(float t) {
		
		float oneMinTime = 1.0f - t;
		
		float p1 = oneMinTime * oneMinTime;
		float p2 = 2 * t * oneMinTime;
		float p3 = t * t;
		
		return new Vector3(a.x * p1 + b.x * p2 + c.x * p3, a.y * p1 + b.y * p2 + c.y * p3, a.z * p1 + b.z * p2 + c.z * p3);
		
	}
	
}
