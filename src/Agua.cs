/*
 * Raises this object every frame at 0.2 units per second plus one fiftieth of its height gap below
 * Camara.
 */
using UnityEngine;

public class Agua : MonoBehaviour {

	public GameObject Camara;

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)){Application.Quit();}
		float Distancia;
		Distancia=Camara.transform.position.y-gameObject.transform.position.y;
		gameObject.transform.Translate(0,(0.2f+Distancia/50)*Time.deltaTime,0);
	}
}
