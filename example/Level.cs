/*
 * Fills the scene that Engine.Load has just cleared for one build index. Every object comes from
 * Make, which registers it in GameObject.all. Build then stores those objects and their components
 * in the public fields of the scripts that use them. Button, Mover and Targets are Make plus a
 * collider box, an animation or a row of numbered points. Build adds the script components but
 * calls none of their methods; their Start and Update run from the first Engine.Frame on.
 */
using System;
using UnityEngine;

/// <summary>
/// Builds a level as its scene would hold it, with the names and tags that the scripts look up. Build
/// indices 4 to 23 share this one layout; 0, the main menu, is not part of this code and loads empty.
/// World buttons stand in front of the HUD camera, 48 pixels to a unit (see README).
/// </summary>
public static class Level {
	public static void Build(int level) {
		// Any index below 4, negative ones included, leaves the scene that Engine.Load has just
		// cleared with no objects.
		if (level < 4) {
			Console.WriteLine("build index " + level + " is the main menu, which is not part of this code: the scene is empty");
			return;
		}
		GameObject hud = Make("HUD Camera", null, 1000, 0, -10);
		GameObject help = Make("help", null, 1000, 0, 0, "Untagged", false);
		GameObject over = Make("GameOver", null, 1000, 0, 0, "Untagged", false);
		over.transform.localScale = Vector3.one * 3;
		over.AddComponent<SpriteRenderer>();

		GamePlayScript game = Make("GamePlay", null, 0, 0, 0).AddComponent<GamePlayScript>();
		game.hcamera = hud.AddComponent<Camera>();
		// Worked example: pause is 7.5 units right of the HUD camera and 4.3 up, about 360 and 206
		// pixels from the screen's centre. Its centre is therefore near (760, 34), counted from
		// the top left, and its 1 × 1 box covers 48 × 48 pixels.
		game.pauseButton = Button("pause", null, 1007.5f, 4.3f, 1, 1, true);
		game.leaderBoard = Button("leaderBoard", null, 992.5f, 4.3f, 1, 1, true);
		game.helpDialog = help;
		game.OkHelp = Button("OK", help.transform, 0, -2, 2, 1, true);
		game.GameOverDialogue = over;
		// GameOver is scaled by 3, so Mainmenu lands at world (996.7, -2.31, 0) with a 2.7 × 1.2
		// box. These buttons start inactive, like their parent, so each must be switched on before
		// Physics.Raycast can return it.
		game.Mainmenu = Button("Mainmenu", over.transform, -1.1f, -0.77f, 0.9f, 0.4f, false);
		game.Next = Button("Next", over.transform, 0, -0.77f, 0.9f, 0.4f, false);
		game.Restart = Button("Restart", over.transform, 1.1f, -0.77f, 0.9f, 0.4f, false);
		game.Cashshow = Make("Cashshow", over.transform, 0, 0.25f, 0, "Untagged", false);
		game.Cashshow.AddComponent<TextMesh>();
		game.timeup = new Sprite { name = "timeup" };
		game.crashed = new Sprite { name = "crashed" };
		game.Completed = new Sprite { name = "Completed" };
		game.joystick = Make("LeftJoystick", null, 0, 0, 0);
		game.joystick1 = Make("RightJoystick", null, 0, 0, 0);
		Make("Label", null, -1, 0.9f, 0);

		// The player's horse, its head, its camera with the life bar, the score popup and the held props.
		GameObject horse = Make("Horse", null, 0, 0, 0);
		horse.AddComponent<Animation>();
		horse.AddComponent<AudioSource>();
		horse.AddComponent<Rigidbody>();
		horse.AddComponent<Collider>();
		GameObject head = Make("head", horse.transform, 0, 1.5f, 1.5f, "head");
		head.AddComponent<Collider>();
		GameObject camera = Make("Main Camera", horse.transform, 0, 3, -6);
		camera.AddComponent<Camera>();
		horseRide ride = horse.AddComponent<horseRide>();
		ride.LeftJoystick = game.joystick.AddComponent<Joystick>();
		ride.RightJoystick = game.joystick1.AddComponent<Joystick>();
		collisionEntered grab = horse.AddComponent<collisionEntered>();
		grab.lifebar = Make("lifebar", camera.transform, 0, 2, 5);
		grab._scoreshow = Make("scoreshow", horse.transform, 0, 3, 2, "Untagged", false);
		grab._scoreshow.transform.localScale = Vector3.one * 0.5f;
		grab._scoreshow.AddComponent<TextMesh>();
		grab.leaves = Make("leaves", null, 0, 0, 0, "Untagged", false);
		grab.wallet = Make("wallet", head.transform, 0, 0, 0, "Untagged", false);
		grab.bag = Make("bag", head.transform, 0, 0, 0, "Untagged", false);
		grab.apple = Make("apple", head.transform, 0, 0, 0, "Untagged", false);
		grab.mango = Make("mango", head.transform, 0, 0, 0, "Untagged", false);
		grab.turnip = Make("turnip", head.transform, 0, 0, 0, "Untagged", false);
		grab.cabbage = Make("cabbage", head.transform, 0, 0, 0, "Untagged", false);
		grab.pear = Make("pear", head.transform, 0, 0, 0, "Untagged", false);
		mycheckpoint checkpoints = horse.AddComponent<mycheckpoint>();
		// checkpoint1 to checkpoint3 stand at x 0, z 80, 100 and 120, one gap of 20 apart,
		// starting one gap past 60.
		checkpoints.chckpnt = Targets("checkpoint", 3, 0, 60, 20);

		// People, enough for 1500 points, and produce.
		for (int i = 1; i <= 3; i++) Make("man" + i, null, 5, 0, 10 * i, "man").AddComponent<Collider>();
		// Each lady stands at x -5 and z five times her name's length: joan at 20, Mia at 15. Each
		// gets a named bag child with no collider.
		foreach (string lady in new[] { "joan", "Mia" }) {
			GameObject o = Make(lady, null, -5, 0, lady.Length * 5, "lady");
			o.AddComponent<Collider>();
			Make(lady == "joan" ? "joanBag" : "Miabag", o.transform, 0, 1, 0);
		}
		// Each produce item takes its name as its tag and stands at x 10, z five times the name's
		// length: pear1 at 20, apple1 and mango1 both at 25, turnip1 at 30, cabbage1 at 35.
		foreach (string produce in new[] { "apple", "mango", "turnip", "cabbage", "pear" })
			Make(produce + "1", null, 10, 0, produce.Length * 5, produce).AddComponent<Collider>();

		// The level's other characters and props.
		cartScript cart = Mover("cart", -20).AddComponent<cartScript>();
		cart.target = Targets("point", 3, -20, 0, 30);
		cart.Tyres = new Transform[4];
		// Tyres 1 to 4 sit at local (x, z) = (-1, 1), (-1, -1), (1, 1), (1, -1): the first two at
		// x -1, even indices at z 1.
		for (int i = 0; i < 4; i++) cart.Tyres[i] = Make("tyre" + (i + 1), cart.transform, i < 2 ? -1 : 1, 0, i % 2 == 0 ? 1 : -1).transform;
		waypoints route = Mover("routeHorse", -40).AddComponent<waypoints>();
		route.target = Targets("way", 4, -40, 0, 30);
		follow follower = Make("follower", null, 30, 0, -10).AddComponent<follow>();
		follower.target = Make("followTarget", null, 30, 0, 0).transform;
		Make("driveHorse", null, 40, 0, 0).AddComponent<horseDrive>();
		GameObject arrow = Make("arrow", null, 0, 3, 20);
		arrow.AddComponent<SpriteRenderer>();
		arrow.AddComponent<itweenArrow>();
		GameObject traffic = Make("traffic", null, 60, 0, 0);
		pathNavigation navigation = Make("navigation", null, 0, 0, 0).AddComponent<pathNavigation>();
		// Ambulance and truck are children of traffic, so they stand at world (60, 0, 10) and (60,
		// 0, 20); siranColider sits 1 unit above the ambulance.
		navigation.Ambulance = Make("ambulance", traffic.transform, 0, 0, 10);
		Make("siranColider", navigation.Ambulance.transform, 0, 1, 0).AddComponent<Collider>();
		navigation.truck = Make("truck", traffic.transform, 0, 0, 20);
		for (int i = 1; i <= 2; i++) {
			Make("path" + i, null, 60, 0, 30 * i, "paths");
			Make("hurdle" + i, null, 62, 0, 30 * i, "hurdle");
		}
	}

