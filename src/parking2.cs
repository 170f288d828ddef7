/*
 * Pickup stop for three passengers. While a newplayer-tagged collider stays in this trigger below
 * speed 2, the three seated figures are hidden and the three animated ones shown. The arrow is
 * hidden and the view camera replaces the RCC camera.
 */
using UnityEngine;

public class parking2 : MonoBehaviour {

	public GameObject brownman_anim;
	public GameObject brownman_anim_2;
	public GameObject blueman_anim;
	public GameObject brown_sit1;
	public GameObject brown_sit2;
	public GameObject blueman_sit;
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
		
		// OnTriggerStay repeats these activations on every physics step while the vehicle waits.
		// SetActive with a state the object already has changes nothing.
		if(col.gameObject.tag == "newplayer" && RCC_CarControllerV3.speedcheck<2)
		{
			print("pick");
			RccCam.SetActive(false);
			brown_sit1.SetActive(false);
			brown_sit2.SetActive(false); 
			blueman_sit.SetActive(false); 
			brownman_anim.SetActive(true);
			brownman_anim_2.SetActive(true);
			blueman_anim.SetActive(true);
			Arrow.SetActive(false);
			ViewCam.SetActive(true);
		}
		
		
		
	}
	void OnTriggerExit(Collider col)
	{
		
		
		// Leaving faster than 2 restores the RCC camera.
		if(col.gameObject.tag == "newplayer"&& RCC_CarControllerV3.speedcheck>2 )
		{
			
			ViewCam.SetActive (false);
			RccCam.SetActive (true);
			
			
		}
		print ("Rccmaincam");
	}
}
