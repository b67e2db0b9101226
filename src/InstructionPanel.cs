/*
 * Shows a per-level instruction with a typewriter effect once the camera intro is over, then
 * reveals an OK button that closes the panel and brings back the map. Start hides the map and the
 * button and picks the text. Update waits until move_camera_towards_player.is_camera_on is true
 * and starts showString once, guarded by stop_cam. From then on, showString schedules itself every
 * 0.05 seconds and adds one character on each call.
 */
using UnityEngine;
using UnityEngine.UI;

public class InstructionPanel : MonoBehaviour {
  public Text instruction_text;
    string instruction = "Alex";
    /// <summary>
    /// Number of characters already shown; Start resets it so the reveal always begins at the first
    /// character.
    /// </summary>
    int shownLength=0;
    string shownText;
    public GameObject ok_btn;
    public GameObject inst_panel;
    public GameObject map;
    public GameObject carcanvas;
    public bool stop_cam=true;
	// Use this for initialization
	void Start () {
        map.SetActive(false);

        ok_btn.SetActive(false);
        stop_cam = true;
        shownLength = 0;
        // The text is chosen from the "SelectLevel" pref, while the other scripts use
        // level_selection.levelselected; any value outside 1 to 10 keeps the default instruction.
        int level_number = PlayerPrefs.GetInt("SelectLevel");

        if (level_number == 1)
        {

            // Levels 1 to 3 ask for one passenger, levels 4 to 6 for two and levels 7 to 10 for
            // three.
            instruction = "Follow the map and pick one passanger from one point and drop them to red point.Be carefull!! Level will fail if you collide with cars";

        }

        if (level_number == 2)
        {
            instruction = "Follow the map and pick one passanger from one point and drop them to red point.Be carefull!! Level will fail if you collide with cars";

        }

        if (level_number == 3)
        {
            instruction = "Follow the map and pick one passanger from one point and drop them to red point.Be carefull!! Level will fail if you collide with cars";

        }

        if (level_number == 4)
        {

            instruction = "Follow the map and pick two passangers from two different points and drop them to red point.Be carefull!! Level will fail if you collide with cars";
        }
        if (level_number == 5)
        {

            instruction = "Follow the map and pick two passangers from two different points and drop them to red point.Be carefull!! Level will fail if you collide with cars";
        }
        else if (level_number == 6)
        {

            instruction = "Follow the map and pick two passangers from two different points and drop them to red point.Be carefull!! Level will fail if you collide with cars";
        }
        if (level_number == 7)
        {

            instruction = "Follow the map and pick three passangers from three different points and drop them to red point.Be carefull!! Level will fail if you collide with cars";
        }
        if (level_number == 8)
        {

            instruction = "Follow the map and pick three passangers from three different points and drop them to red point.Be carefull!! Level will fail if you collide with cars";
        }
        if (level_number == 9)
        {

            instruction = "Follow the map and pick three passangers from three different points and drop them to red point.Be carefull!! Level will fail if you collide with cars";
        }
        if (level_number == 10)
        {

            instruction = "Follow the map and pick three passangers from three different points and drop them to red point.Be carefull!! Level will fail if you collide with cars";
        }



    }
    void Update() {
        if (move_camera_towards_player.is_camera_on && stop_cam)
        {
            // The flag is cleared before the call, so later frames can't start a second Invoke
            // chain that would also add characters and speed up the reveal.
            stop_cam = false;

            showString();



        }


    }

   void showString() {
        // Example: a 40-character text needs 40 calls, about 2 seconds, and the 41st call finds
        // shownLength equal to the length and shows the OK button.
        if (shownLength < instruction.Length)
        {
            shownLength++;
            shownText = instruction.Substring(0, shownLength);
            Invoke("showString",0.05f);
        }
        else
        {
            ok_btn.SetActive(true);
        }
        // The label is found by the object name "instruction_text" on every call, and the last
        // call writes the full text again.
        GameObject.Find("instruction_text").GetComponent<Text>().text=shownText;
    }
    public void okbtn() {

        // This closing step is what brings back the map that Start hid.
        inst_panel.SetActive(false);
        map.SetActive(true);
    }
}
