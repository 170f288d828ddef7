/*
 * Ends a level when this Rigidbody enters a trigger tagged freez. It locks position and X/Z
 * rotation, sets GamePlayManager.iscomplete, and saves progress in PlayerPrefs for scene 2 or
 * scene 3. It then nearly stops time and hides the HUD.
 */
using UnityEngine;

public class endfreez : MonoBehaviour {

	public GameObject Hud;




	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}




	void OnTriggerEnter(Collider col)
	{
		print ("frezz");
		if(col.gameObject.tag == "freez")
		{
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionX |RigidbodyConstraints.FreezePositionZ|RigidbodyConstraints.FreezePositionY;
			GamePlayManager.iscomplete=true;
			print("completed 1.....");
			if(Application.loadedLevel==2)
			{
				// Coins are paid only when lvl exceeds the saved mark. For example, with a saved
				// mark of 3, lvl 4 pays and lvl 2 does not.
				if(uiManager.lvl >PlayerPrefs.GetInt("levels"))
				{

					PlayerPrefs.SetInt("EarnCoins",PlayerPrefs.GetInt("EarnCoins")+200);
					PlayerPrefs.SetInt ("levels" , uiManager.lvl);
					
				}
			}
			else if(Application.loadedLevel==3)
			{
				if(uiManager.lvlfree >PlayerPrefs.GetInt("levelsfree"))
				{
					print ("Yaha ana chahye");
					PlayerPrefs.SetInt ("levelsfree" , uiManager.lvlfree);
				}
				
			}
			
			
			
			
			
			Time.timeScale=0.0001f;
			Hud.SetActive(false);
		}
	}
}
