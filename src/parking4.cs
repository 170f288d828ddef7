/*
 * Pickup stop for four passengers. While a newplayer-tagged collider stays in this trigger below
 * speed 2, four seated figures are swapped for their animated versions. The arrow is hidden and
 * the view camera replaces the RCC camera.
 */
using UnityEngine;

public class parking4 : MonoBehaviour {

	public GameObject brownman_anim;
	public GameObject boy_anim;
	public GameObject daughter_anim;
	public GameObject mother;
	public GameObject brown_sit1;
	public GameObject boy_sit; 
	public GameObject daughter_sit; 
	public GameObject mother_sit; 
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
			brown_sit1.SetActive(false);
			boy_sit.SetActive(false);
			daughter_sit.SetActive(false); 
			mother_sit.SetActive(false);
			brownman_anim.SetActive(true);
			boy_anim.SetActive(true);
			daughter_anim.SetActive(true);
			mother.SetActive(true);
			Arrow.SetActive(false);
			ViewCam.SetActive(true);
		}
		
		
		
	}
	void OnTriggerExit(Collider col)
	{
		
		
		// A speed of exactly 2 passes neither the stay test nor this exit test. A slow exit
		// therefore keeps the view camera on, and a fast exit restores the RCC camera.
		if(col.gameObject.tag == "newplayer"&& RCC_CarControllerV3.speedcheck>2 )
		{
			
			ViewCam.SetActive (false);
			RccCam.SetActive (true);
			
			
		}
		print ("Rccmaincam");
	}
}
