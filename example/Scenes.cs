// The game's scenes, built in code as Unity builds them from the scene files: the objects that
// the scripts find by name, and the Inspector fields filled in. An object that only an Inspector
// field points at is named after that field.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds every scene in code as Player asks for it. Register maps each scene name to a builder,
/// and Scene wraps the builder so that buttons is emptied before anything is made. Builders create
/// objects with Make, and Fill then uses reflection to set each GameObject or AudioClip field still
/// empty. Fields set before Fill are therefore kept, and Named reuses an object made earlier in the
/// same build rather than making a second one. Level0 to Level9 all share one layout, and only
/// Level0 adds the joystick player.
/// </summary>
public static class Scenes
{
	/// <summary>The open scene's buttons by the method they call; a shut one does not react.</summary>
	public static readonly Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();

	public static void Register()
	{
		Scene("MainMenu", MainMenu);
		Scene("rikhsawselecion", RickshawSelection);
		Scene("LevelSelection", LevelSelection);
		for (int i = 0; i <= 9; i++)
		{
			// The flag is a fresh local each pass, so each lambda keeps its own value. Capturing i
			// instead would give every lambda the final value 10.
			bool player = i == 0;
			Scene("Level" + i, () => Level(player));
		}
	}

	static void Scene(string name, Action build) => Player.RegisterScene(name, () =>
	{
		// This clears the previous scene's buttons, so a click cannot see a button that is no
		// longer built.
		buttons.Clear();
		build();
	});

