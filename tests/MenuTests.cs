/*
 * Drives the menu scene through the static Game helpers. Each test starts with Launch, then issues
 * Do commands (waits, clicks, ad outcomes) and checks the loaded scene index, which objects are
 * active, PlayerPrefs values and the Engine.printed log. Most assertions depend on timing: the
 * splash hands over after one second, and the menu waits about six more seconds before showing
 * MainMenu.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MenuTests
{
	[Fact]
	public void SplashLoadsTheMenuAfterOneSecond ()
	{
		Launch ();
		// The 0.98 and 0.02 waits bracket the one-second mark, so level 0 must still be loaded at
		// 0.98 s and level 1 exactly at 1.00 s.
		Do ("wait 0.98");
		Assert.Equal (0, Application.loadedLevel);
		Do ("wait 0.02");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void FirstStartShowsLoadingBannerThenMainMenuAndLaterStartsKeepCoins ()
	{
		Launch ();
		Do ("wait 1.02");
		Assert.True (Active ("loading"));
		Assert.Contains ("AdMob banner YOUR_ADMOB_BANNER_ID at the top (defaultBanner)", Engine.printed);
		// 1.02 + 5.96 puts the clock at 6.98 s with MainMenu still hidden, and the next 0.02 s
		// brings it to 7.00 s, when the loading panel gives way.
		Do ("wait 5.96");
		Assert.False (Active ("MainMenu"));
		Do ("wait 0.02");
		Assert.True (Active ("MainMenu"));
		Assert.False (Active ("loading"));
		// The first start writes defaults of zero coins, the StartCoin flag and sound on.
		Assert.Equal (0, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("StartCoin"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));

		// Reloading level 1 with coins already saved checks that later starts keep the total
		// instead of resetting it.
		PlayerPrefs.SetInt ("TotalCoins", 700);
		Application.LoadLevel (1);
		Do ("wait 0.04");
		Assert.Equal (700, PlayerPrefs.GetInt ("TotalCoins"));
	}

	[Fact]
	public void LevelsUnlockOneAfterTheHighestCleared ()
	{
		Launch ();
		// Waiting 8 s clears both the splash and the loading panel, so Play can be clicked.
		Do ("wait 8", "click Play");
		var levels = Get<level_selection> ("GameObject");
		Assert.True (Get<Button> ("level1").interactable);
		Assert.All (levels.button.Skip (1), b => Assert.False (b.GetComponent<Button> ().interactable));
		// Calling level2 directly bypasses the locked button; it still stores SelectLevel but does
		// not enable vehicle selection.
		levels.level2 ();
		Assert.Equal (2, PlayerPrefs.GetInt ("SelectLevel"));
		Assert.False (Get<Canvas> ("VehicleSelection").enabled);

		Launch ();
		// This is set before the menu finishes loading, so HighestLevel 3 unlocks exactly level4
		// (3 + 1) and leaves level5 locked.
		PlayerPrefs.SetInt ("HighestLevel", 3);
		Do ("wait 8", "click Play");
		Assert.True (Get<Button> ("level4").interactable);
		Assert.False (Get<Button> ("level5").interactable);
		Get<level_selection> ("GameObject").level5 ();
		Assert.False (Get<Canvas> ("VehicleSelection").enabled);
		Do ("click level4");
		Assert.True (Get<Canvas> ("VehicleSelection").enabled);
		Assert.False (Active ("LevelSelection"));
	}

	[Fact]
	public void ChoosingAVehicleLoadsTheLevelWithItsMaterial ()
	{
		Launch ();
		PlayerPrefs.SetInt ("HighestLevel", 2);
		Do ("wait 8", "click Play", "click level3", "click select_vehicle 2");
		Assert.True (Active ("loading"));
		// After a vehicle is chosen, the loading panel holds level 1 until somewhere between 3.98
		// s and 4.02 s, then loads level 2.
		Do ("wait 3.98");
		Assert.Equal (1, Application.loadedLevel);
		Do ("wait 0.04");
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal ("veh_mat2", Get<Renderer> ("vechile2").materials [2].name);
		// Of Level1 to Level10 and their passangers objects, only the ones for SelectLevel 3 stay
		// active.
		for (int i = 1; i <= 10; i++) {
			Assert.Equal (i == 3, Active ("Level" + i));
			Assert.Equal (i == 3, Active ("passangers" + i));
		}
	}

	[Fact]
	public void MainMenuButtons ()
	{
		Launch ();
		Do ("wait 8", "click sound_on");
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		Assert.Equal (0, Get<AudioSource> ("bg_music").volume);
		Assert.True (Active ("SoundOff"));
		Assert.False (Active ("SoundOn"));
		// The log is cleared so that exactly the three link and share outputs can be counted.
		Engine.printed.Clear ();
		Do ("click rate_us", "click more_games", "click share");
		Assert.Equal (new[] {
			"open https://play.google.com/store/apps/details?id=com.example.rickshaw.driver",
			"open https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en"
		}, Engine.printed.GetRange (0, 2));
		Assert.StartsWith ("startActivity \"Share Via\": android.intent.action.SEND text/plain \"Download and The most thrilling", Engine.printed [2]);
		Assert.Equal (3, Engine.printed.Count);
		Do ("click sound_on");
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.Equal (1, Get<AudioSource> ("bg_music").volume);
		Assert.True (Active ("SoundOn"));
		Assert.False (Active ("SoundOff"));
		Do ("click quit");
		Assert.Contains ("sound click", Engine.printed);
		Assert.True (Active ("QuitPanel"));
		Do ("click no");
		Assert.False (Active ("QuitPanel"));

		Do ("click Play", "click level1");
		Assert.True (Get<Canvas> ("VehicleSelection").enabled);
		Do ("click backFromVehicleSel");
		Assert.True (Active ("LevelSelection"));
		Assert.False (Get<Canvas> ("VehicleSelection").enabled);
		Do ("click backFromLevlSel");
		Assert.True (Active ("MainMenu"));
		Assert.False (Active ("LevelSelection"));
		Do ("click select_animal 2");
		Assert.Equal (2, PlayerPrefs.GetInt ("SelectAnimal"));
		Assert.True (Active ("LevelSelection"));
		// MainMenu is hidden by hand to show that backFromAnimalSel reactivates it itself.
		Obj ("MainMenu").SetActive (false);
		Do ("click backFromAnimalSel");
		Assert.True (Active ("MainMenu"));
		Do ("click quit");
		Do ("click yes");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void RewardedVideoPaysOnlyWhenFinished ()
	{
		Launch ();
		Do ("wait 8", "click ShowAd");
		// With no outcome command, the ad counts as finished and pays 500 coins, updating both the
		// saved total and the label.
		Assert.Equal (500, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal ("500", Get<Text> ("Coin_text").text);
		var rewarded = Get<AdManager> ("AdManager").rewarded;
		// A skipped ad shows the rewarded panel for 2.5 s, and neither skipping nor failing adds
		// coins.
		Do ("ad skipped", "click ShowAd");
		Assert.True (rewarded.activeSelf);
		Do ("wait 2.48");
		Assert.True (rewarded.activeSelf);
		Do ("wait 0.02");
		Assert.False (rewarded.activeSelf);
		Do ("ad failed", "click ShowAd");
		Assert.True (rewarded.activeSelf);
		Assert.Equal (500, PlayerPrefs.GetInt ("TotalCoins"));
	}
}
