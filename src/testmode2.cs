/*
 * cameraChange takes the RCC_Camera on Cameras at index lvlfree - 1 and calls its ChangeCamera1.
 * For example, level 4 uses Cameras[3].
 */
using UnityEngine;

public class testmode2 : MonoBehaviour {

	public GameObject[] Cameras;
	public GameObject cam;
	RCC_Camera obj;
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		
		print ("cam mode 1");
	}
	
	
	void assigncamera()
	{
		for(int i = 0 ; i < Cameras.Length ; i++ )
		{
			
			// Level numbers start at 1 and indices at 0.
			if(uiManager.lvlfree -1 == i)
			{
				print ("Assiging Called");
				cam = Cameras[i];
				obj=cam.GetComponent<RCC_Camera>();
				
			}
			
		}
		
		
	}
	
	public void cameraChange()
	{
		assigncamera();
		print("cam mode captured");
		obj.ChangeCamera1();
		
		
	}
}
