using UnityEngine;

public class playUI : MonoBehaviour
{

	/// <summary>
	/// Set by TimerScript when a video was watched for 10 more seconds.
	/// </summary>
	public static bool isTime;
}
