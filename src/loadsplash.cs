using UnityEngine;
using System.Collections;
using UnityEngine.UI;


/// <summary>
/// Splash screen that waits delayTime seconds, then loads scene 1.
/// </summary>
public class loadsplash : MonoBehaviour {





	public float delayTime;

	// Use this for initialization
	IEnumerator Start () 
	{
		yield return new WaitForSeconds(delayTime);
		Application.LoadLevel(1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
