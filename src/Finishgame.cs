using UnityEngine;

public class Finishgame : MonoBehaviour {

    public GameObject Levelcomplete;

    public GameObject Hud;
    

    /// <summary>
    /// Fires on every physics step while the player stays inside this trigger.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "newplayer") //if we collide with the exit collider
        {
            Levelcomplete.SetActive(true);
            Hud.SetActive(false);
        }
    }


}
