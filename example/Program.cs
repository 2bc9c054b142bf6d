// The start: does Unity's part for one level. It builds level 1 of three (level 0 is the menu) from the
// game's classes, with the values its scene would hold, then reads lines from standard input:
//   wait SECONDS | key NAME | button NAME on|off | axis NAME VALUE | click OBJECT METHOD
// runs frames of 0.02 s and prints one line of state after each line.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// Starts from an empty scene with input, saved values and time scale cleared, then builds level 1.
Level.Begin();
string line;
while ((line = Console.ReadLine()) != null)
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) continue;
	int frames = 1;
	switch (words[0])
	{
		case "wait":
			// Seconds become whole frames of 0.02 s, so wait 1.6 runs 80 frames; the count ignores
			// Time.timeScale, so while paused these frames barely move the game clock.
			frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Engine.frameLength);
			break;
		case "key":
			// Engine.Frame clears keysDown after each frame, so a key counts as pressed for one
			// frame only.
			Input.keysDown.Add(words[1]);
			break;
		case "button":
			// Buttons and axes keep their value across frames until a later line changes them.
			Input.held[words[1]] = words[2] == "on" ? 1f : 0f;
			break;
		case "axis":
			Input.held[words[1]] = float.Parse(words[2], CultureInfo.InvariantCulture);
			break;
		case "click":
			// Find sees only objects that are active along with their parents; for any other name
			// the line is rejected and no frame runs.
			var target = GameObject.Find(words[1]);
			if (!target)
			{
				Console.WriteLine("no active object " + words[1]);
				continue;
			}
			// Runs at once, before the frame, on every script of that object that has the method.
			target.SendMessage(words[2]);
			break;
		default:
			Console.WriteLine("wait SECONDS | key NAME | button NAME on|off | axis NAME VALUE | click OBJECT METHOD");
			continue;
	}
	for (int i = 0; i < frames; i++)
		if (Engine.Frame())
		{
			// A load empties the scene, so the new level's objects are built here; the loop then
			// goes on with any frames still left.
			Level.Build();
			Engine.Frame(); // the new scene's first frame, in which its scripts start
		}
	Console.WriteLine(Level.State());
}

public static class Level
{
	/// <summary>
	/// Set by each Build for State to read; level 0 builds nothing and leaves them pointing at old
	/// objects, which State then skips.
	/// </summary>
	static pauseMenu menu;
	static ileriGit driving;
	static Text countdown;
	static GameObject fren;
	static Rigidbody car;
	static WheelEnhance capsule;
	static Animation adam;

	// A new run of levels 0 to 2, with level 1 loaded.
	public static void Begin()
	{
		Engine.NewScene();
		// Must be set before Build, which sizes pauseMenu.leveller by it.
		Application.levelCount = 3;
		Application.loadedLevel = 1;
		Build();
	}

	// The loaded level's scene.
	public static void Build()
	{
		if (Application.loadedLevel == 0)
		{
			Console.WriteLine("level 0 is the menu, which holds none of these scripts");
			return;
		}
		var global = new GameObject("GlobalControl");
		driving = global.AddComponent<ileriGit>();
		menu = global.AddComponent<pauseMenu>();
		global.AddComponent<CSharpHelper>();
		var traffic = global.AddComponent<arabaGetirJs>();
		global.AddComponent<animasyonHelper>();
		global.AddComponent<PlayServicesStandIn>();
		var counter = new GameObject("sayac");
		var clock = counter.AddComponent<sayac>();
		clock.Baslangic = 60f;
		clock.textGeriyeSayim = countdown = counter.AddComponent<Text>();
		menu.pausePanel = new GameObject("pausePanel");
		menu.GameOverPanel = new GameObject("GameOverPanel");
		menu.NextLevelMenu = new GameObject("NextLevelMenu");
		menu.NextLevelMenu.SetActive(false);
		menu.leveller = new int[Application.levelCount];
		fren = new GameObject("Fren");
		traffic.arabalar = new GameObject[9];
		for (int i = 0; i < 9; i++)
			traffic.arabalar[i] = new GameObject("araba" + i);
		var player = new GameObject("Player") { tag = "Player" };
		car = player.AddComponent<Rigidbody>();
		player.AddComponent<VehicleParent>().density = 1f;
		var wheel = new GameObject("wheel");
		// Wheel under Player and capsule under wheel, so Collider.attachedRigidbody finds the
		// car's Rigidbody by walking up the parents.
		wheel.transform.parent = player.transform;
		wheel.AddComponent<WheelCollider>();
		var wheelScript = wheel.AddComponent<CarWheelColScript>();
		wheelScript.grip = 2f;
		wheelScript.wideFric = 1f;
		wheelScript.ebrake = true;
		var capsuleObject = new GameObject("capsule");
		capsuleObject.transform.parent = wheel.transform;
		capsuleObject.AddComponent<CapsuleCollider>();
		capsule = capsuleObject.AddComponent<WheelEnhance>();
		var water = new GameObject("water");
		// A 20-unit trigger box at the origin; each frame it gets OnTriggerStay for every
		// non-trigger collider overlapping it, here the wheel and the capsule, both unit boxes at
		// the origin.
		var trigger = water.AddComponent<Collider>();
		trigger.isTrigger = true;
		trigger.size = new Vector3(20f, 20f, 20f);
		water.AddComponent<WaterScript>().flow = new Vector3(0f, 0f, 1f);
		var adam1 = new GameObject("adam1");
		adam = adam1.AddComponent<Animation>();
		adam1.AddComponent<animasyonKontrl>();
	}

	public static string State()
	{
		if (Application.loadedLevel == 0)
			return "level 0 (menu)";
		var mat = capsule.mat;
		return $"level {Application.loadedLevel} | time {countdown.text} | panels: pause {On(menu.pausePanel)}, game over {On(menu.GameOverPanel)}, next level {On(menu.NextLevelMenu)}, Fren {On(fren)}"
			+ $" | timeScale {Time.timeScale} | buttons {(driving.enabled ? "on" : "off")}: gas {ileriGit.deger} brake {ileriGit.frenBasildiMi} nitro {ileriGit.nosBasildiMi} flip {ileriGit.taklaDegeri}"
			+ $" | car velocity {car.velocity} | capsule friction {mat?.dynamicFriction} forward, {mat?.dynamicFriction2} sideways, {mat?.frictionCombine} | adam1 plays {adam.playing ?? "nothing"}";
	}

	static string On(GameObject panel) => panel.activeSelf ? "on" : "off";
}
