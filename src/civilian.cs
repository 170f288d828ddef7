/*
 * Walks this character toward the ToVehicle transform at 1.5 units per second, turning to face it,
 * and stops once within half a unit.
 */
using UnityEngine;
public class civilian : MonoBehaviour {

    Animation anim;
    [SerializeField ]
    private Transform ToVehicle;
    Vector3 newDir;
    private float minimumdistance = 0.5f;


    // Use this for initialization
    void Start () {

      anim= GetComponent<Animation>();


    }
	
	// Update is called once per frame
	void Update () {


        if (gameObject.activeSelf == false)
        {
            gameObject.SetActive(true);
        }

    

        // Movement stops at 0.5 units, so MoveTowards never has to land exactly on the target.
        if (Vector3.Distance(transform.position, ToVehicle.transform.position) >= minimumdistance)
        {

           transform.position = Vector3.MoveTowards(this.gameObject.transform.position, ToVehicle.gameObject.transform.position, Time.deltaTime * 1.5f);

            Quaternion lookAtTargeting = Quaternion.LookRotation(ToVehicle.transform.position - transform.position);

            transform.rotation = Quaternion.Slerp(transform.rotation, lookAtTargeting, Time.deltaTime * 5f);

            // Zeroing pitch and roll keeps the character upright when the target sits higher or
            // lower, so only the yaw follows it.
            transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, 0);

        }




    }
}
