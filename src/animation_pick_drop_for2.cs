/*
 * Runs a timed pick-up at two passenger stops. While the car stays inside a trigger tagged
 * "pickPassanger" or "pickPassanger2", a counter fills the "filled" image. At 150 the car is
 * frozen, that stop's person starts walking, the view switches to the stop's camera and the stop's
 * trigger collider is turned off. Three seconds later an Invoke restores the car and the main
 * camera and shows a passenger model in the vehicle; the second stop also activates drop_bus_stop.
 */
using UnityEngine;
using UnityEngine.UI;

public class animation_pick_drop_for2 : MonoBehaviour {

    public GameObject person;
    public GameObject my_car;
    public GameObject drop_bus_stop;
    public GameObject model_in_rickshaw;
    public GameObject model_in_rickshaw2;
    /// <summary>
    /// Both stops share this counter, which counts physics steps spent in a trigger. It resets only
    /// on reaching 150, so leaving a trigger early keeps the progress made so far.
    /// </summary>
    public float counter;

    // Use this for initialization
    void Start () {
        model_in_rickshaw2.SetActive(false);
        model_in_rickshaw.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "pickPassanger")
        {
            counter++;

            // counter is a float, so the division gives a fraction: 75 steps fill half the image.
            GameObject.Find("filled").GetComponent<Image>().fillAmount = counter / 150;




            // The exact comparison works because the counter grows in whole steps from 0.
            if (counter == 150)
            {
                counter = 0;

                GameObject.Find("filled").GetComponent<Image>().fillAmount = 0;
                // A kinematic body isn't moved by physics, so the car stays put while the
                // passenger walks.
                my_car.gameObject.GetComponent<Rigidbody>().isKinematic = true;
                person = GameObject.FindWithTag("person");
                person.GetComponent<passanger_pickDrop>().walk();
                person.GetComponent<pathFollower>().speed = 1;
                GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = false;
                GameObject.Find("pickStopCamera").GetComponent<Camera>().enabled = true;
                // Turning off the stop's collider ends its trigger calls, so the pick-up can't run
                // again at this stop.
                GameObject.Find("pickpassangercube").GetComponent<BoxCollider>().enabled = false;
                print("Before Invoke");
                Invoke("bus_stop_disappear", 3f);
            }

        }
        if (other.gameObject.tag == "pickPassanger2")
        {
            counter++;

            GameObject.Find("filled").GetComponent<Image>().fillAmount = counter / 150;




            // Same sequence as the first stop, with the second stop's person, camera and collider.
            if (counter == 150)
            {
                counter = 0;

                GameObject.Find("filled").GetComponent<Image>().fillAmount = 0;
                my_car.gameObject.GetComponent<Rigidbody>().isKinematic = true;
                person = GameObject.FindWithTag("person2");
                person.GetComponent<passanger_pickDrop>().walk();
                person.GetComponent<pathFollower>().speed = 1;
                GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = false;
                GameObject.Find("pickStopCamera_2").GetComponent<Camera>().enabled = true;
                GameObject.Find("pickpassangercube_2").GetComponent<BoxCollider>().enabled = false;
                print("Before Invoke");
                Invoke("bus_stop_disappear_2", 3f);
            }

        }
    }

    public void bus_stop_disappear_2()
    {
        my_car.gameObject.GetComponent<Rigidbody>().isKinematic = false;

        GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = true;
        GameObject.Find("pickStopCamera_2").GetComponent<Camera>().enabled = false;
        // Only the second pick-up activates the drop stop.
        drop_bus_stop.SetActive(true);
        model_in_rickshaw2.SetActive(true);

    }

    public void bus_stop_disappear()
    {
        my_car.gameObject.GetComponent<Rigidbody>().isKinematic = false;

        GameObject.Find("RCCMainCamera").GetComponent<Camera>().enabled = true;
        GameObject.Find("pickStopCamera").GetComponent<Camera>().enabled = false;
        model_in_rickshaw.SetActive(true);
    }
}
