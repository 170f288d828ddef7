using UnityEngine;

public class AAA : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Loads scene index 1 after a three-second delay.
        Invoke("Up", 3);
	}

    void Up()
    {
        Application.LoadLevel(1);
    }
}
