using UnityEngine;

/// <summary>
/// Walks its object along the waypoints at speed units a second. speed stays 0 while the passenger
/// waits; at the last waypoint the walk is over and the object is switched off.
/// </summary>
public class pathFollower : MonoBehaviour
{

	public Vector3[] waypoints;
	public float speed;
	private int current;

	// Update is called once per frame
	void Update ()
	{
		if (speed <= 0 || current >= waypoints.Length) {
			return;
		}
		transform.position = Vector3.MoveTowards (transform.position, waypoints [current], speed * Time.deltaTime);
		if (transform.position == waypoints [current]) {
			current++;
			// The passenger is in the rickshaw, or has walked off.
			if (current == waypoints.Length) {
				gameObject.SetActive (false);
			}
		}
	}
}
