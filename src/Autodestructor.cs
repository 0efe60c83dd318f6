using UnityEngine;

public class Autodestructor : MonoBehaviour {

private float Tiempo=5;
	// Update is called once per frame
	void Update () {Tiempo-=Time.deltaTime;
		// Lifetime is five seconds of frame time, counted from the first Update.
		if (Tiempo<0){Destroy(gameObject);}
		if (Input.GetKeyDown(KeyCode.Escape)){Application.Quit();}
	}
}