	/// <summary>
	/// x, y and z are local to the parent, or world coordinates when there is none. The constructor
	/// already adds the object to GameObject.all, so one made inactive is still found by
	/// Program.Named, though not by GameObject.Find or the tag searches.
	/// </summary>
	static GameObject Make(string name, Transform parent, float x, float y, float z, string tag = "Untagged", bool active = true) {
		GameObject o = new GameObject(name);
		o.tag = tag;
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, z);
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// Buttons always sit at local z 0. Width and height are local units, multiplied by the lossy
	/// scale when Physics.Raycast tests the box.
	/// </summary>
	static GameObject Button(string name, Transform parent, float x, float y, float width, float height, bool active) {
		GameObject o = Make(name, parent, x, y, 0, "Untagged", active);
		o.AddComponent<Collider>().size = new Vector3(width, height, 1);
		return o;
	}

	static GameObject Mover(string name, float x) {
		GameObject o = Make(name, null, x, 0, 0);
		o.AddComponent<Animation>();
		o.AddComponent<Collider>();
		return o;
	}

	// Trigger points in a row along z, the first one active.
	static Transform[] Targets(string name, int count, float x, float z, float gap) {
		Transform[] points = new Transform[count];
		for (int i = 0; i < count; i++) {
			// Point i is placed at z + gap × (i + 1), so the first lies one gap past z; a count of
			// 0 gives an empty array.
			points[i] = Make(name + (i + 1), null, x, 0, z + gap * (i + 1), "Untagged", i == 0).transform;
			points[i].gameObject.AddComponent<Collider>();
		}
		return points;
	}
}