	static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var o = new GameObject(name) { tag = tag };
		o.transform.parent = parent?.transform;
		// Activation set here wakes nothing while a scene is being built. Player wakes the active
		// roots once the build ends.
		o.SetActive(active);
		return o;
	}

	/// <summary>The object of that name, active or not, made when there is none.</summary>
	static GameObject Named(string name) =>
		Resources.FindObjectsOfTypeAll(typeof(GameObject)).Cast<GameObject>().FirstOrDefault(o => o.name == name) ?? Make(name);

	/// <summary>Fills the fields left empty: an object or a one-second clip named after the field.</summary>
	static T Fill<T>(T script) where T : MonoBehaviour
	{
		// Only public instance fields are examined, and fields of any other type are left as they
		// are.
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.GetValue(script) != null)
				continue;
			if (f.FieldType == typeof(GameObject))
				f.SetValue(script, Named(f.Name));
			else if (f.FieldType == typeof(AudioClip))
				f.SetValue(script, Clip(f.Name));
		}
		return script;
	}

	/// <summary>
	/// 44100 samples at 44100 Hz make one second of mono audio.
	/// </summary>
	static AudioClip Clip(string name) => AudioClip.Create(name, 44100, 1, 44100, false);

	static AudioSource Sound(string name, bool music = false)
	{
		AudioSource source = Make(name).AddComponent<AudioSource>();
		source.clip = Clip(name);
		// Music loops and starts on its own, while a sound effect waits for Play.
		source.loop = source.playOnAwake = music;
		return source;
	}

	static void Loading(string name, int children)
	{
		// The screen and its numbered children start inactive. For example,
		// Loading("loading_screen", 5) makes loading_screen1 to loading_screen5.
		GameObject screen = Make(name, active: false);
		for (int i = 1; i <= children; i++)
			Make(name + i, screen, false);
	}

	static GameObject Button(string method, string name, bool interactable)
	{
		GameObject button = Make(name);
		// A shut button is drawn at half alpha, which Show prints.
		button.AddComponent<Image>().color = new Color(1, 1, 1, interactable ? 1 : 0.5f);
		button.AddComponent<Button>().interactable = interactable;
		// A later button for the same method replaces the earlier entry.
		buttons[method] = button;
		return button;
	}

	static T Trigger<T>(GameObject o) where T : Component, new()
	{
		// The Collider comes first so that touch can find it with GetComponent<Collider>.
		o.AddComponent<Collider>();
		return o.AddComponent<T>();
	}

	static void MainMenu()
	{
		Sound("MM", true);
		Loading("loadingScreenObject", 6);
		Sound("RateDialog").gameObject.AddComponent<RateusScript>();
		Fill(Make("Main_Menu_Script").AddComponent<Main_Menu_Script>());
	}

	static void RickshawSelection()
	{
		GameObject showroom = Make("showroom");
		showroom.AddComponent<RotateRikshaw>().speed = 10;
		rikshawSelection selection = Make("rikshawSelection").AddComponent<rikshawSelection>();
		selection.rikshaws = new[] { Make("rikshaw1", showroom), Make("rikshaw2", showroom), Make("rikshaw3", showroom) };
		// Fill returns the script, so its camera field has already been filled, from the object
		// named camera if it was empty, before the Animator is added.
		Fill(selection).camera.AddComponent<Animator>();
	}

	static void LevelSelection()
	{
		LevelSelectionScript selection = Make("LevelSelectionScript").AddComponent<LevelSelectionScript>();
		selection.max_levels = 10;
		selection.level = new GameObject[10];
		selection.level_info = new Sprite[10];
		for (int i = 0; i < 10; i++)
		{
			// This makes level1Button to level10Button, all shut, each on an object named level1
			// to level10.
			selection.level[i] = Button("level" + (i + 1) + "Button", "level" + (i + 1), false);
			selection.level_info[i] = new Sprite { name = "level_info" + (i + 1) };
		}
		Loading("loadingScreenObject", 5);
		// The info image starts with the first level's sprite.
		Make("level_info_game_object").AddComponent<Image>().sprite = selection.level_info[0];
		Fill(selection);
	}

	static void Level(bool withPlayer)
	{
		// These are effects, so none of them plays on awake.
		foreach (string name in new[] { "Button", "Horn", "Level_fail", "Level_complete", "Scream", "collision", "Rockslidingeffectt", "TruckHorn" })
			Sound(name);
		Sound("GP", true);
		Sound("Audio", true);
		Button("Play_Horn_sound", "Horn_button", true);
		Make("MAIN").AddComponent<VehicleControls>();
		Make("manatstop");
		foreach (string name in new[] { "objective_dailoug", "pause_dailoug", "level_fail", "level_carashed", "level_complete", "second_camera", "third_camera", "Rocks" })
			Make(name, active: false);
		// Named finds the inactive objective_dailoug made just above. The panel and text therefore
		// sit under it and stay inactive in the hierarchy until it is shown.
		Make("objective_text", Make("objective_panel", Named("objective_dailoug"))).AddComponent<Text>().text = "";
		GameObject controls = Make("Gp_buttons");
		foreach (string name in new[] { "gp_1", "gp_2", "gp_3" })
			Make(name, controls);
		Make("select_Controls").AddComponent<Image>();
		Make("ParkingImage").AddComponent<Image>().fillAmount = 0;
		Make("Fuel_bar").transform.localScale = new Vector3(188.6206f, 1, 1);
		Make("Damage_bar").transform.localScale = new Vector3(0, 1, 1);
		Loading("loading_screen", 5);

		GameObject camera = Make("main_camera");
		camera.AddComponent<AudioListener>();
		camera.AddComponent<ShakeCamera>().enabled = false;
		// The tag matches my_vehicle_tag below, and the name is the one Host looks up for touch
		// and leave.
		GameObject tuktuk = Make("tuktuk", tag: "tuktuk");
		tuktuk.AddComponent<Collider>();
		Rigidbody body = tuktuk.AddComponent<Rigidbody>();
		body.isKinematic = true;
		body.mass = 300;
		foreach (string name in new[] { "body1", "body2", "body3" })
			Make(name, tuktuk, false);
		WheelCollider wheel = Make("WheelCollider", tuktuk).AddComponent<WheelCollider>();
		wheel.rpm = 60;
		Make("wheel", tuktuk).AddComponent<TireRotation>().Wheel = wheel;
		GameObject passenger = Make("Passenger", active: false);
		passenger.transform.position = new Vector3(2, 0, 100);
		passenger.AddComponent<Animator>();
		passenger.AddComponent<passengerLookAt>().Target = tuktuk;

		// Traffic starts inactive, so the active jeep under it stays inactive in the hierarchy
		// until Traffic is switched on.
		GameObject traffic = Make("Traffic", active: false, tag: "Traffic");
		GameObject jeep = Vehicle("jeep", traffic, true);
		for (int i = 1; i <= 4; i++)
			Make("Tire" + i, jeep).AddComponent<Traffic_Car_Tire_Rotation>();
		// The inactive truck_1 under Traffic becomes the vehicle of the EnableTraffic trigger.
		Trigger<EnableTrafficScript>(Make("EnableTraffic")).TrafficVehicle = new[] { Vehicle("truck_1", traffic, false) };
		Make("car1").AddComponent<TrafficSystemVehicle>();
		Make("car2").AddComponent<TrafficSystemVehicle>();

		GamePlay_Script gamePlay = Make("GamePlay_Script").AddComponent<GamePlay_Script>();
		// These are set before Fill, so Fill leaves them alone.
		gamePlay.TukTuk = tuktuk;
		gamePlay.using_trafficSystem = true;
		gamePlay.my_vehicle_tag = "tuktuk";
		Fill(gamePlay);
		CollisionScript collision = tuktuk.AddComponent<CollisionScript>();
		collision.GamePlayscript = gamePlay.gameObject;
		collision.maincam = camera;
		Fill(collision);

		GameObject destination1 = Make("Destination1"), destination2 = Make("Destination2", active: false);
		destination1.transform.position = new Vector3(0, 0, 100);
		destination2.transform.position = new Vector3(100, 0, 200);
		Make("Destiantion1", destination1);
		Make("Destiantion2", destination2);
		foreach (GameObject destination in new[] { destination1, destination2 })
		{
			ParkingScript parking = Trigger<ParkingScript>(destination);
			// The first destination points on to the second. The second, which starts inactive,
			// points nowhere.
			parking.Destiantion2 = destination == destination1 ? destination2 : null;
			parking.maincam = camera;
			// This is the inactive second_camera made earlier, found rather than made anew.
			parking.secondcam = Named("second_camera");
			Fill(parking);
		}
		Arrowm arrow = Make("Arrow").AddComponent<Arrowm>();
		arrow.target = new[] { destination1.transform, destination2.transform };
		arrow.childdarraw = Make("childdarraw", arrow.gameObject);
		arrow.childdarraw.AddComponent<Renderer>();
		ColorChanger colour = arrow.childdarraw.AddComponent<ColorChanger>();
		colour.arrow = arrow.childdarraw;
		colour.Target = arrow.target;

		foreach (string name in new[] { "floor", "citizen", "CollisionTrigger", "TriggerForLandsliding" })
			Make(name, tag: name).AddComponent<Collider>();
		Trigger<ApplyForceOnVehicle>(Make("bump"));
		// Only Level0 passes true.
		if (withPlayer)
			JoystickPlayer(camera);
	}

	static GameObject Vehicle(string name, GameObject traffic, bool active)
	{
		GameObject vehicle = Make(name, traffic, active);
		vehicle.AddComponent<SWS.splineMove>();
		Trigger<Trafficdectection>(vehicle);
		return vehicle;
	}

	static void JoystickPlayer(GameObject camera)
	{
		GameObject player = Make("player");
		player.AddComponent<CharacterController>();
		Animation animation = player.AddComponent<Animation>();
		foreach (string clip in new[] { "idle", "walk", "walk2", "run", "Jump", "attack" })
			animation.AddClip(new AnimationClip { length = clip == "Jump" ? 0.5f : 0.6f }, clip);
		Fill(Make("HudCamera").AddComponent<AudioScript>());
		Sound("Dog_woof");
		PlayerJoyStick touch = Joystick("PlayerJoyStick").AddComponent<PlayerJoyStick>();
		touch.player = player.transform;
		touch.MainCamera = camera;
		touch.maxJoyDelta = 0.1f;
		PlayerJoyStickMouse mouse = Joystick("PlayerJoyStickMouse").AddComponent<PlayerJoyStickMouse>();
		mouse.player = player.transform;
		mouse.playerObj = player;
		mouse.MainCamera = camera;
		mouse.maxJoyDelta = 0.1f;
	}

	/// <summary>A joystick texture at the lower left, in viewport units, 100 pixels square.</summary>
	static GameObject Joystick(string name)
	{
		GameObject stick = Make(name);
		// GUITexture.HitTest adds the pixel inset to this viewport position. On a 1000 by 500
		// screen the texture covers x 50 to 150 and y 10 to 110.
		stick.transform.position = new Vector3(0.1f, 0.12f, 0);
		stick.AddComponent<GUITexture>().pixelInset = new Rect(-50, -50, 100, 100);
		return stick;
	}
}
