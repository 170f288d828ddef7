/*
 * Ends the level when an object tagged "newplayer" enters this trigger. It shows the game-over
 * panel, hides the HUD, mutes audio, notifies the ads manager and slows time to almost zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gameovercartrigger : MonoBehaviour {

    public GameObject GameOver;
    public GameObject Hud;
    public Text failreson;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "newplayer")
        {
            print("Giirr gaii");
            GameOver.SetActive(true);
            Time.timeScale = 0.00001f;
            Hud.SetActive(false);
            AudioListener.pause = true;
            AdsManager.Instance.levelfailedandcomplete();
        }
    }

}
