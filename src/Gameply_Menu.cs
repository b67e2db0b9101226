/*
 * At start, puts the material for the car stored in "VehicleSelection" into slot 2 of vechile2's
 * renderer. It then activates only the Level object for level_selection.levelselected, which must
 * be from 1 to Level.Length.
 */
using UnityEngine;

public class Gameply_Menu : MonoBehaviour {
    public  GameObject []Level ;
    public Material[] veh_mat;
    Material[] mats;

  
    public GameObject vehicle;
    public GameObject vechile2;

    void Start () {

        int selectedVehicle = PlayerPrefs.GetInt("VehicleSelection");


        // The materials array is edited and then assigned back, because changing the array alone
        // doesn't update the renderer.
        mats = vechile2.GetComponent<Renderer>().materials;
        mats[2] = veh_mat[selectedVehicle];
        vechile2.GetComponent<Renderer>().materials = mats;

        print("Haramda :"+ level_selection.levelselected);
       


            for (int i = 0; i <Level.Length; i++)
            {
                Level[i].SetActive(false);

            }

            Level[level_selection.levelselected - 1].SetActive(true);

        
    }


	void Update () {
		
	}
}
