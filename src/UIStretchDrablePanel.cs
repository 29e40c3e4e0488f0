using UnityEngine;

public class UIStretchDrablePanel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Copies the y scale into z every frame, so z always follows y.
        Vector3 scale = transform.localScale;
        scale.z = scale.y;
        transform.localScale = scale;
	}
}
