using UnityEngine;

/// <summary>
/// Moves the overview camera towards the car; is_camera_on tells InstructionPanel that the camera
/// is there and the intro is over.
/// </summary>
public class move_camera_towards_player : MonoBehaviour
{

	public GameObject player;
	public float speed = 5f;
	public static bool is_camera_on;

	// Use this for initialization
	void Start ()
	{
		is_camera_on = false;
	}

	// Update is called once per frame
	void Update ()
	{
		transform.position = Vector3.MoveTowards (transform.position, player.transform.position, speed * Time.deltaTime);
		if (transform.position == player.transform.position) {
			is_camera_on = true;
		}
	}
}
