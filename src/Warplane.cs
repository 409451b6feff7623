/*
 * Flight model that runs in FixedUpdate until a crash. It zeroes the rigidbody velocities so
 * motion comes only from direct transform moves, reads signed pitch and roll, and derives
 * softening factors. It then moves forward, pitches, yaws with banking, levels back toward zero
 * and sinks at low speed. Subclasses supply vertical, horizontal, moveUp and moveDown, while
 * sensor components set the ground and contact flags. CheckCrash ends flight on a hit above 30% of
 * max speed.
 */
using UnityEngine;

public class Warplane : MonoBehaviour {

public bool isCrashed;
	
public float speed;
public float cruiseSpeed;

public float accSpeed;
public float maxSpeed;

public float upSpeed;
public float minTangageSpeed;

public float rotSpeed;

public float horizontalSoft;
public float verticalSoft;

public float upLift;

protected float vertical;
protected float horizontal;
protected bool moveUp;
protected bool moveDown;

public float gravity = 0.3f;

public bool onGround;
public bool rearSensor;
public bool frontSensor;
public bool upFrontSensor;

public GameObject explosion;
	
Vector3 position;
Vector3 rotation;

protected Transform tform;
protected Rigidbody rbody;

	protected virtual void Start () {
		tform = transform;
		rbody = GetComponent<Rigidbody>();
	}
	
	protected virtual void Update () {
	
	}
	
	protected virtual void FixedUpdate () {
		
		if(!isCrashed) {
	
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
	
		position = tform.position;
	
		// Euler angles arrive as 0 to 360; ClampAngle maps them to -180 to 180, so 350 becomes -10
		// and the signed limits below work.
		rotation = new Vector3(ClampAngle(tform.eulerAngles.x), ClampAngle(tform.eulerAngles.y), ClampAngle(tform.eulerAngles.z));
	
		CalculateSoft();
		
		Flight();
		Tangage();
		Yaw();
		
		RotateBack();
		
		ApplyGravity();
		
		}
		
	}
	
	void Tangage() {
		
		if(!onGround) {
		
		if(vertical > 0 && speed > minTangageSpeed && rotation.x < 80) {
			tform.Rotate(Time.deltaTime*upSpeed*vertical*(1.0f-verticalSoft), 0f, 0f);
		} else if(vertical < 0 && speed > minTangageSpeed && rotation.x > -80) {
			tform.Rotate(Time.deltaTime*upSpeed*vertical*(1.0f-verticalSoft), 0f, 0f);
		}
		
		}
		
	}
	
	void Yaw() {
		
		if(horizontal != 0f) {
			
			if(onGround) {
				
				tform.Rotate(0f, horizontal*Time.deltaTime*rotSpeed*0.3f, 0f, Space.World);
				
			} else {
			
				tform.Rotate(0f, Time.deltaTime*rotSpeed*horizontal, 0f, Space.World);
			
				if(Mathf.Abs(rotation.z) < 70f) {
			
					tform.Rotate(0f, 0f, Time.deltaTime*rotSpeed*horizontal*-(1f-horizontalSoft));
				}
			
			}
		}
		
	}
	
	/// <summary>
	/// The factors grow with tilt: a pitch of 30 degrees gives 0.3, which scales pitch input by 0.7
	/// in Tangage and sets the leveling rate in RotateBack. Past 80 degrees of pitch or 70 of roll,
	/// the factor jumps to 1.
	/// </summary>
	void CalculateSoft() {
		
		if(Mathf.Abs(rotation.x) < 80f) {
			verticalSoft = Mathf.Abs(rotation.x) / 100f;
		}else {
			verticalSoft = 1.0f;
		}
		
		if(Mathf.Abs(rotation.z) < 70f) {
			horizontalSoft = Mathf.Abs(rotation.z) / 100f;
		}else {
			horizontalSoft = 1.0f;
		}
		
	}
	
