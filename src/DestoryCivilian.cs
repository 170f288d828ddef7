using UnityEngine;

public class DestoryCivilian : MonoBehaviour {

    public static bool destroy = false;

    public GameObject startfreez;


	// Use this for initialization
	void Start () {

        destroy = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnTriggerEnter( Collider col)
    {

     // Only the player's tag removes this civilian; the static flag is shared by every instance.
     if (col.gameObject.tag == "newplayer")
        {
            Destroy(this.gameObject);

            destroy = true;

            startfreez.SetActive(false);

        }
   

    }
}
