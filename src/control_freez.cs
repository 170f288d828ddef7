/*
 * Freezes this rigidbody when it enters a trigger tagged "stop", and clears every constraint on
 * any other trigger.
 */
using UnityEngine;
using UnityEngine.UI;
public class control_freez : MonoBehaviour {
    


    public float delaytime;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider col)
    {
        print("frezz");
        if (col.gameObject.tag == "stop")
        {

            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;


      
        }


        else 
        {
           
            // Any non-"stop" trigger releases the freeze and sets delaytime to 2.
            delaytime = 2;
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

           
        }







    }
}
