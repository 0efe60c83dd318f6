/*
 * Decorates the menu with a cube that takes one of five colours from Random.Range(1,6), sinks 3
 * units per second and destroys itself after 20 seconds.
 */
using UnityEngine;

public class CuboMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Destroy(gameObject,20);int RandomColor=Random.Range(1,6);
		if (RandomColor==1){renderer.material.color=Color.blue;}
		if (RandomColor==2){renderer.material.color=Color.yellow;}
		if (RandomColor==3){renderer.material.color=Color.cyan;}
		if (RandomColor==4){renderer.material.color=Color.red;}
		if (RandomColor==5){renderer.material.color=Color.green;}
	}
	
	// Update is called once per frame
	void Update () {if (Input.GetKeyDown(KeyCode.Escape)){Application.Quit();}
		transform.Translate(new Vector3(0,-3*Time.deltaTime,0));
	}
}
