/*
 * camChange takes the RCC_Camera on Cameras1 at index lvl - 1 and calls its ChangeCamera1. For
 * example, level 3 uses Cameras1[2].
 */
using UnityEngine;

public class testmode1 : MonoBehaviour {


	public GameObject[] Cameras1;
	public GameObject cam1;
	RCC_Camera obj; 
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	
		print ("cam mode 1");
	}


	void assigncamera()
	{
		for(int i = 0 ; i < Cameras1.Length ; i++ )
		{
			
			// Levels count from 1 and the array counts from 0.
			if(uiManager.lvl -1 == i)
			{
					print ("Assiging Called");
					cam1 = Cameras1[i];
					obj=cam1.GetComponent<RCC_Camera>();
			
			}

		}


	}

	public void camChange()
	{
			assigncamera();
			print("cam mode captured");
			obj.ChangeCamera1();


	}
}
