/*
 * Runs the passenger pick-up and drop-off stages of a driving level from the player's vehicle.
 * Start hides every stop, seated passenger model and per-level checkpoint. OnTriggerStay then
 * counts physics steps spent inside a tagged zone. At 150 steps it freezes the car, sets a
 * passenger walking, cuts to a stop camera and schedules a 3 s Invoke; that call restores driving
 * and reveals the next stage for level_selection.levelselected. Levels 4–10 get a second pick-up
 * stage and levels 7–10 a third, all before the drop zone, whose callback pauses time, awards
 * coins and raises HighestLevel. One counter is shared by every zone, and OnTriggerExit clears it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class animation_pick_drop_lvl2 : MonoBehaviour
{

	#region initialize
	/// <summary>
	/// my_car is the Rigidbody frozen during each stop. level_comp is shown and kgfmap hidden when
	/// the level ends, and instructionpanel's Canvas is enabled 5 s after Start.
	/// </summary>
	public GameObject my_car, kgfmap, instructionpanel, level_comp;
	/// <summary>
	/// Drop stops for levels 1, 2 and 3; only the one matching the current level is activated after
	/// its pick-up.
	/// </summary>
	public GameObject drop_bus_stop, l2drop_bus_stop, l3drop_bus_stop;
	/// <summary>
	/// Passenger models seated in the vehicle, one per pick-up; each is shown when its passenger
	/// boards and hidden again at the drop.
	/// </summary>
	public GameObject model_in_rickshaw, model_in_rickshaw2, model_in_rickshaw3;
	/// <summary>
	/// Holds whichever passenger was last found by tag; it is reassigned at every stop, so it
	/// carries nothing from one stop to the next.
	/// </summary>
	public GameObject person;

	/// <summary>
	/// Second-stage objects for levels 4–6: bus_stop_disappear shows checkpoint2 and char2, and
	/// bus_stop_disappear2 then shows dropcheckpoint.
	/// </summary>
	public GameObject l4_checkpoint2, l4_char2, l4_dropcheckpoint;
	public GameObject l5_checkpoint2, l5_char2, l5_dropcheckpoint;
	public GameObject l6_checkpoint2, l6_char2, l6_dropcheckpoint;
	/// <summary>
	/// Levels 7–10 have three stages: checkpoint2/char2 after the first pick-up, checkpoint3/char3
	/// after the second, dropcheckpoint after the third.
	/// </summary>
	public GameObject l7_checkpoint2, l7_checkpoint3, l7_char2, l7_char3, l7_dropcheckpoint;
	public GameObject l8_checkpoint2, l8_checkpoint3, l8_char2, l8_char3, l8_dropcheckpoint;
	public GameObject l9_checkpoint2, l9_checkpoint3, l9_char2, l9_char3, l9_dropcheckpoint;
	public GameObject l10_checkpoint2, l10_checkpoint3, l10_char2, l10_char3, l10_dropcheckpoint;

	/// <summary>
	/// Goes up by exactly 1 per call, so it stays a whole number and the equality test against 150
	/// is met.
	/// </summary>
	private float counter;
	/// <summary>
	/// Coin reward computed at level end; static, so it stays readable after this component is
	/// gone.
	/// </summary>
	public static int remainingtime;
	public Text timertext;

	#endregion


	// Use this for initialization
	void Start ()
	{
		// Starts on the intro camera, and RCC_Cam_on switches to the driving camera after 5 s.
		// GameObject.Find returns only active objects, so every camera looked up by name here and
		// below must stay active, with only its Camera component toggled.
		GameObject.Find ("MainCamera").GetComponent<Camera> ().enabled = true;
		GameObject.Find ("RCCMainCamera").GetComponent<Camera> ().enabled = false;
		Invoke ("RCC_Cam_on", 5f);
		counter = 0;

		// Every stage object starts hidden; the Invoke callbacks reveal them one stage at a time
		// according to level_selection.levelselected.
		drop_bus_stop.SetActive (false);
		l2drop_bus_stop.SetActive (false);
		l3drop_bus_stop.SetActive (false);
		model_in_rickshaw.SetActive (false);
		model_in_rickshaw2.SetActive (false);
		model_in_rickshaw3.SetActive (false);

		l4_checkpoint2.SetActive (false);
		l4_char2.SetActive (false);
		l4_dropcheckpoint.SetActive (false);

		l5_checkpoint2.SetActive (false);
		l5_char2.SetActive (false);
		l5_dropcheckpoint.SetActive (false);

		l6_checkpoint2.SetActive (false);
		l6_char2.SetActive (false);
		l6_dropcheckpoint.SetActive (false);

		l7_checkpoint2.SetActive (false);
		l7_checkpoint3.SetActive (false);
		l7_char2.SetActive (false);
		l7_char3.SetActive (false);
		l7_dropcheckpoint.SetActive (false);

		l8_checkpoint2.SetActive (false);
		l8_checkpoint3.SetActive (false);
		l8_char2.SetActive (false);
		l8_char3.SetActive (false);
		l8_dropcheckpoint.SetActive (false);

		l9_checkpoint2.SetActive (false);
		l9_checkpoint3.SetActive (false);
		l9_char2.SetActive (false);
		l9_char3.SetActive (false);
		l9_dropcheckpoint.SetActive (false);

		l10_checkpoint2.SetActive (false);
		l10_checkpoint3.SetActive (false);
		l10_char2.SetActive (false);
		l10_char3.SetActive (false);
		l10_dropcheckpoint.SetActive (false);

	}

	// Update is called once per frame
	void Update ()
	{
		
	}


	/// <summary>
	/// Called once per physics step for each overlapping trigger, so at Unity's default 0.02 s
	/// fixed timestep the 150-step hold lasts about 3 s. For example, after 75 steps fillAmount is
	/// 0.5.
	/// </summary>
	void OnTriggerStay (Collider other)
	{
		if (other.gameObject.tag == "pickPassanger") {
			counter++;
			GameObject.Find ("filled").GetComponent<Image> ().fillAmount = counter / 150f;
			// Counter and bar are reset first, so the next zone starts from an empty bar.
			if (counter == 150) {
				counter = 0;
				GameObject.Find ("filled").GetComponent<Image> ().fillAmount = 0;
				// Kinematic pins the car in place while the passenger walks; the 3 s callback sets
				// it back to false.
				my_car.gameObject.GetComponent<Rigidbody> ().isKinematic = true;

				// FindGameObjectWithTag returns a single active object, so only the current stop's
				// passenger should be active with the "person" tag; with none, the next line
				// throws.
				person = GameObject.FindGameObjectWithTag ("person");
				person.GetComponent<passanger_pickDrop> ().walk ();
				person.GetComponent<pathFollower> ().speed = 1f;


				GameObject.Find ("RCCMainCamera").GetComponent<Camera> ().enabled = false;
				GameObject.Find ("pickStopCamera").GetComponent<Camera> ().enabled = true;

				// Turning off the collider stops further OnTriggerStay calls from this zone, so
				// the pick-up cannot fire twice.
				GameObject.Find ("pickpassangercube").GetComponent<BoxCollider> ().enabled = false;
				GameObject.Find ("pickpassangercube").GetComponent<MeshRenderer> ().enabled = false;
				
				print ("Before Invoke");
				Invoke ("bus_stop_disappear", 3f);

			}
			
		} else if (other.gameObject.tag == "pickPassanger2") {
			// Same hold-and-board sequence as the first zone, using the second zone's camera, cube
			// and callback.
			counter++;
			GameObject.Find ("filled").GetComponent<Image> ().fillAmount = counter / 150f;
			if (counter == 150) {
				counter = 0;
				GameObject.Find ("filled").GetComponent<Image> ().fillAmount = 0;
				my_car.gameObject.GetComponent<Rigidbody> ().isKinematic = true;

				person = GameObject.FindGameObjectWithTag ("person");
				person.GetComponent<passanger_pickDrop> ().walk ();
				person.GetComponent<pathFollower> ().speed = 1f;


				GameObject.Find ("RCCMainCamera").GetComponent<Camera> ().enabled = false;
				GameObject.Find ("pickStopCamera_2").GetComponent<Camera> ().enabled = true;

				GameObject.Find ("pickpassangercube_2").GetComponent<BoxCollider> ().enabled = false;
				GameObject.Find ("pickpassangercube_2").GetComponent<MeshRenderer> ().enabled = false;

				print ("Before Invoke");
				Invoke ("bus_stop_disappear2", 3f);

			}
		} else if (other.gameObject.tag == "pickPassanger3") {
			// Same sequence again for the third zone.
			counter++;
			GameObject.Find ("filled").GetComponent<Image> ().fillAmount = counter / 150f;
			if (counter == 150) {
				counter = 0;
				GameObject.Find ("filled").GetComponent<Image> ().fillAmount = 0;
				my_car.gameObject.GetComponent<Rigidbody> ().isKinematic = true;

				person = GameObject.FindGameObjectWithTag ("person");
				person.GetComponent<passanger_pickDrop> ().walk ();
				person.GetComponent<pathFollower> ().speed = 1f;


				GameObject.Find ("RCCMainCamera").GetComponent<Camera> ().enabled = false;
				GameObject.Find ("pickStopCamera_3").GetComponent<Camera> ().enabled = true;

				GameObject.Find ("pickpassangercube_3").GetComponent<BoxCollider> ().enabled = false;
				GameObject.Find ("pickpassangercube_3").GetComponent<MeshRenderer> ().enabled = false;

				print ("Before Invoke");
				Invoke ("bus_stop_disappear3", 3f);

			}

		} else if (other.gameObject.tag == "DropPassanger") {
			counter++;
			GameObject.Find ("filled").GetComponent<Image> ().fillAmount = counter / 150f;
			if (counter == 150) {
				counter = 0;
				GameObject.Find ("filled").GetComponent<Image> ().fillAmount = 0;
				my_car.gameObject.GetComponent<Rigidbody> ().isKinematic = true;

				// Only the collider is disabled here, which stops repeat triggers; the drop cube's
				// renderer stays on.
				GameObject.Find ("droppassangercube").GetComponent<BoxCollider> ().enabled = false;
				// The first passenger's mesh is re-enabled so it reappears at the stop, while its
				// seated model_in_rickshaw is hidden.
				person = GameObject.FindGameObjectWithTag ("personDrop");
				person.GetComponentInChildren<SkinnedMeshRenderer> ().enabled = true;
				person.GetComponent<passanger_pickDrop> ().walk ();
				person.GetComponent<pathFollower> ().speed = 1f;

				model_in_rickshaw.SetActive (false);

				// Levels 4–10 carried a second passenger, tagged "l4personDrop", who gets off at
				// the same stop.
				if (level_selection.levelselected == 4 || level_selection.levelselected == 5 || level_selection.levelselected == 6 || level_selection.levelselected == 7 || level_selection.levelselected == 8 || level_selection.levelselected == 9 || level_selection.levelselected == 10) {
					person = GameObject.FindGameObjectWithTag ("l4personDrop");
					person.GetComponentInChildren<SkinnedMeshRenderer> ().enabled = true;
					person.GetComponent<passanger_pickDrop> ().walk ();
					person.GetComponent<pathFollower> ().speed = 1f;

					model_in_rickshaw2.SetActive (false);
				}

				// Levels 7–10 also carried a third passenger, tagged "l5personDrop".
				if (level_selection.levelselected == 7 || level_selection.levelselected == 8 || level_selection.levelselected == 9 || level_selection.levelselected == 10) {
					person = GameObject.FindGameObjectWithTag ("l5personDrop");
					person.GetComponentInChildren<SkinnedMeshRenderer> ().enabled = true;
					person.GetComponent<passanger_pickDrop> ().walk ();
					person.GetComponent<pathFollower> ().speed = 1f;

					model_in_rickshaw3.SetActive (false);
				}
				
				GameObject.Find ("RCCMainCamera").GetComponent<Camera> ().enabled = false;
				GameObject.Find ("DropStopCamera").GetComponent<Camera> ().enabled = true;
				// The drop camera stays on; after 3 s, scnd_bus_stop_dissapear ends the level.
				Invoke ("scnd_bus_stop_dissapear", 3f);
			}
			
		}
		

	}


	/// <summary>
	/// Leaving any zone discards progress, so the 150-step hold must be unbroken.
	/// </summary>
	void OnTriggerExit (Collider other)
	{
		counter = 0;
		GameObject.Find ("filled").GetComponent<Image> ().fillAmount = counter;
	}


	/// <summary>
	/// Restores physics and the driving camera, seats the first passenger, and reveals the next
	/// target: the drop stop for levels 1–3, or the second checkpoint and passenger for levels
	/// 4–10.
	/// </summary>
	public void bus_stop_disappear ()
	{
		my_car.gameObject.GetComponent<Rigidbody> ().isKinematic = false;
		GameObject.Find ("RCCMainCamera").GetComponent<Camera> ().enabled = true;
		GameObject.Find ("pickStopCamera").GetComponent<Camera> ().enabled = false;

		model_in_rickshaw.SetActive (true);
		// These are separate ifs, but levelselected holds a single value, so at most one of them
		// runs.
		if (level_selection.levelselected == 1) {
			drop_bus_stop.SetActive (true);

		}
		if (level_selection.levelselected == 2) {

			l2drop_bus_stop.SetActive (true);
		}
		if (level_selection.levelselected == 3) {

			l3drop_bus_stop.SetActive (true);
		}
		if (level_selection.levelselected == 4) {
			l4_checkpoint2.SetActive (true);
			l4_char2.SetActive (true);
		} else if (level_selection.levelselected == 5) {
			l5_checkpoint2.SetActive (true);
			l5_char2.SetActive (true);
		} else if (level_selection.levelselected == 6) {
			l6_checkpoint2.SetActive (true);
			l6_char2.SetActive (true);
		} else if (level_selection.levelselected == 7) {
			l7_checkpoint2.SetActive (true);
			l7_char2.SetActive (true);
		} else if (level_selection.levelselected == 8) {
			l8_checkpoint2.SetActive (true);
			l8_char2.SetActive (true);
		} else if (level_selection.levelselected == 9) {
			l9_checkpoint2.SetActive (true);
			l9_char2.SetActive (true);
		} else if (level_selection.levelselected == 10) {
			l10_checkpoint2.SetActive (true);
			l10_char2.SetActive (true);
		}

	}

	/// <summary>
	/// Restores driving after the second pick-up. For levels 4–6 it reveals the drop checkpoint;
	/// for levels 7–10 it reveals the third checkpoint and passenger. Other level values only get
	/// physics and the camera back.
	/// </summary>
	public void bus_stop_disappear2 ()
	{

		my_car.gameObject.GetComponent<Rigidbody> ().isKinematic = false;
		GameObject.Find ("RCCMainCamera").GetComponent<Camera> ().enabled = true;
		GameObject.Find ("pickStopCamera_2").GetComponent<Camera> ().enabled = false;


		if (level_selection.levelselected == 4) {
			model_in_rickshaw2.SetActive (true);
			l4_dropcheckpoint.SetActive (true);
		} else if (level_selection.levelselected == 5) {
			model_in_rickshaw2.SetActive (true);
			l5_dropcheckpoint.SetActive (true);
		} else if (level_selection.levelselected == 6) {
			model_in_rickshaw2.SetActive (true);
			l6_dropcheckpoint.SetActive (true);
		} else if (level_selection.levelselected == 7) {
			model_in_rickshaw2.SetActive (true);
			l7_checkpoint3.SetActive (true);
			l7_char3.SetActive (true);

		} else if (level_selection.levelselected == 8) {
			model_in_rickshaw2.SetActive (true);
			l8_checkpoint3.SetActive (true);
			l8_char3.SetActive (true);

		} else if (level_selection.levelselected == 9) {
			model_in_rickshaw2.SetActive (true);
			l9_checkpoint3.SetActive (true);
			l9_char3.SetActive (true);
		} else if (level_selection.levelselected == 10) {
			model_in_rickshaw2.SetActive (true);
			l10_checkpoint3.SetActive (true);
			l10_char3.SetActive (true);
		}
	}

	/// <summary>
	/// Restores driving after the third pick-up and, for levels 7–10 only, seats the third
	/// passenger and reveals the drop checkpoint.
	/// </summary>
	public void bus_stop_disappear3 ()
	{
		my_car.gameObject.GetComponent<Rigidbody> ().isKinematic = false;
		GameObject.Find ("RCCMainCamera").GetComponent<Camera> ().enabled = true;
		GameObject.Find ("pickStopCamera_3").GetComponent<Camera> ().enabled = false;
		if (level_selection.levelselected == 7) {
			model_in_rickshaw3.SetActive (true);
			l7_dropcheckpoint.SetActive (true);


		} else if (level_selection.levelselected == 8) {
			model_in_rickshaw3.SetActive (true);
			l8_dropcheckpoint.SetActive (true);


		} else if (level_selection.levelselected == 9) {
			model_in_rickshaw3.SetActive (true);
			l9_dropcheckpoint.SetActive (true);
		} else if (level_selection.levelselected == 10) {
			model_in_rickshaw3.SetActive (true);
			l10_dropcheckpoint.SetActive (true);
		}
	}


	public void scnd_bus_stop_dissapear ()
	{
		my_car.gameObject.GetComponent<Rigidbody> ().isKinematic = false;
		GameObject.Find ("filled").GetComponent<Image> ().enabled = false;

		// A zero timeScale stops physics and scaled-time Invoke calls, so this has to be the last
		// timed step of the level.
		Time.timeScale = 0f;
		level_comp.SetActive (true);
		GameObject.FindGameObjectWithTag ("vehicle").GetComponent<RCCCarControllerV2> ().steeringWheelControl = false;
		kgfmap.SetActive (false);

		// GetInt returns 0 for a missing key. Example: TimeLeft 12 and TotalCoins 300 give
		// remainingtime 120 and a saved total of 420.
		int timeLeft = PlayerPrefs.GetInt ("TimeLeft");
		int totalcoin = PlayerPrefs.GetInt ("TotalCoins");
		remainingtime = timeLeft * 10;
		totalcoin = totalcoin + remainingtime;
		PlayerPrefs.SetInt ("TotalCoins", totalcoin);
		print (totalcoin);
		// timertext shows the coin total here, not the time.
		timertext.text = "" + totalcoin;
		unlock ();
	}

	public void RCC_Cam_on ()
	{
		GameObject.Find ("MainCamera").GetComponent<Camera> ().enabled = false;
		GameObject.Find ("RCCMainCamera").GetComponent<Camera> ().enabled = true;
		instructionpanel.GetComponent<Canvas> ().enabled = true;
	}

	/// <summary>
	/// Raises HighestLevel only when the finished level is past it. SelectLevel 4 with HighestLevel
	/// 3 stores 4, while replaying level 2 leaves 3 in place.
	/// </summary>
	void unlock ()
	{
		int selectedLevel = PlayerPrefs.GetInt ("SelectLevel");
		int highestLevel = PlayerPrefs.GetInt ("HighestLevel");
		print ("sl" + selectedLevel);
		print ("hl" + highestLevel);
		if (selectedLevel >= (highestLevel + 1)) {
			PlayerPrefs.SetInt ("HighestLevel", selectedLevel);
		}
	}
}
