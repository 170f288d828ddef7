using UnityEngine;

public class Destorypassenger : MonoBehaviour {

    public static bool destroy = false;

	// Use this for initialization
	void Start () {

        print("Jolta");

        destroy = false;
	}
	
	// Update is called once per frame
	void Update () {

        print("passenger");
		
	}
    void OnTriggerEnter(Collider col)
    {

        print("entertrig 1 ");

        // Only a collider tagged destroyed removes this passenger; the static flag is shared by
        // all instances.
        if (col.gameObject.tag == "destroyed")
        {
            Destroy(this.gameObject);

            destroy = true;

        }


    }
}
