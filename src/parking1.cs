/*
 * Pickup stop: while a newplayer-tagged collider stays in this trigger below speed 2, it hides
 * sit1 and sit2, shows boy and Girl, hides the arrow and swaps the RCC camera for the view camera.
 */
using UnityEngine;

public class parking1 : MonoBehaviour {

	public GameObject boy;
	public GameObject Girl;
	public GameObject sit1;
	public GameObject sit2;
	public GameObject Arrow;
	public GameObject ViewCam;
	public GameObject RccCam;
	Animator anim;
	void Start () 
	{
		anim = GetComponent<Animator>();
	}
	
	void Awake () 
	{

	}

	void Update () 
	{
		
	}






	void OnTriggerStay(Collider col)
	{

		print ("ViewCam");
		
		if(col.gameObject.tag == "newplayer" && RCC_CarControllerV3.speedcheck<2)
		{
			print("pick");
			RccCam.SetActive(false);
			sit1.SetActive(false);
			sit2.SetActive(false);
			boy.SetActive(true);
			Girl.SetActive(true);
			Arrow.SetActive(false);
			ViewCam.SetActive(true);
		}
			
				
		
		
	}
	void OnTriggerExit(Collider col)
	{

		
		// Only an exit faster than 2 swaps the cameras back. An exit at 2 or slower leaves the
		// view camera on.
		if(col.gameObject.tag == "newplayer"&& RCC_CarControllerV3.speedcheck>2 )
		{
			
			ViewCam.SetActive (false);
			RccCam.SetActive (true);
			
			
		}
		print ("Rccmaincam");
	}

}
