using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Host;

// The flight level as the start builds it: aircraft 400 top speed, 200 cruise, at 20 high.
public class FlightTests {

	static void HoldUp() { Input.Touch(Screen.width - 50f, Screen.height*0.6f); }
	static void HoldDown() { Input.Touch(50f, Screen.height*0.6f); }

	[Fact]
	public void ThrottleInTheAirLiftsAndStopsAtMaxSpeedAndAt100() {
		PlayerWarplane pw = Fly(0);
		float y = pw.transform.position.y;
		HoldUp();
		Run(50);
		Assert.InRange(pw.speed, 249f, 251f);
		Assert.True(pw.transform.position.y > y);
		Run(200);
		Assert.InRange(pw.speed, 400f, 401f);
		Assert.Equal(5f, pw.upLift);
		HoldDown();
		Run(400);
		Assert.InRange(pw.speed, 99f, 100f);
		Input.Lift();
		Run(1);
		pw.speed = 203f;
		Run(1);
		Assert.Equal(200f, pw.speed);
	}

	[Fact]
	public void OnTheGroundThrottleGoesToZeroAndNoLiftPullsDown() {
		PlayerWarplane pw = Fly(0);
		pw.onGround = true;
		float y = pw.transform.position.y;
		HoldDown();
		Run(250);
		Assert.Equal(0f, pw.speed);
		Assert.Equal(-5f, pw.upLift);
		Assert.Equal(y, pw.transform.position.y);
	}

	[Fact]
	public void BelowAThirdOfMaxSpeedThePlaneSinksAndTipsBySensors() {
		PlayerWarplane pw = Fly(0);
		pw.speed = 100f;
		float y = pw.transform.position.y;
		Run(50);
		// Lift of -5 and the stall's 0.3 * 3/4, for a second.
		Assert.Equal(y - 5.225f, pw.transform.position.y, 3);
		pw.rearSensor = true;
		Run(10);
		Assert.True(pw.transform.eulerAngles.x > 1f);
	}

	[Fact]
	public void TiltPitchesOnlyAboveMinTangageSpeedAndTurns() {
		PlayerWarplane pw = Fly(0);
		Input.acceleration = new Vector3(0.5f, 0.5f, 0f);
		pw.speed = 110f;
		Run(1);
		pw.speed = 110f;
		Assert.Equal(0f, pw.transform.eulerAngles.x, 3);
		pw.speed = 200f;
		Run(25);
		Assert.InRange(pw.transform.eulerAngles.x, 5f, 80f);
		Assert.InRange(pw.transform.eulerAngles.y, 5f, 90f);
		Assert.InRange(pw.transform.eulerAngles.z, 290f, 359f);
	}

	[Fact]
	public void InTheEditorTheAxesSteerAndTheTiltDoesNot() {
		PlayerWarplane pw = Fly(0);
		Application.isEditor = true;
		Input.acceleration = new Vector3(1f, 1f, 0f);
		Run(10);
		Assert.Equal(Quaternion.identity * Vector3.forward, pw.transform.forward);
		Input.axes["Vertical"] = -1f;
		Run(10);
		Input.axes.Clear();
		Assert.True(pw.transform.forward.y > 0.1f);
		// The throttle keys hold through the on-screen buttons' frame.
		Input.Press(KeyCode.LeftControl);
		Run(10);
		Input.Release(KeyCode.LeftControl);
		Assert.True(pw.speed > 201f);
	}

	[Fact]
	public void CockpitButtonPinsTheCameraToTheCabinAndBack() {
		PlayerWarplane pw = Fly(0);
		SmoothFollow follow = Program.mCamera.GetComponent<SmoothFollow>();
		Tap(Screen.width - 200f, 50f);
		Run(5);
		Assert.False(follow.enabled);
		Near(pw.cabine.position, Program.mCamera.position);
		Assert.False(pw.GetComponent<MeshRenderer>().enabled);
		Assert.True(pw.cabine.GetComponent<MeshRenderer>().enabled);
		Tap(Screen.width - 200f, 50f);
		Assert.True(follow.enabled);
		Assert.True(pw.GetComponent<MeshRenderer>().enabled);
		Assert.False(pw.cabine.GetComponent<MeshRenderer>().enabled);
	}

