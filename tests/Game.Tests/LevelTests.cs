/*
 * Drives whole levels through the host's text commands and checks the scene objects, bar widths,
 * player preferences and printed lines that result. Timed rules are bracketed between two waits,
 * so a test first shows that something has not happened yet and then that it has. Each test gets a
 * new host and cleared preferences from the base constructor, so progress such as unlockLevel
 * starts unset. Lines() empties the captured output, so a count covers only what was printed since
 * the previous call.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// Looked up again on each use, so it finds the instance in whichever level was loaded last.
	/// </summary>
	static GamePlay_Script GamePlay => Get<GamePlay_Script>("GamePlay_Script");

	/// <summary>
	/// Fuel_bar and Damage_bar are read and set as the x of their local scale, so SetX and X move a
	/// bar's fill directly.
	/// </summary>
	static void SetX(string name, float x) => Get(name).transform.localScale = new Vector3(x, 1, 1);

	static float X(string name) => Get(name).transform.localScale.x;

	[Fact]
	public void Level_start_shows_loading_then_the_objective_and_OK_starts_fuel_frees_the_rickshaw_and_traffic()
	{
		// At 0.1 s the loading screen is up; the objective dialog is expected by 1.3 s.
		Do("load Level3", "wait 0.1");
		Assert.True(Get("loading_screen").activeSelf);
		Do("wait 1.2");
		Assert.True(Get("objective_dailoug").activeSelf);
		Assert.Equal("Drive Carefully on dangerous roads, Pick up the passenger and drop them to the destination", Get<Text>("objective_text").text);
		Assert.Equal("tuktuk", Get<TrafficSystemVehicle>("car1").my_car_name);
		// The rickshaw body stays kinematic until OK is pressed, which is why the test checks that
		// it is free only afterwards.
		Do("click Ok_dailoug_pressed", "wait 0.4");
		Assert.False(Get<Rigidbody>("tuktuk").isKinematic);
		Assert.True(Get("Traffic").activeSelf);
		Assert.True(Get("gp_1").activeSelf);
		Do("wait 1.7");
		// With 2.1 s elapsed since OK, exactly one drain of 3 is expected: 188.6206 - 3 =
		// 185.6206.
		Assert.Equal(188.6206f - 3, X("Fuel_bar"), 3);
	}

	[Fact]
	public void Pause_mutes_and_stops_time_resume_restores_and_the_camera_cycles_through_three()
	{
		Play("Level1");
		Assert.False(Get("Traffic").activeSelf);
		// Pausing is expected to disable the camera's AudioListener and hide both control groups.
		Do("click pause_game_play");
		Assert.True(Get("pause_dailoug").activeSelf);
		Assert.False(Get<AudioListener>("main_camera").enabled);
		Assert.False(Get("GP").activeSelf);
		Assert.False(Get("gp_1").activeSelf);
		Do("click resume_game_play");
		Assert.False(Get("pause_dailoug").activeSelf);
		Assert.True(Get<AudioListener>("main_camera").enabled);
		Assert.Equal(1f, Time.timeScale);
		// Three clicks cycle main, second and third camera and come back to main, with only one
		// camera active at a time.
		Do("click change_camera_prespective");
		Assert.True(Get("second_camera").activeSelf);
		Assert.False(Get("main_camera").activeSelf);
		Do("click change_camera_prespective");
		Assert.True(Get("third_camera").activeSelf);
		Assert.False(Get("second_camera").activeSelf);
		Do("click change_camera_prespective");
		Assert.True(Get("main_camera").activeSelf);
		Assert.False(Get("third_camera").activeSelf);
	}

	[Fact]
	public void Next_restart_and_home_load_their_scenes_with_time_running()
	{
		// Next is clicked without pressing OK first; Next and then Restart each load Level2,
		// giving two scene lines.
		Do("load Level1", "wait 1.5", "click next_button_pressed", "wait 1.5", "click pause_game_play", "click restart_game_play", "wait 0.1");
		Assert.Equal(2, Lines().Count(l => l == "[scene] Level2"));
		Assert.Equal(1f, Time.timeScale);
		Do("click home", "wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void Horn_locks_for_its_sound_the_control_style_changes_sprite_and_respawn_returns_to_the_checkpoint()
	{
		Play("Level1");
		// The horn is still shut 0.7 s after the first press and open again by 0.8 s.
		Do("click Play_Horn_sound", "wait 0.7", "click Play_Horn_sound");
		Assert.Contains("button shut: Play_Horn_sound", Lines());
		Do("wait 0.1", "click Play_Horn_sound");
		Assert.Contains("[sound] Horn", Lines());
		Do("click Change_sprite_of_controlbuttons1");
		Assert.Equal("1", Get<Image>("select_Controls").sprite.name);
		// The position held during the 20 s wait, and not the later one, is where Respwan is
		// expected to put the rickshaw back.
		Get("tuktuk").transform.position = new Vector3(5, 0, 5);
		Do("wait 20");
		Get("tuktuk").transform.position = new Vector3(50, 0, 50);
		Do("click Respwan");
		Assert.Equal(5f, Get("tuktuk").transform.position.x);
	}

	[Fact]
	public void Pickup_refuels_boards_the_passenger_switches_cameras_and_points_the_arrow_at_the_drop()
	{
		Play("Level1");
		SetX("Fuel_bar", 50);
		Do("touch Destination1");
		// The fuel bar was set to 50, so 191.6206 shows that the pickup sets an absolute width and
		// does not add to 50.
		Assert.Equal(191.6206f, X("Fuel_bar"), 3);
		Assert.True(Get("Passenger").activeSelf);
		Assert.False(Get("manatstop").activeSelf);
		Assert.True(Get("second_camera").activeSelf);
		Assert.True(Get<Rigidbody>("tuktuk").isKinematic);
		Assert.Equal(5, Lines().Count(l => l.StartsWith("[controls]")));
		// The passenger boards for under 3.1 s; after that the drop point, the main camera and a
		// free rickshaw are expected.
		Do("wait 3.1");
		Assert.True(Get("Destination2").activeSelf);
		Assert.True(Get("main_camera").activeSelf);
		Assert.False(Get<Rigidbody>("tuktuk").isKinematic);
		Assert.Equal(0.447f, Get("Arrow").transform.forward.x, 3);
		Assert.Equal(0.877f, Get<Renderer>("childdarraw").material.color.r, 3);
		Assert.True(Get("Passenger").transform.forward.z < -0.99f);
	}

	[Fact]
	public void Parking_fills_while_inside_resets_on_leaving_and_completes_the_level()
	{
		Play("Level1");
		Do("touch Destination1", "wait 3.1", "leave Destination1", "touch Destination2", "wait 1");
		// One second of the roughly two-second parking fill is expected to leave the image about
		// half full.
		Assert.InRange(Get<Image>("ParkingImage").fillAmount, 0.4f, 0.6f);
		Do("leave Destination2");
		Assert.Equal(0f, Get<Image>("ParkingImage").fillAmount);
		// A fresh two-second stay completes parking; the level_complete dialog follows about three
		// seconds later.
		Do("touch Destination2", "wait 2.1");
		Assert.False(Get("ParkingImage").activeSelf);
		Assert.True(Get<Animator>("Passenger").GetBool("Isout"));
		Assert.False(Get("level_complete").activeSelf);
		Do("wait 3");
		Assert.True(Get("level_complete").activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel"));
		Assert.Contains("[ads] getInterestitial GamePlay: shown", Lines());
	}

	[Fact]
	public void Completing_a_level_unlocks_the_next_once_and_replaying_never_lowers_it()
	{
		// Trace: Level1 raises unlockLevel to 2; Level3 leaves it at 2; Level2 raises it to 3;
		// replaying Level1 keeps 3. The value only rises, and only when the level finished is the
		// one just unlocked.
		foreach ((string level, int unlocked) in new[] { ("Level1", 2), ("Level3", 2), ("Level2", 3), ("Level1", 3) })
		{
			Do("load " + level, "wait 0.1");
			GamePlay.test_complete = true;
			Do("wait 0.1");
			Assert.True(Get("level_complete").activeSelf);
			Assert.Equal(unlocked, PlayerPrefs.GetInt("unlockLevel"));
		}
	}

	[Fact]
	public void Only_the_first_end_dialog_opens_with_one_interstitial_picked_by_the_ads_counter()
	{
		// With the ads counter at 7, the GamePlay2 placement is expected and the counter becomes
		// 8.
		PlayerPrefs.SetInt("Ads", 7);
		Play("Level1");
		// Three end dialogs are requested in a row; only the first, fail, is expected to open.
		GamePlay.level_fail_dailoug();
		GamePlay.level_Crashed_dailoug();
		GamePlay.level_complete_dailoug();
		Assert.True(Get("level_fail").activeSelf);
		Assert.False(Get("level_carashed").activeSelf);
		Assert.False(Get("level_complete").activeSelf);
		Assert.Equal(new[] { "[ads] getInterestitial GamePlay2: shown" }, Lines().Where(l => l.StartsWith("[ads] getInterestitial")));
		Assert.Equal(8, PlayerPrefs.GetInt("Ads"));
		// The default 1 comes back, so failing a level leaves unlockLevel unset or at 1.
		Assert.Equal(1, PlayerPrefs.GetInt("unlockLevel", 1));
	}

	[Fact]
	public void Fuel_drains_three_every_two_seconds_and_running_out_fails_the_level()
	{
		Play("Level1");
		// Starting from 4, one drain of 3 gives 1 within 2 s; the next drain empties the bar and
		// fails the level by 5.6 s.
		SetX("Fuel_bar", 4);
		Do("wait 2");
		Assert.Equal(1f, X("Fuel_bar"), 3);
		Assert.False(Get("level_fail").activeSelf);
		Do("wait 3.6");
		Assert.True(Get("level_fail").activeSelf);
		Assert.Contains("[vibrate]", Lines());
	}

	[Fact]
	public void Hits_fill_the_damage_bar_by_level_and_the_next_hit_past_the_mark_crashes()
	{
		Play("Level6");
		// A hit adds 13 in Level6 (180 to 193) but 8 per hit in Level1 (180 to 196 after two).
		SetX("Damage_bar", 180);
		Do("touch CollisionTrigger");
		Assert.Equal(193f, X("Damage_bar"));
		Play("Level1");
		SetX("Damage_bar", 180);
		Do("touch CollisionTrigger", "leave CollisionTrigger", "touch CollisionTrigger", "leave CollisionTrigger");
		Assert.Equal(196f, X("Damage_bar"));
		// Three screams, one for each touch, the Level6 hit included, because Lines() was not
		// called before.
		Assert.Equal(3, Lines().Count(l => l == "[sound] Scream"));
		// The third hit is past the mark: the crash dialog is expected between 1.9 s and 2.1 s,
		// and the bar stays at 196.
		Do("touch CollisionTrigger", "wait 1.9");
		Assert.False(Get("level_carashed").activeSelf);
		Do("wait 0.2");
		Assert.True(Get("level_carashed").activeSelf);
		Assert.Equal(196f, X("Damage_bar"));
	}

	[Fact]
	public void A_landslide_shakes_sounds_and_drops_rocks_for_five_seconds_and_the_floor_fails_the_level()
	{
		Play("Level1");
		Do("touch TriggerForLandsliding", "wait 0.1");
		Assert.True(Get<ShakeCamera>("main_camera").shake_intensity < 0.3f);
		Assert.Contains("[sound] Rockslidingeffectt", Lines());
		// The shaking is expected to end by 0.9 s and the rocks to stay for 5 s.
		Do("wait 0.8");
		Assert.False(Get<ShakeCamera>("main_camera").enabled);
		Assert.True(Get("Rocks").activeSelf);
		Do("wait 5");
		Assert.False(Get("Rocks").activeSelf);
		Do("touch floor", "wait 2.1");
		Assert.True(Get("level_fail").activeSelf);
	}

	[Fact]
	public void Traffic_stops_for_the_tuktuk_and_drives_on_three_seconds_after_it_leaves_and_a_bump_lifts_it()
	{
		Play("Level3");
		Do("touch EnableTraffic");
		Assert.True(Get("truck_1").activeSelf);
		Assert.Contains("[sound] TruckHorn", Lines());
		Transform jeep = Get("jeep").transform, truck = Get("truck_1").transform;
		// The jeep stops when the tuktuk touches it, and its tyres stop rotating.
		Do("touch jeep");
		Assert.True(Get<Traffic_Car_Tire_Rotation>("Tire1").stopRotation);
		// Both vehicles are left at the same moment; they are still stopped 2.8 s later and moving
		// by 3.1 s.
		Do("wait 4", "touch truck_1", "leave jeep", "leave truck_1", "wait 2.7");
		float jeepZ = jeep.position.z, truckZ = truck.position.z;
		Do("wait 0.1");
		Assert.Equal(jeepZ, jeep.position.z);
		Assert.Equal(truckZ, truck.position.z);
		Do("wait 0.3");
		Assert.True(jeep.position.z > jeepZ);
		Assert.True(truck.position.z > truckZ);
		Assert.False(Get<Traffic_Car_Tire_Rotation>("Tire1").stopRotation);
		Do("touch bump");
		Assert.Equal(0.1f, Get<Rigidbody>("tuktuk").velocity.y, 3);
	}

	[Fact]
	public void The_wheel_spins_with_its_rpm_and_the_showroom_rickshaw_turns()
	{
		Do("load Level1", "wait 0.1");
		Vector3 before = Get("wheel").transform.forward;
		Do("wait 0.5");
		// Forward's y and z are both negated after 0.5 s, which is a half turn about the wheel's x
		// axis.
		Assert.Equal(-before.z, Get("wheel").transform.forward.z, 3);
		Assert.Equal(-before.y, Get("wheel").transform.forward.y, 3);
		Do("load rikhsawselecion", "wait 1");
		Assert.Equal(0.766f, Get("showroom").transform.forward.x, 3);
	}

	[Fact]
	public void Touch_joystick_moves_the_player_by_speed_band_and_backwards()
	{
		Do("load Level0", "wait 0.1");
		Transform player = Get("player").transform;
		Animation animation = Get<Animation>("player");
		float Drive(string finger)
		{
			float z = player.position.z;
			Do("finger " + finger, "wait 0.2");
			return player.position.z - z;
		}
		// Each finger position is held for 0.2 s; the z distance covered picks out the speed band:
		// 0.022 walks, 0.121 is the middle band, 0.297 runs.
		Assert.Equal(0.022f, Drive("80 67"), 3);
		Assert.True(animation.IsPlaying("walk"));
		Assert.Equal(0.121f, Drive("80 84"), 3);
		Assert.Equal(0.297f, Drive("80 100.8"), 3);
		Assert.True(animation.IsPlaying("run"));
		// A finger below the joystick's centre moves the player backwards.
		Assert.True(Drive("80 30") < 0);
		Do("finger up", "wait 0.1");
		Assert.True(animation.IsPlaying("idle"));
		// Another finger lands on the right first, then lifts while the joystick finger stays.
		Player.Frame(() => Player.Finger(new Vector2(600, 240), 1));
		Assert.True(Drive("80 84") > 0);
		Player.Frame(() => Player.Finger(null, 1));
		Assert.True(Drive("80 84") > 0);
	}

	[Fact]
	public void Mouse_joystick_drives_and_Space_and_D_jump_and_attack()
	{
		Do("load Level0", "wait 0.1");
		Transform player = Get("player").transform;
		Animation animation = Get<Animation>("player");
		Do("mouse 80 100.8", "wait 0.18");
		Assert.Equal(0.3f, player.position.z, 3);
		Assert.True(animation.IsPlaying("run"));
		Do("mouse up");
		Assert.True(animation.IsPlaying("idle"));
		// Space held for two frames starts one jump.
		Do("key Space", "key Space", "wait 0.1");
		Assert.True(animation.IsPlaying("Jump"));
		Do("wait 0.5");
		// Height of the jump 0.6 s after Space.
		Assert.Equal(0.67f, player.position.y, 3);
		Do("wait 0.5", "key D");
		Assert.True(animation.IsPlaying("attack"));
	}

	[Fact]
	public void Audio_script_plays_each_code_once_while_its_clip_plays_and_stops_walking()
	{
		Do("load Level0", "wait 0.1");
		AudioScript audio = Get<AudioScript>("HudCamera");
		// Code 9 twice gives one crashClip line while the clip plays; codes 2 and 7 print on each
		// call, and stopWalkingSound lets the second 7 print runClip again.
		audio.playMusic(9);
		audio.playMusic(9);
		audio.playMusic(2);
		audio.playMusic(2);
		audio.playMusic(7);
		audio.stopWalkingSound();
		audio.playMusic(7);
		audio.playButtonClickSound();
		string[] lines = Lines();
		Assert.Single(lines, "[sound] HudCamera crashClip");
		Assert.Equal(2, lines.Count(l => l == "[sound] HudCamera eatingClip"));
		Assert.Equal(2, lines.Count(l => l == "[sound] HudCamera runClip"));
		Assert.Contains("[sound] HudCamera buttonClick", lines);
		// After 1.1 s the crash clip has ended, so code 9 plays again.
		Do("wait 1.1");
		audio.playMusic(9);
		Assert.Contains("[sound] HudCamera crashClip", Lines());
	}
}