	void RotateBack() {
		
		if(Mathf.Abs(rotation.z) > 1.0f) {
			// The return rate is proportional to tilt: a 30 degree roll gives 0.3 * 200 = 60
			// degrees per second back toward level.
			tform.Rotate(0f, 0f, horizontalSoft*Time.deltaTime*-200f*(Mathf.Sign(rotation.z)));
		}
		
		if(!onGround) {
			if(Mathf.Abs(rotation.x) > 1.0f) {
				tform.Rotate(verticalSoft*Time.deltaTime*-200f*(Mathf.Sign(rotation.x)), 0f, 0f);
			}
		}
		
	}
	
	void Flight() {
		
		// Lerping by deltaTime toward a point speed/20 ahead moves deltaTime*speed/20 units: speed
		// 100 with 0.02 s steps moves 0.1 units per step.
		tform.position = Vector3.Lerp(tform.position, tform.position + (tform.forward * speed/20), Time.deltaTime);
		
		if(onGround) {
			
			if(moveUp && speed < maxSpeed) {
				speed += Time.deltaTime*accSpeed*1.0f;
			}
			if(moveDown && speed > 0f) {
				speed -= Time.deltaTime*accSpeed*1.0f;
			}
			
		} else {
		
		if(moveUp && speed < maxSpeed) {
			speed += Time.deltaTime*accSpeed;
		}
		// In the air, braking stops once speed is down to 100.
		if(moveDown && speed > 100f) {
			speed -= Time.deltaTime*accSpeed;
		}
		
		}
		
		if(speed < 0f) speed = 0f;
		
		if(!onGround) {
		
		// With no throttle input, an airborne speed within 5 of cruise snaps to cruise.
		if(!moveUp && !moveDown)
			if(speed > (cruiseSpeed - 5f) && speed < (cruiseSpeed + 5f))
				speed = cruiseSpeed;
		
		}
		
		if(!moveUp && !moveDown) {
		
			if(speed > cruiseSpeed*0.9f & speed < cruiseSpeed) {
				speed += Time.deltaTime*accSpeed*1.0f;
			}
			if(speed > cruiseSpeed*0.9f & speed > cruiseSpeed) {
				speed -= Time.deltaTime*accSpeed*1.0f;
			}
	
		}
	
		// Lift is 5% of the speed above cruise, clamped to ±5: with cruise 100, speed 140 gives 2
		// units per second up, and speed 0 gives -5.
		upLift = Mathf.Clamp((speed - cruiseSpeed)*0.05f, -5f, 5f);
		
		// On the ground only positive lift moves the plane, so negative lift is ignored there.
		if(!onGround || upLift > 0)
			tform.Translate(0f, upLift*Time.deltaTime, 0f);
		
		
	}
	
	void ApplyGravity() {
		
		// Below 30% of max speed, contact sensors pitch the plane at 20 degrees per second, and it
		// sinks in proportion to how far speed is below max.
		if(speed < maxSpeed*0.3f) {
			
			if(!frontSensor && rearSensor) {
				tform.Rotate(Time.deltaTime*20f,0,0);
			}
			if(frontSensor &&!rearSensor) {
				tform.Rotate(Time.deltaTime*-20f,0,0);
			}
			
			if(upFrontSensor) {
				tform.Rotate(Time.deltaTime*-20f,0,0);
			}
			
			// The value is positive for speed below max, so the plane sinks along its local down
			// axis.
			float t = gravity*((maxSpeed-speed)/maxSpeed);
			
			if(!onGround)
				tform.Translate(0f,-t*Time.deltaTime,0f);
		}
		
	}
	
	/// <summary>
	/// A hit is a crash only above 30% of max speed. Setting isCrashed makes FixedUpdate stop
	/// resetting velocities, and the enabled gravity lets the rigidbody fall.
	/// </summary>
	public void CheckCrash() {
		if(speed > maxSpeed*0.3f){
			SoundPlayer.PlaySound("grenadexplotion", false);
			explosion.SetActive(true);
			isCrashed = true;
			rbody.useGravity = true;
		}
	}

	// Clamps the angle value between 180 and -180 degrees
	float ClampAngle(float angle) {
		if(angle > 180f) angle -= 360f;
		if(angle < -180f) angle += 360f;
		return angle;
	}


}