	[Fact]
	public void SliderSetsTheSpeedAndThePlaneFliesAtIt() {
		Controller c = null;
		Scene(() => {
			GameObject o = new GameObject("Plane");
			o.AddComponent<Rigidbody>();
			c = o.AddComponent<Controller>();
			c.maxSpeed = 400f;
			c.cruiseSpeed = 300f;
		});
		// A quarter down the slider.
		Input.Touch(40f, 25f + Screen.height*0.5f*0.25f);
		Run(11);
		Assert.Equal(300f, c.speed, 3);
		Assert.Equal(3f, c.transform.position.z, 3);
	}

	[Fact]
	public void LevelStartActivatesTheChosenAircraftAndItsEngineSound() {
		PlayerWarplane pw = Fly(2);
		GameController gc = Program.gc;
		Assert.Equal(new[] { false, false, true }, gc.planes.Select(p => p.activeSelf));
		Assert.Same(pw.transform, Program.mCamera.GetComponent<SmoothFollow>().Target);
		Assert.Equal("plane_cut", Source(0).clip.name);
		Assert.Equal(new[] { true, false, false }, gc.points.Select(p => p.activeSelf));
		Fly(1);
		Assert.Equal("stealthloop_cut", Source(0).clip.name);
	}

	[Fact]
	public void RingsCountOnlyInTurnAndTheLastWins() {
		Fly(0);
		GameController gc = Program.gc;
		gc.points[1].SendMessage("OnTriggerEnter", null);
		Assert.Same(gc.points[0], gc.point);
		gc.points[0].SendMessage("OnTriggerEnter", null);
		Assert.Equal(new[] { false, true, false }, gc.points.Select(p => p.activeSelf));
		Assert.Contains(Source(1).clip.name, new[] { "bonus", "bonusleech" });
		Run(1);
		Near((gc.points[1].transform.position - Program.arrow.position).normalized, Program.arrow.forward, 0.05f);
		gc.points[1].SendMessage("OnTriggerEnter", null);
		gc.points[2].SendMessage("OnTriggerEnter", null);
		Assert.Equal(InterfaceMode.Win, UserInterface.Instance.Mode);
	}

	[Fact]
	public void FastContactCrashesToLooseAndSlowContactLands() {
		PlayerWarplane pw = Fly(0);
		sensor nose = Program.sensors.First(s => s.crash && s.pw == pw);
		pw.speed = 110f;
		nose.gameObject.SendMessage("OnCollisionEnter", null);
		Assert.False(pw.isCrashed);
		pw.speed = 200f;
		nose.gameObject.SendMessage("OnCollisionEnter", null);
		Assert.Equal("grenadexplotion", Source(1).clip.name);
		Assert.True(pw.explosion.activeSelf && pw.isCrashed && pw.GetComponent<Rigidbody>().useGravity);
		Run(1);
		Assert.Equal(InterfaceMode.Loose, UserInterface.Instance.Mode);
		Assert.False(Source(0).enabled || Source(1).enabled);
	}

	[Fact]
	public void SensorsSetTheirFlagsOnContactAndClearThemOnLeaving() {
		PlayerWarplane pw = Fly(0);
		GameObject wheels = Program.sensors.First(s => s.ground && s.pw == pw).gameObject;
		wheels.SendMessage("OnTriggerEnter", null);
		Assert.True(pw.onGround && pw.rearSensor && !pw.frontSensor);
		wheels.SendMessage("OnTriggerExit", null);
		Assert.False(pw.onGround || pw.rearSensor);
		wheels.SendMessage("OnCollisionStay", null);
		Assert.True(pw.onGround && pw.rearSensor);
	}

	[Fact]
	public void LoopSoundOnTheFirstSourceAndOneOffsOnTheSecond() {
		Fly(0);
		SoundPlayer.PlaySound("bonus", false);
		Assert.True(Source(0).loop && Source(0).isPlaying);
		Assert.Equal("bonus", Source(1).clip.name);
		Assert.False(Source(1).loop);
		Assert.True(Source(1).isPlaying);
	}

	[Fact]
	public void StartPicksInTheHangarThenWinsAndLoses() {
		StringWriter output = new StringWriter();
		System.Console.SetOut(output);
		Program.Main(new[] { "2" });
		string text = output.ToString();
		Assert.Contains("Flight with aircraft 2, engine sound plane_cut", text);
		Assert.Contains("Ring 3 reached", text);
		Assert.Contains("Interface: You win!", text);
		Assert.Contains("Interface: You lose!; audio sources enabled: False, False", text);
	}
}
