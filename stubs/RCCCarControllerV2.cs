// Stand-in for the car controller asset's RCCCarControllerV2: only the two steering fields that the
// scripts set; no driving physics.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public bool steeringWheelControl;
	public bool useAccelerometerForSteer;
}
