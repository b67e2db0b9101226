/*
 * Plays whole levels through the host's actions and checks what shows afterwards. Each ToLevel
 * starts from a new launch, so a test can contain several independent runs. A wait of N seconds
 * runs round(N×50) frames of 0.02 s, and many waits are chosen to stop one frame before or at a
 * change, so being one frame early or late fails the test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class LevelTests
{
	[Fact]
	public void TimerStartsByLevelAndShowsWholeSeconds ()
	{
		ToLevel (4, 3);
		Do ("wait 0.48");
		// 24 frames into level 4, the clock already shows less than 2:30.
		Assert.Equal ("2:29", Get<Text> ("time").text);

		ToLevel (1, 0);
		Assert.Equal ("1:59", Get<Text> ("time").text);
		// 59.58 s plus 0.42 s is exactly 60 s after the 1:59 reading; the display steps from 1:00
		// to 0:59 only at the end of that span.
		Do ("wait 59.58");
		Assert.Equal ("1:00", Get<Text> ("time").text);
		Do ("wait 0.42");
		Assert.Equal ("0:59", Get<Text> ("time").text);
	}

	[Fact]
	public void OutOfTimeOffersAVideoForTenSeconds ()
	{
		ToLevel (1, 0);
		Do ("wait 5", "click okbtn", "wait 115");
		// When time runs out the game pauses, the video offer shows and the map hides; skip then
		// fails the level and restores normal time.
		Assert.Equal (0, Time.timeScale);
		Assert.True (Active ("watchvideo"));
		Assert.False (Active ("map"));
		Do ("click skip");
		Assert.True (Active ("LevelFail"));
		Assert.Equal (1, Time.timeScale);

		ToLevel (1, 0);
		Do ("wait 5", "click okbtn", "wait 115", "click watch_video");
		Assert.Equal ("0:10", Get<Text> ("time").text);
		Assert.False (Active ("watchvideo"));
		Assert.True (Active ("map"));
		Assert.Equal (1, Time.timeScale);
		Assert.True (playUI.isTime);
		Do ("wait 1");
		Assert.Equal ("0:08", Get<Text> ("time").text);

		ToLevel (1, 0);
		// ad skipped makes the next video end as Skipped, so watch_video fails. video_fail and
		// LevelFail then show, and time pauses 3 s later.
		Do ("wait 120", "ad skipped", "click watch_video");
		Assert.True (Active ("video_fail"));
		Assert.True (Active ("LevelFail"));
		Do ("wait 3");
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void IntroSwapsCamerasThenTypesTheLevelText ()
	{
		ToLevel (7, 6);
		Assert.True (Get<Camera> ("MainCamera").enabled);
		Assert.False (Get<Camera> ("RCCMainCamera").enabled);
		// 4.96 s is 248 frames and the cameras swap on the next frame, so this pins the exact
		// frame of the swap.
		Do ("wait 4.96");
		Assert.True (Get<Camera> ("MainCamera").enabled);
		Do ("wait 0.02");
		Assert.False (Get<Camera> ("MainCamera").enabled);
		Assert.True (Get<Camera> ("RCCMainCamera").enabled);
		Assert.True (Get<Canvas> ("InstructionPanel").enabled);
		Do ("wait 1.02");
		Assert.True (move_camera_towards_player.is_camera_on);
		Assert.False (Active ("ok_btn"));
		Do ("wait 10");
		Assert.Equal ("Follow the map and pick three passangers from three different points and drop them to red point.Be carefull!! Level will fail if you collide with cars", Get<Text> ("instruction_text").text);
		Assert.True (Active ("ok_btn"));
		Assert.False (Active ("map"));
		Do ("click okbtn");
		Assert.False (Active ("InstructionPanel"));
		Assert.True (Active ("map"));
	}

	[Fact]
	public void StayingAtTheStopPicksThePassengerUp ()
	{
		ToLevel (1, 0);
		Do ("wait 5", "enter pickpassangercube", "wait 1.5");
		// 1.5 s of staying fills half the bar, so a pickup needs 3 s inside the stop. Leaving
		// resets the bar to 0.
		Assert.Equal (0.5f, Get<Image> ("filled").fillAmount);
		Do ("leave");
		Assert.Equal (0, Get<Image> ("filled").fillAmount);
		// 2.98 s is one frame short of 3 s, so the passenger has not started walking yet.
		Do ("enter pickpassangercube", "wait 2.98");
		Assert.False (Get<Animator> ("person").parameters.ContainsKey ("isWalk"));
		Do ("wait 0.02");
		Assert.True (Get<Animator> ("person").parameters ["isWalk"]);
		Assert.Equal (1, Get<pathFollower> ("person").speed);
		Assert.True (Get<Camera> ("pickStopCamera").enabled);
		Assert.False (Get<BoxCollider> ("pickpassangercube").enabled);
		Assert.False (Get<MeshRenderer> ("pickpassangercube").enabled);
		Assert.False (Active ("droppassangercube"));
		Do ("wait 3");
		Assert.True (Active ("model_in_rickshaw"));
		Assert.True (Active ("droppassangercube"));
		// The walk of 2 units at speed 1 ends after 2 s, within the 3 s wait, and pathFollower
		// then switches the passenger off.
		Assert.False (Active ("person"));
		Assert.True (Get<Camera> ("RCCMainCamera").enabled);
	}

	[Fact]
	public void LevelSevenCarriesThreePassengersToTheDrop ()
	{
		ToLevel (7, 6);
		Stop ("pickpassangercube");
		Assert.False (Active ("model_in_rickshaw2"));
		// The second and third models appear only after their own pickup, in that order.
		Stop ("pickpassangercube_2");
		Assert.False (Active ("model_in_rickshaw3"));
		Stop ("pickpassangercube_3");
		Assert.True (Active ("model_in_rickshaw") && Active ("model_in_rickshaw2") && Active ("model_in_rickshaw3"));
		Assert.False (Active ("l7_char2") || Active ("l7_char3"));
		// A drop needs 3 s inside the stop. The three hidden passengers then show and start
		// walking.
		Do ("enter droppassangercube", "wait 3");
		foreach (var walker in new[] { "personDrop", "l4personDrop", "l5personDrop" }) {
			Assert.True (Get<Animator> (walker).parameters ["isWalk"]);
			Assert.True (Get<SkinnedMeshRenderer> (walker).enabled);
		}
		Assert.False (Active ("model_in_rickshaw") || Active ("model_in_rickshaw2") || Active ("model_in_rickshaw3"));
	}

	[Fact]
	public void LevelCompletePaysTimeLeftAndUnlocksTheNextLevel ()
	{
		ToLevel (4, 3);
		Stop ("pickpassangercube");
		Stop ("pickpassangercube_2");
		// Cleared so that the later check sees only the prints made after this point.
		Engine.printed.Clear ();
		Do ("enter droppassangercube", "wait 5.96");
		Assert.False (Active ("LevelComplete"));
		Do ("wait 0.02");
		Assert.True (Active ("LevelComplete"));
		Assert.Equal (0, Time.timeScale);
		int timeLeft = PlayerPrefs.GetInt ("TimeLeft");
		// The time left depends on the frames already used, so a range of 130 to 132 is allowed;
		// the coins are always ten times that value.
		Assert.InRange (timeLeft, 130, 132);
		Assert.Equal (timeLeft * 10, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal ("" + timeLeft * 10, Get<Text> ("LevelComplete_coins").text);
		Assert.Equal (4, PlayerPrefs.GetInt ("HighestLevel"));
		Do ("wait 0.02");
		Assert.Contains ("video played (video): Finished", Engine.printed);
		// Two frames, because LoadLevel only takes effect at the end of a frame.
		Do ("click Next", "wait 0.04");
		Assert.Equal (1, Application.loadedLevel);
		Assert.True (Active ("LevelSelection"));
		Assert.False (Active ("loading"));
		Assert.True (Get<Button> ("level5").interactable);
		Assert.False (Get<Button> ("level6").interactable);

		ToLevel (2, 5);
		Stop ("pickpassangercube");
		Stop ("droppassangercube");
		Assert.True (Active ("LevelComplete"));
		// Clearing level 2 with HighestLevel 5 leaves it at 5 and does not lower it.
		Assert.Equal (5, PlayerPrefs.GetInt ("HighestLevel"));
	}

	[Fact]
	public void HittingACarFailsTheLevel ()
	{
		ToLevel (1, 0);
		Engine.printed.Clear ();
		Do ("crash");
		Assert.True (Active ("LevelFail"));
		// The crash shows LevelFail, and the only thing printed is the video.
		Assert.Equal (new[] { "video played (video): Finished" }, Engine.printed);
	}

	[Fact]
	public void PauseMenuButtons ()
	{
		ToLevel (1, 0);
		var car = Get<RCCCarControllerV2> ("rickshaw");
		car.steeringWheelControl = true;
		Do ("wait 5", "click okbtn");
		Engine.printed.Clear ();
		Do ("click Pause");
		Assert.True (Active ("PausePanel"));
		Assert.Equal (0, Time.timeScale);
		Assert.False (Active ("map"));
		Assert.False (car.steeringWheelControl);
		Assert.Equal (new[] { "video played (video): Finished" }, Engine.printed);
		Do ("click Resume");
		Assert.False (Active ("PausePanel"));
		Assert.Equal (1, Time.timeScale);
		Assert.True (Active ("map"));
		// Resume turns wheel steering back on only when CanvasControl.steering is true.
		Assert.False (car.steeringWheelControl);
		Get<CanvasControl> ("CanvasControl").steering = true;
		Do ("click Pause", "click Resume");
		Assert.True (car.steeringWheelControl);

		Do ("click Pause", "click Restart", "wait 0.04");
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		// Restart reloads scene 2 with normal time, and the clock starts again from the top.
		Assert.Equal ("1:59", Get<Text> ("time").text);

		Do ("click Pause", "click Main_Menu", "wait 0.04");
		Assert.Equal (1, Application.loadedLevel);
		Assert.True (Active ("loading"));
	}

	[Fact]
	public void ChangeControlCyclesTheSteering ()
	{
		ToLevel (1, 0);
		var car = Get<RCCCarControllerV2> ("rickshaw");
		// Each row gives the control button shown after a click, then the wheel and tilt flags.
		// The cycle goes 1, 2, 0, and the fourth click repeats the first row.
		foreach (var (shown, wheel, tilt) in new[] { (1, true, false), (2, false, true), (0, false, false), (1, true, false) }) {
			Do ("click changeControl");
			for (int i = 0; i < 3; i++) {
				Assert.Equal (i == shown, Active ("control_btn" + i));
			}
			Assert.Equal (wheel, car.steeringWheelControl);
			Assert.Equal (tilt, car.useAccelerometerForSteer);
		}
	}
}
