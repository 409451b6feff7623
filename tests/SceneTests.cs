/*
 * Drives small hand-built scenes through Host.Scene and checks what the components leave behind
 * after a set number of frames. Each test creates its objects inside the build callback, so they
 * exist when the first frame is stepped, and keeps references in locals that the lambda captures.
 * It then advances time with Run or Tap and inspects positions, active flags, GUI.drawn or static
 * state. Host steps one frame of 0.02 s on load, so every frame count below includes that frame.
 * Tests share engine statics such as Engine.scenes and Selector.num.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Host;

// Scenes of a few objects, wired as the inspector would.
public class SceneTests {

	static GameObject Object(string name, Vector3 position) {
		GameObject o = new GameObject(name);
		o.transform.position = position;
		return o;
	}

	[Fact]
	public void HangarPicksWithWrapAndLoadsLevel2() {
		Selector s = null;
		// Gives level 2 an empty build so the last tap has a scene to load.
		Engine.scenes[2] = () => { };
		Scene(() => {
			s = Object("Selector", Vector3.zero).AddComponent<Selector>();
			s.planes = Enumerable.Range(0, 3).Select(i => Object("Aircraft", Vector3.zero)).ToArray();
			foreach(GameObject p in s.planes) p.SetActive(false);
		});
		Assert.Equal(new[] { true, false, false }, s.planes.Select(p => p.activeSelf));
		// Pressing A on the first of three planes wraps back to the last, so index 0 steps to 2.
		Input.Press(KeyCode.A);
		Run(1);
		Input.Release(KeyCode.A);
		Assert.Equal(new[] { false, false, true }, s.planes.Select(p => p.activeSelf));
		// D is held for two frames, yet num ends at 0, which is one wrapped step from 2; two steps
		// would give 1, so only the press frame counts.
		Input.Press(KeyCode.D);
		Run(2);
		Input.Release(KeyCode.D);
		Assert.Equal(0, Selector.num);
		// A tap at 85% of the width steps forward to plane 1, one at 15% steps back to 0, and one
		// centred at 80% of the height loads level 2; each y subtracts Interface.bannerSizeY and
		// adds one.
		Tap(Screen.width*0.85f, Screen.height*0.45f - Interface.bannerSizeY + 1f);
		Assert.Equal(new[] { false, true, false }, s.planes.Select(p => p.activeSelf));
		Tap(Screen.width*0.15f, Screen.height*0.45f - Interface.bannerSizeY + 1f);
		Assert.Equal(0, Selector.num);
		Tap(Screen.width*0.5f, Screen.height*0.8f - Interface.bannerSizeY + 1f);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void HangarCameraOrbitsAndFacesItsTarget() {
		Transform camera = null;
		Scene(() => {
			camera = Object("Camera", new Vector3(0f, 0f, -10f)).transform;
			camera.gameObject.AddComponent<CameraAngar>().target = Object("Stand", Vector3.zero).transform;
		});
		// Scene's own frame plus 49 makes 50 frames of 0.02 s. Turning the start (0,0,-10) by 20°
		// gives x = -10·sin 20° ≈ -3.4202 and z = -10·cos 20° ≈ -9.3969.
		Run(49);
		// 20 degrees in one second, around the up axis.
		Near(new Vector3(-3.4202f, 0f, -9.3969f), camera.position);
		// Facing the target at the origin means forward is the reverse of the unit position.
		Near(-camera.position.normalized, camera.forward);
	}

	[Fact]
	public void CollectingCountsDestroysAndWinsWhenAllAreTaken() {
		Collectioner c = null;
		GameObject[] coins = null;
		Scene(() => {
			new GameObject("Interface").AddComponent<UserInterface>();
			c = Object("Plane", Vector3.zero).AddComponent<Collectioner>();
			c.ObjectTag = "Coin";
			c.ShowInfo = true;
			// The explosion template is inactive and tagged Boom, and the Boom found later is
			// expected at the hit coin's position (1,2,3).
			c.Explosion = Object("Explosion", Vector3.zero);
			c.Explosion.tag = "Boom";
			c.Explosion.SetActive(false);
			coins = new[] { Object("Coin", new Vector3(1f, 2f, 3f)), Object("Coin", Vector3.zero) };
			foreach(GameObject coin in coins) coin.tag = "Coin";
		});
		// The Collision wraps the coin that was hit; one frame is stepped before checking, so the
		// removal and the new count have taken effect.
		c.gameObject.SendMessage("OnCollisionEnter", new Collision(coins[0]));
		Run(1);
		Assert.Single(GameObject.FindGameObjectsWithTag("Coin"));
		Near(new Vector3(1f, 2f, 3f), GameObject.FindGameObjectWithTag("Boom").transform.position);
		// Taking one of two coins shows 1/2 while the mode stays Game; taking the second switches
		// the mode to Win.
		Assert.Equal("1/2", UserInterface.Instance.LeftUpText);
		Assert.Equal(InterfaceMode.Game, UserInterface.Instance.Mode);
		c.gameObject.SendMessage("OnCollisionEnter", new Collision(coins[1]));
		Run(1);
		Assert.Equal(InterfaceMode.Win, UserInterface.Instance.Mode);
	}

	[Fact]
	public void InterfaceShowsTheTextAndTheScreenOfItsMode() {
		UserInterface ui = null;
		Scene(() => ui = new GameObject("Interface").AddComponent<UserInterface>());
		ui.LeftUpText = "3/5";
		Run(1);
		// GUI.drawn holds exactly this frame's label, so Game mode draws only the text.
		Assert.Equal(new object[] { "3/5" }, GUI.drawn);
		ui.Mode = InterfaceMode.Win;
		Run(1);
		Assert.Contains("You win!", GUI.drawn);
		ui.Mode = InterfaceMode.Loose;
		Run(1);
		Assert.Contains("You lose!", GUI.drawn);
	}

	[Fact]
	public void CameraSettlesBehindAndAboveItsTargetFacingIt() {
		Transform camera = null;
		Scene(() => {
			Transform target = Object("Plane", Vector3.zero).transform;
			target.Rotate(0f, 90f, 0f);
			camera = Object("Camera", Vector3.zero).transform;
			camera.gameObject.AddComponent<SmoothFollow>().Target = target;
		});
		// 500 frames make ten seconds. The target, turned 90° about up, faces +X, so the spot
		// behind and above it is 10 back on X and 5 up.
		Run(500);
		Near(new Vector3(-10f, 5f, 0f), camera.position);
		Near(-camera.position.normalized, camera.forward);
	}

	[Fact]
	public void FollowsFlatAndHidesCellsBeyondRVisible() {
		Transform target = null, camera = null;
		MeshRenderer mesh = null;
		Scene(() => {
			target = Object("Plane", new Vector3(3f, 0f, 4f)).transform;
			camera = Object("Camera", Vector3.zero).transform;
			camera.gameObject.tag = "MainCamera";
			camera.gameObject.AddComponent<FollowTransform>().target = target;
			GameObject cell = Object("Cell", new Vector3(0f, 10f, 0f));
			mesh = cell.AddComponent<MeshRenderer>();
			cell.AddComponent<Cell>().rVisible = 10f;
		});
		// After the first frame the camera sits on the target at (3,0,4). The cell at (0,10,0) is
		// √125 ≈ 11.18 away, past rVisible 10, so it is hidden.
		Near(new Vector3(3f, 0f, 4f), camera.position);
		Assert.False(mesh.enabled);
		// At the origin the cell is exactly 10 away and the test expects it shown, so a distance
		// equal to rVisible counts as visible. Two frames let the camera move and the cell
		// respond, whichever updates first.
		target.position = Vector3.zero;
		Run(2);
		Assert.True(mesh.enabled);
	}

	[Fact]
	public void FadeCoversTheScreenAndClearsWithinThreeSeconds() {
		Scene(() => new GameObject("Fade").AddComponent<FadeIn>());
		// The single drawn item is the black texture; after one frame its alpha is just under
		// opaque.
		Texture2D black = (Texture2D)GUI.drawn.Single();
		Assert.InRange(black.GetPixel(0, 0).a, 0.9f, 0.999f);
		// After 101 frames (2.02 s) alpha is 0, and after 151 frames (3.02 s) nothing is drawn.
		Run(100);
		Assert.Equal(0f, black.GetPixel(0, 0).a);
		Run(50);
		Assert.Empty(GUI.drawn);
	}

	[Fact]
	public void RotatorsOrbitersWaterAndLifetime() {
		Transform pivot = null, mesh = null, orbiter = null;
		Renderer water = null;
		GameObject mortal = null;
		Scene(() => {
			pivot = Object("Pivot", new Vector3(1f, 0f, 0f)).transform;
			pivot.gameObject.AddComponent<RotatorScript>().Speed = 90f;
			mesh = Object("Mesh", new Vector3(1f, 0f, 0f)).transform;
			mesh.gameObject.AddComponent<MeshRenderer>().meshCenter = new Vector3(0f, 0f, 1f);
			RotatorScript r = mesh.gameObject.AddComponent<RotatorScript>();
			r.Speed = 90f;
			r.BoundsCenterMode = true;
			orbiter = Object("Orbiter", new Vector3(0f, 0f, 5f)).transform;
			RotateAroundScript a = orbiter.gameObject.AddComponent<RotateAroundScript>();
			a.Speed = 90f;
			a.RotatePoint = Object("Point", Vector3.zero).transform;
			water = Object("Water", Vector3.zero).AddComponent<MeshRenderer>();
			water.gameObject.AddComponent<WaterSimpleScript>().offestValue = new Vector2(0.1f, 0f);
			mortal = Object("Spark", Vector3.zero);
			mortal.AddComponent<LifetimeDestroyer>().LifeTime = 0.9f;
		});
		// A second in all, with the first frame's.
		Run(1, 0.98f);
		// A plain rotator spins in place: its position is unchanged and its yaw reaches 90 after
		// one second at 90°/s.
		Near(new Vector3(1f, 0f, 0f), pivot.position);
		Near(new Vector3(0f, 90f, 0f), pivot.eulerAngles);
		// With BoundsCenterMode, the expected end puts the pivot at (1,0,1), which is meshCenter
		// offset from (1,0,0). The offset (0,0,-1), turned 90° about up, becomes (-1,0,0), so the
		// mesh ends at (0,0,1).
		Near(new Vector3(0f, 0f, 1f), mesh.position);
		// The orbiter's (0,0,5) turns the same way about the origin, from +Z to +X.
		Near(new Vector3(5f, 0f, 0f), orbiter.position);
		Assert.Equal(0.2f, water.material.mainTextureOffset.x, 3);
		// With LifeTime 0.9, the spark is still active at the one-second mark and gone after one
		// more one-second frame.
		Assert.True(mortal.activeInHierarchy);
		Run(1, 1f);
		Assert.False(mortal.activeInHierarchy);
	}

	[Fact]
	public void ArcRisesHalfTheDistanceFollowsTheTargetAndPreviews() {
		SplineMove s = null, shown = null;
		Transform target = null;
		Scene(() => {
			target = Object("Target", new Vector3(20f, 0f, 0f)).transform;
			s = Object("Start", Vector3.zero).AddComponent<SplineMove>();
			s.target = target;
			s.SpheresCount = 20;
			s.spherePrefab = Object("Sphere", Vector3.zero);
			s.spherePrefab.tag = "Sphere";
			s.spherePrefab.SetActive(false);
			// Shown from the start, with fewer than ten spheres.
			shown = Object("Start", Vector3.zero).AddComponent<SplineMove>();
			shown.target = target;
			shown.SpheresCount = 5;
			shown.displayPreview = true;
			shown.spherePrefab = Object("Dot", Vector3.zero);
			shown.spherePrefab.tag = "Dot";
			shown.spherePrefab.SetActive(false);
		});
		// A start and target 20 apart put the arc's midpoint 5 above their halfway point.
		Near(new Vector3(10f, 5f, 0f), s.curve.GetPoint(0.5f));
		s.ShowPreview();
		target.position = new Vector3(0f, 0f, 20f);
		Run(1);
		Near(new Vector3(0f, 5f, 10f), s.curve.GetPoint(0.5f));
		GameObject[] spheres = GameObject.FindGameObjectsWithTag("Sphere");
		// Sphere 10 of 20 sits at t = 0.5 and dot 4 of 5 at t = 0.8, so sphere i is placed at i
		// divided by the count.
		Near(new Vector3(0f, 5f, 10f), spheres[10].transform.position);
		Near(shown.curve.GetPoint(0.8f), GameObject.FindGameObjectsWithTag("Dot")[4].transform.position);
		s.HidePreview();
		// Hiding parks every sphere at -9999 on each axis.
		Assert.All(spheres, o => Near(new Vector3(-9999f, -9999f, -9999f), o.transform.position));
	}

	[Fact]
	public void RandomPicksComeFromTheItemsAndOutOfRangeIsNull() {
		GameObject[] items = { new GameObject("a"), new GameObject("b") };
		RandomFactory factory = new RandomFactory { Objects = items };
		Assert.Contains(items.Rnd(), items);
		Assert.Contains(items.Where(o => o.name == "b").Rnd(), items.Skip(1));
		Assert.Contains(factory.GetRandom(), items);
		Assert.Same(items[1], factory.Get(1));
		// Indexes past either end return null.
		Assert.Null(factory.Get(2));
		Assert.Null(factory.Get(-1));
	}
}
