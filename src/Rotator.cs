using UnityEngine;

public class Rotator : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

    // Update is called once per frame
    void Update()
    {
        // Spins about Y at 45 degrees per second, scaled by timeScale.
        transform.Rotate(new Vector3(0f, 45f, 0f) * Time.deltaTime);
    }
}
