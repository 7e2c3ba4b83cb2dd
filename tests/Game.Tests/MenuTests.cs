/*
 * Checks the main menu, rickshaw selection and level selection through the same commands,
 * including their purchases, links, ads and back-key handling, by reading the ads, billing, url
 * and android lines the game prints. Purchases asked for through buttons answer unpaid, so the
 * tests call PurchaseSuccessful directly to reach the paid branch. The last test calls Utils and
 * StaticVariables without loading a scene and uses Player.Frame so that the pressed key exists
 * only inside that frame.
 */
using System.Linq;
using SelteMex;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void Menu_opens_with_its_loading_animation_and_hides_remove_ads_once_ads_are_removed()
	{
		Do("wait 0.1");
		Assert.Contains("[ads] logScreen Main Menu", Lines());
		Assert.True(Get("loadingScreenObject1").activeSelf);
		Do("wait 1");
		Assert.False(Get("loadingScreenObject").activeSelf);
		Assert.True(Get("RemoveAdsButton").activeSelf);
		MelrovikAds.removeAllAds();
		Do("load MainMenu", "wait 0.1");
		Assert.False(Get("RemoveAdsButton").activeSelf);
	}

	[Fact]
	public void Rickshaw_selection_keeps_the_body_in_bounds_shows_it_in_the_level_and_leads_on_or_home()
	{
		// moveLeft at body 0 stays at 0, and moveRight past body 2 stays at 2; each move sets its
		// own camera Animator flag.
		Do("click playButton", "click moveLeft");
		Assert.Equal(0, rikshawSelection.Body_no);
		Do("click moveRight");
		Assert.Equal(1, rikshawSelection.Body_no);
		Assert.True(Get<Animator>("camera").GetBool("Onsecnd"));
		Do("click moveLeft");
		Assert.True(Get<Animator>("camera").GetBool("onOne"));
		Do("click moveRight", "click moveRight", "click moveRight");
		Assert.Equal(2, rikshawSelection.Body_no);
		Assert.True(Get<Animator>("camera").GetBool("OnThrid"));
		Do("click Home", "wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Do("click playButton", "click LoadLevelSelection", "wait 0.1");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Do("load Level1", "wait 0.1");
		// Body_no 2 is expected to show body3 and hide body1.
		Assert.True(Get("body3").activeSelf);
		Assert.False(Get("body1").activeSelf);
	}

	[Fact]
	public void Purchases_answer_unpaid_and_only_a_successful_one_removes_ads_or_unlocks_every_level()
	{
		Do("wait 0.1", "click RemoveAdsButtonPressed");
		Assert.Contains("[billing] PurchaseItem paraglider.stunts.remove.ads: not paid", Lines());
		Assert.True(Get("RemoveAdsButton").activeSelf);
		// Called directly, the success callback hides the button and records that ads are removed.
		Get<Main_Menu_Script>("Main_Menu_Script").PurchaseSuccessful("paraglider.stunts.remove.ads");
		Assert.False(Get("RemoveAdsButton").activeSelf);
		Assert.True(MelrovikAds.areAllAdsRemoved());

		Do("load LevelSelection", "wait 0.1", "click unlockAllButtonPressed");
		Assert.Contains("[billing] PurchaseItem paraglider.stunts.remove.ads: not paid", Lines());
		Assert.False(Get<Button>("level2").interactable);
		Assert.True(Get("unlockAllButton").activeSelf);
		// Unlock-all uses the same product id; success makes every level button interactable and
		// opaque and stores unlockLevel 10.
		Get<LevelSelectionScript>("LevelSelectionScript").PurchaseSuccessful("paraglider.stunts.remove.ads");
		Assert.True(Get<Button>("level10").interactable);
		Assert.Equal(1f, Get<Image>("level10").color.a);
		Assert.False(Get("unlockAllButton").activeSelf);
		Assert.Equal(10, PlayerPrefs.GetInt("unlockLevel"));
	}

	[Fact]
	public void Menu_links_open_the_store_mail_goes_to_the_java_plugin_and_not_now_closes_the_dialog()
	{
		Do("wait 0.1", "click NotNowButtonClicked");
		Assert.False(Get("RateDialog").activeSelf);
		Assert.True(Get("PlayButton").activeSelf);
		Do("click rateUSButton", "click moreAppsButton", "click FeedBackButtonClicked", "click inviteFreinds");
		string[] lines = Lines();
		Assert.Contains("[url] market://details?id=com.example.airstuntsflyingsimulator", lines);
		Assert.Contains("[url] https://play.google.com/store/search?q=sample%20studio", lines);
		Assert.Contains("[android] com.oas.emailcompose.EmailActivity.sendEmail(Rickshaw driving feedback, com.example.airstuntsflyingsimulator, 1.0, help@studio.example)", lines);
		Assert.Contains(lines, l => l.StartsWith("[ads] sendAppInvite Invitation to Play : Rickshaw driving feedback"));
	}

	[Fact]
	public void Back_key_asks_for_the_exit_ad_goes_back_from_level_selection_and_pauses_a_level()
	{
		Do("wait 0.1", "key Escape");
		Assert.Contains("[ads] getExitAd MainMenu", Lines());
		Do("load LevelSelection", "wait 0.1", "key Escape", "wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Play("Level1");
		Do("key Escape");
		Assert.True(Get("pause_dailoug").activeSelf);
		// Pausing sets timeScale to 0.0000001 rather than 0.
		Assert.Equal(0.0000001f, Time.timeScale);
		Do("click resume_game_play");
		// Once the complete dialog is shown, Escape no longer opens the pause dialog.
		Get<GamePlay_Script>("GamePlay_Script").level_complete_dailoug();
		Do("key Escape");
		Assert.False(Get("pause_dailoug").activeSelf);
	}

	[Fact]
	public void Each_return_to_the_menu_shows_one_interstitial_alternating_placements()
	{
		// Of the five menu loads, the opening menu and the final reload from MainMenu add no
		// interstitial; the two arrivals from LevelSelection show MainMenu and then MainMenu1.
		Do("wait 0.1", "load LevelSelection", "wait 0.1", "load MainMenu", "wait 0.1", "load LevelSelection", "wait 0.1",
			"load MainMenu", "wait 0.1", "load MainMenu", "wait 0.1");
		Assert.Equal(new[] { "[ads] getInterestitial MainMenu: shown", "[ads] getInterestitial MainMenu1: shown" },
			Lines().Where(l => l.StartsWith("[ads] getInterestitial")));
	}

	[Fact]
	public void Pause_resume_and_quit_reach_the_ads_sdk_and_restore_asks_billing()
	{
		Do("wait 0.1", "background", "foreground", "click RestoreButtonClick", "quit");
		string[] lines = Lines();
		Assert.Contains("[ads] onApplicationPause True", lines);
		Assert.Contains("[ads] onApplicationPause False", lines);
		Assert.Contains("[billing] RestorePurchases: nothing bought", lines);
		Assert.Contains("[ads] onApplicationQuit", lines);
	}

	[Fact]
	public void Level_selection_unlocks_up_to_the_stored_progress_and_shut_buttons_load_nothing()
	{
		PlayerPrefs.SetInt("unlockLevel", 3);
		Do("load LevelSelection", "wait 0.1");
		Assert.True(Get<Button>("level3").interactable);
		Assert.Equal(1f, Get<Image>("level3").color.a);
		Assert.False(Get<Button>("level4").interactable);
		// A locked level's button reports shut and loads nothing; an unlocked one loads its level.
		Do("click level4Button", "wait 0.1");
		Assert.Contains("button shut: level4Button", Lines());
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Do("click level3Button", "wait 0.1");
		Assert.Equal("Level3", Application.loadedLevelName);
	}

	[Fact]
	public void Level_ten_shows_its_info_sprite_and_the_info_button_loads_the_level_of_the_sprite()
	{
		PlayerPrefs.SetInt("unlockLevel", 10);
		// With the level-ten sprite, the info button is expected to leave LevelSelection loaded.
		Do("load LevelSelection", "wait 0.1", "click level10Button", "click level_info_button_clicked", "wait 0.1");
		Assert.Equal("level_info10", Get<Image>("level_info_game_object").sprite.name);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		// The sprite at index 4 makes the info button load Level5.
		Get<Image>("level_info_game_object").sprite = Get<LevelSelectionScript>("LevelSelectionScript").level_info[4];
		Do("click level_info_button_clicked", "wait 0.1");
		Assert.Equal("Level5", Application.loadedLevelName);
	}

	[Fact]
	public void Rate_dialog_records_each_choice_and_closes()
	{
		// Like it stores 1 and opens the store; not now and bug each store 0, bug also sends mail
		// to a different address, and every choice closes the dialog.
		Do("wait 0.1", "click likeItButton_OnClickListener");
		Assert.Equal(1, PlayerPrefs.GetInt("rateus"));
		Assert.Contains("[url] market://details?id=com.example.airstuntsflyingsimulator", Lines());
		Assert.False(Get("RateDialog").activeSelf);
		Get("RateDialog").SetActive(true);
		Do("click notNowButton_OnClickListener");
		Assert.Equal(0, PlayerPrefs.GetInt("rateus"));
		Assert.False(Get("RateDialog").activeSelf);
		Get("RateDialog").SetActive(true);
		PlayerPrefs.SetInt("rateus", 1);
		Do("click bugButton_OnClickListener");
		Assert.Equal(0, PlayerPrefs.GetInt("rateus"));
		Assert.Contains("[android] com.oas.emailcompose.EmailActivity.sendEmail(Rickshaw driving feedback, com.example.airstuntsflyingsimulator, 1.0, production@studio.example)", Lines());
		Assert.False(Get("RateDialog").activeSelf);
	}

	[Fact]
	public void Utils_scale_to_the_screen_read_the_back_key_and_the_network_and_resetValues_restores_a_round()
	{
		// At the 800-pixel width, an x of 9 gives 10; a y of 240 stays 240 at the 480-pixel
		// height.
		Assert.Equal(10f, Utils.getMultiObjPosX(9), 3);
		Assert.Equal(240f, Utils.getY(240), 3);
		bool pressed = false;
		// The key exists only within this frame, so a second call after it returns false.
		Player.Frame(() =>
		{
			Player.PressKey(KeyCode.Escape);
			pressed = new Utils().isBackKeyPressed();
		});
		Assert.True(pressed);
		Assert.False(new Utils().isBackKeyPressed());
		Assert.False(Utils.isInternetConnected());
		StaticVariables.mHealth = 5;
		StaticVariables.game_Pause = true;
		StaticVariables.score = 9;
		// Health goes back to 100 and pause to false, while the score is kept.
		StaticVariables.resetValues();
		Assert.Equal(100f, StaticVariables.mHealth);
		Assert.False(StaticVariables.game_Pause);
		Assert.Equal(9, StaticVariables.score);
	}
}
