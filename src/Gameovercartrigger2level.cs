/*
 * Ends the level like the trigger version, but on physical contact with a "newplayer" object. This
 * needs a non-trigger collider on one side.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gameovercartrigger2level : MonoBehaviour {

    public GameObject GameOver;
    public GameObject Hud;
    public Text failreson;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "newplayer")
        {
            print("Giirr gaii");
            GameOver.SetActive(true);
            AdsManager.Instance.levelfailedandcomplete();
            Time.timeScale = 0.00001f;
            Hud.SetActive(false);
            AudioListener.pause = true;
        }
    }

}
