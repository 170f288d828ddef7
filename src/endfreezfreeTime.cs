/*
 * On entering a trigger tagged freezfreetime, this script freezes the Rigidbody and flags
 * completion. It raises the saved levelsfree mark only if lvlfree is higher, then nearly stops
 * time and hides the HUD. There is no scene check and no coin reward.
 */
using UnityEngine;

public class endfreezfreeTime : MonoBehaviour {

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
		print ("frezzfreetime");
		if(col.gameObject.tag == "freezfreetime")
		{
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionX |RigidbodyConstraints.FreezePositionZ|RigidbodyConstraints.FreezePositionY;
			GamePlayManager.iscomplete=true;
			if(uiManager.lvlfree >PlayerPrefs.GetInt("levelsfree"))
			{
				PlayerPrefs.SetInt ("levelsfree" , uiManager.lvlfree);
			}
			Time.timeScale=0.0001f;
			Hud.SetActive(false);
		}
	}
}
