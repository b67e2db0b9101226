using UnityEngine;

public class passanger_in_rickshaw : MonoBehaviour
{

	public GameObject[] Level;
	// Use this for initialization
	void Start ()
	{
		
		for (int i = 0; i < Level.Length; i++) {
			
			Level [i].SetActive (false);
		}
		// levelselected counts from 1, so level N uses Level[N-1]. A value of 0 on a direct scene
		// start, or a value larger than the array, would be outside the array.
		Level [level_selection.levelselected - 1].SetActive (true);

	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
