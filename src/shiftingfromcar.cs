using UnityEngine;

/// <summary>
/// Final drop-off trigger: stopping inside shows the level-complete panel and hides the HUD.
/// </summary>
public class shiftingfromcar : MonoBehaviour {


	public GameObject Levelcomplete;

	public GameObject HUD;






	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}



	void OnTriggerEnter (Collider col)
	{
		
		print ("ViewCam");
		
		// This is an enter event, so the bus must already be under speed 2 at the moment it
		// enters.
		if(col.gameObject.tag == "newplayer" && RCC_CarControllerV3.speedcheck<2)
		{
			print("complete");
			Levelcomplete.SetActive(true);
			HUD.SetActive(false);
		}
		
		
		
	}
}
