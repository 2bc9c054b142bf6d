/*
 * Drives level 1 as the example program builds it. Each test gets a fresh scene from Level.Begin
 * in the constructor and steps it with Engine.Frame. It presses the game's buttons by sending
 * their method names to GlobalControl, then checks the scripts' static fields, the scene's objects
 * and saved values. GameObject.Find returns only live objects, so finding a panel means it is
 * active. Tests that load a level call Level.Build themselves after the frame that reports the
 * load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts and the stand-in keep static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from level 1 as the start builds it, and runs frames as Unity would.
public class JobTests
{
	public JobTests()
	{
		Level.Begin();
	}

	/// <summary>
	/// Throws when no live object has that name, as Find then returns null.
	/// </summary>
	static T Get<T>(string name) => (T)(object)GameObject.Find(name).GetComponent(typeof(T));

	static void Wait(float seconds)
	{
		// Seconds become rounded frames of 0.02 s, so Wait(1.6f) runs 80 frames; the game clock
		// moves 0.02 times Time.timeScale per frame.
		for (int i = 0; i < Math.Round(seconds / Engine.frameLength); i++)
			Engine.Frame();
	}

	static void Click(string method) => GameObject.Find("GlobalControl").SendMessage(method);

	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.z, actual.z, 3);
	}

	[Fact]
	public void SceneStartResetsTheSharedRaceState()
	{
		CSharpHelper.oyunTamamlandiMi = CSharpHelper.driftVarMi = CSharpHelper.taklaAttiMi = CSharpHelper.motorCarptiMi = true;
		CSharpHelper.driftDeger = CSharpHelper.taklaBonus = 5;
		CSharpHelper.nosDegeri = 3f;
		// The first frame runs the new scripts' Awake, Main and Start, after which every flag and
		// value set above must be back to its start value.
		Engine.Frame();
		Assert.False(CSharpHelper.oyunTamamlandiMi || CSharpHelper.driftVarMi || CSharpHelper.taklaAttiMi || CSharpHelper.motorCarptiMi);
		Assert.Equal(0, CSharpHelper.driftDeger + CSharpHelper.taklaBonus);
		Assert.Equal(1f, CSharpHelper.nosDegeri);
	}

	[Fact]
	public void WaterPushesAndLiftsTheCar()
	{
		// The trigger pass reaches both the wheel and the capsule, whose unit boxes at the origin
		// lie inside the water's 20-unit box.
		Engine.Frame();
		// The wheel's collider is pushed by 100 x flow; both colliders lift by 0.2 g at density 1.
		Near(new Vector3(0f, 2 * 0.2f * 9.81f * 0.02f, 2f), Get<Rigidbody>("Player").velocity);
	}

	// A body of mass 1 in the level's water (flow +z), as the engine calls it for one collider.
	static T Floating<T>() where T : Collider, new()
	{
		var body = new GameObject("body");
		body.AddComponent<Rigidbody>();
		return body.AddComponent<T>();
	}

	static Vector3 Change(Collider c, Vector3 velocity)
	{
		c.attachedRigidbody.velocity = velocity;
		Get<WaterScript>("water").OnTriggerStay(c);
		return c.attachedRigidbody.velocity - velocity;
	}

	[Fact]
	public void WaterDragsByDirectionAndPushesUntilAsFastAndAligned()
	{
		var c = Floating<Collider>();
		// Moving with the flow at 10 gets nothing; sideways at 10 loses 0.02 of its x speed and
		// gains 2 along the flow; against the flow it gains 2.04; slower than the flow it gains
		// the full 2.
		Near(new Vector3(0f, 0f, 0f), Change(c, new Vector3(0f, 0f, 10f)));
		Near(new Vector3(-0.02f, 0f, 2f), Change(c, new Vector3(10f, 0f, 0f)));
		Near(new Vector3(0f, 0f, 2.04f), Change(c, new Vector3(0f, 0f, -10f)));
		Near(new Vector3(0f, 0f, 2f), Change(c, new Vector3(0f, 0f, 0.5f)));
		// Twice as fast as flow, 30 degrees off it: still pushed.
		Near(new Vector3(0f, 0f, 2f), Change(c, new Vector3(1f, 0f, 1.732f)));
	}

	[Fact]
	public void WaterLiftsVehiclesByDensityUnlessFlowPointsDown()
	{
		var c = Floating<Collider>();
		var car = c.gameObject.AddComponent<VehicleParent>();
		car.density = 1f;
		// 0.03924 is 0.2 × 9.81 × 0.02, the lift of one collider at density 1 in one 0.02 s step;
		// density 2.5 gets none, and neither does a flow pointing down.
		Near(new Vector3(0f, 0.03924f, 0f), Change(c, new Vector3(0f, 0f, 10f)));
		car.density = 2.5f;
		Near(new Vector3(0f, 0f, 0f), Change(c, new Vector3(0f, 0f, 10f)));
		car.density = 1f;
		Get<WaterScript>("water").flow = new Vector3(0f, -1f, 0f);
		Near(new Vector3(0f, 0f, 0f), Change(c, new Vector3(0f, -10f, 0f)));
	}

	[Fact]
	public void IgnoringWheelCollidersTriplesForcesAndSkipsWheels()
	{
		Get<WaterScript>("water").ignoreWheelColliders = true;
		// The forces are three times those above, 6 instead of 2 and -0.06 instead of -0.02, while
		// a WheelCollider, or a collider on an object with WheelEnhance, gets nothing.
		Near(new Vector3(-0.06f, 0f, 6f), Change(Floating<Collider>(), new Vector3(10f, 0f, 0f)));
		Near(new Vector3(0f, 0f, 0f), Change(Floating<WheelCollider>(), new Vector3(10f, 0f, 0f)));
		var capsule = Floating<CapsuleCollider>();
		capsule.gameObject.AddComponent<WheelEnhance>();
		Near(new Vector3(0f, 0f, 0f), Change(capsule, new Vector3(10f, 0f, 0f)));
	}

	[Fact]
	public void CapsuleFollowsTheWheelAndBrakes()
	{
		Get<WheelCollider>("wheel").steerAngle = 20f;
		Engine.Frame();
		var capsule = Get<WheelEnhance>("capsule");
		var mat = capsule.mat;
		Assert.Same(mat, Get<CapsuleCollider>("capsule").material);
		Assert.Equal((1f, 0.5f, 20f), (mat.dynamicFriction2, mat.bounciness, capsule.transform.localEulerAngles.y));
		Assert.Equal((0f, PhysicMaterialCombine.Minimum), (mat.dynamicFriction, mat.frictionCombine));
		// Before any input, friction is 0 with Minimum combine; the held handbrake button gives 1
		// with Average, and the brake axis at 0.5 gives 0.3 with Average.
		Input.held[ControlScript.ebrakeButtonStatic] = 1f;
		Engine.Frame();
		Assert.Equal((1f, PhysicMaterialCombine.Average), (mat.dynamicFriction, mat.frictionCombine));
		Input.held[ControlScript.ebrakeButtonStatic] = 0f;
		Input.held[ControlScript.brakeAxisStatic] = 0.5f;
		Engine.Frame();
		Assert.Equal((0.3f, PhysicMaterialCombine.Average), (mat.dynamicFriction, mat.frictionCombine));
	}

	[Fact]
	public void HandbrakeOnlyOnEbrakeWheelsAndBrakeAxisOnlyWithManualGearbox()
	{
		// With ebrake off on this wheel and autoShift on, neither the held handbrake nor the brake
		// axis changes the combine mode.
		Get<CarWheelColScript>("wheel").ebrake = false;
		Get<VehicleParent>("Player").autoShift = true;
		Input.held[ControlScript.ebrakeButtonStatic] = 1f;
		Input.held[ControlScript.brakeAxisStatic] = 0.5f;
		Engine.Frame();
		Assert.Equal(PhysicMaterialCombine.Minimum, Get<WheelEnhance>("capsule").mat.frictionCombine);
	}

	[Fact]
	public void PoseButtonPlaysTheClip()
	{
		Wait(1.6f);
		Click("AyaklarGeri");
		Assert.Equal("ayaklarGeri3Sn", Get<Animation>("adam1").playing);
		// A restart during the pose's wait leaves the next level's poses free.
		Click("restartLevel");
		Assert.True(Engine.Frame());
		Level.Build();
		Wait(1.6f);
		Click("AdamGeri");
		Assert.Equal("adamGeriyeDon4Sn", Get<Animation>("adam1").playing);
	}

	[Fact]
	public void SecondPoseWaitsForTheFirstOnesWait()
	{
		Wait(1.6f);
		Click("AdamGeri");
		// Four seconds after AdamGeri the second pose is still refused; half a second later it
		// plays.
		Wait(4f);
		Click("GeriyeDon");
		Assert.Equal("adamGeriyeDon4Sn", Get<Animation>("adam1").playing);
		Wait(0.5f);
		Click("GeriyeDon");
		Assert.Equal("adamGeri6Sn", Get<Animation>("adam1").playing);
	}

	[Fact]
	public void FiveCarsAheadOfThePlayer()
	{
		Click("arabaOlustur");
		var z = new List<float>();
		for (int i = 0; i < 9; i++)
			for (GameObject car; car = GameObject.Find("araba" + i + "(Clone)"); car.SetActive(false))
			{
				var p = car.transform.position;
				Assert.InRange(p.x, 89f, 110f);
				Assert.Equal(0.47f, p.y);
				z.Add(p.z);
			}
		z.Sort();
		Assert.Equal(new[] { 230f, 256f, 282f, 308f, 334f }, z);
	}

	[Fact]
	public void DrivingButtons()
	{
		// The brake held at the level's start is released after 3 s, so the buttons are tested
		// after that.
		Wait(3.1f);
		// Each button, then gas, brake, nitro and flip as they stand.
		foreach (var (button, state) in new[] {
			("ileriTaklaAktif", "0 False False 1"), ("gazaBas", "1 False False 1"), ("gazaBasma", "0 False False 1"), ("geriGazaBas", "-1 False False 1"),
			("geriGasaBasma", "0 False False 1"), ("frenAktifEt", "0 True False 1"), ("frenPasifEt", "0 False False 1"),
			("nosAktifEt", "1 False True 1"), ("nosPasifEt", "0 False False 1"), ("geriTaklaAktif", "0 False False -1"),
			("TaklaPasif", "0 False False 0"), ("nosAktifEt", "1 False True 0") })
		{
			Click(button);
			Assert.Equal(button + " " + state, $"{button} {ileriGit.deger} {ileriGit.frenBasildiMi} {ileriGit.nosBasildiMi} {ileriGit.taklaDegeri}");
		}
		Click("ileriTaklaAktif");
		Click("restartLevel");
		Assert.True(Engine.Frame());
		Level.Build();
		Engine.Frame();
		Assert.Equal((0, false, 0f), (ileriGit.deger, ileriGit.nosBasildiMi, ileriGit.taklaDegeri));
	}

	static void Escape()
	{
		Input.keysDown.Add("escape");
		Engine.Frame();
	}

	[Fact]
	public void EscapePausesAndResumes()
	{
		Engine.Frame();
		Escape();
		// Pausing sets Time.timeScale to 0.00001, pauses audio and activates pausePanel; a second
		// Escape undoes all three.
		Assert.Equal((true, 0.00001f, true), (GameObject.Find("pausePanel") != null, Time.timeScale, AudioListener.pause));
		Escape();
		Assert.Equal((false, 1f, false), (GameObject.Find("pausePanel") != null, Time.timeScale, AudioListener.pause));
	}

	[Fact]
	public void PauseButtonsToggleAndNothingPausesOnceTheGameIsOver()
	{
		Engine.Frame();
		Click("pauseResumeOnclick");
		Assert.Equal(0.00001f, Time.timeScale);
		Click("resumeOnClick");
		Assert.Equal(1f, Time.timeScale);
		// Once the 60 s countdown has run out, neither Escape nor the pause button pauses.
		Wait(60.1f);
		Escape();
		Click("pauseResumeOnclick");
		Assert.Equal((1f, false), (Time.timeScale, GameObject.Find("pausePanel") != null));
	}

	[Fact]
	public void CountdownShowsMinutesAndSeconds()
	{
		Get<sayac>("sayac").Baslangic = 125.4f;
		Engine.Frame();
		// 125.4 s less one frame shows as 2 minutes and 5 seconds, with the fraction dropped.
		Assert.Equal("2:05", Get<UnityEngine.UI.Text>("sayac").text);
	}

	[Fact]
	public void BrakeHeldForThreeSecondsAndCountdownStillWhilePaused()
	{
		Wait(2.9f);
		Assert.True(ileriGit.frenBasildiMi);
		Wait(0.2f);
		Assert.False(ileriGit.frenBasildiMi);
		Wait(2f);
		Escape();
		var shown = Get<UnityEngine.UI.Text>("sayac").text;
		// After about 5.1 s the text reads 0:54; while paused each frame moves the clock by 0.02 ×
		// 0.00001 s, so 30 s of frames leave it unchanged.
		Assert.Equal("0:54", shown);
		Wait(30f);
		Assert.Equal(shown, Get<UnityEngine.UI.Text>("sayac").text);
	}

	[Fact]
	public void TimeUpEndsTheGame()
	{
		var console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		Wait(60.1f);
		// At time out the Fren object is gone, the buttons are disabled, the brake is held and gas
		// is 0; the game-over panel appears only 2 s later, with both service messages printed and
		// reklamSayisi at 1.
		Assert.Equal((false, false, true, 0, true), (GameObject.Find("Fren") != null, Get<ileriGit>("GlobalControl").enabled, ileriGit.frenBasildiMi, ileriGit.deger, Get<pauseMenu>("GlobalControl").oyunBittiMi));
		Assert.Null(GameObject.Find("GameOverPanel"));
		Wait(2.1f);
		Console.SetOut(console);
		Assert.NotNull(GameObject.Find("GameOverPanel"));
		Assert.Equal(1, PlayerPrefs.GetInt("reklamSayisi"));
		Assert.Contains("GPScoreGuncelle", log.ToString());
		Assert.Contains("reklamKontrolEtGoster", log.ToString());
		Assert.DoesNotContain("no receiver", log.ToString());
		Click("butonlariAktifEt");
		Assert.Equal((true, false), (Get<ileriGit>("GlobalControl").enabled, ileriGit.frenBasildiMi));
	}

	[Fact]
	public void TargetScoreCompletesTheLevelAndSavesProgress()
	{
		// With this flag set, the time out ends in the next-level menu instead of game over, and
		// 100 is saved under level1.
		Get<sayac>("sayac").hedefScoreUlasildiMi = true;
		Wait(62.2f);
		Assert.Equal((true, false), (GameObject.Find("NextLevelMenu") != null, GameObject.Find("GameOverPanel") != null));
		Assert.Equal(100, PlayerPrefs.GetInt("level1"));
	}

	[Fact]
	public void NextLevelSavesAndLoadsIt()
	{
		Engine.Frame();
		Click("pauseResumeOnclick");
		Click("nextLevel");
		Assert.True(Engine.Frame());
		Assert.Equal((2, 100, 1f), (Application.loadedLevel, PlayerPrefs.GetInt("level1"), Time.timeScale));
	}

	[Fact]
	public void LastLevelLeadsToTheMenuRestartReloadsAndExitGoesToTheMenu()
	{
		// Set before the first frame so the scripts start in the last level; nextLevel from there
		// loads level 0.
		Application.loadedLevel = 2;
		Engine.Frame();
		Click("nextLevel");
		Engine.Frame();
		Assert.Equal(0, Application.loadedLevel);
		Level.Begin();
		Click("ileriTaklaAktif");
		Click("restartLevel");
		Assert.True(Engine.Frame());
		Assert.Equal(1, Application.loadedLevel);
		Level.Build();
		Click("exit");
		Engine.Frame();
		Assert.Equal(0, Application.loadedLevel);
	}
}
