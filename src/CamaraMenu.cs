/*
 * Runs the menu scene. Start scatters 30 cubes, and Update turns the camera 10 degrees per second
 * about y and drops a new cube from height 50 after a random delay of up to one second. OnGUI
 * shows one of two pages chosen by opc: page 1 has Jugar, which loads scene 1, plus Instrucciones
 * and Salir, and page 2 shows the Instrucciones panel with a Volver button back to page 1.
 */
using UnityEngine;

public class CamaraMenu : MonoBehaviour {
	public GUIStyle Boton;
	public GUIStyle Instrucciones;
	public GameObject Cubo;
	int opc=1;
	float Tiempo=0;
	// Use this for initialization
	void Start () {
		
		for (int i=0;i<30;i++){
			// The int overload of Random.Range gives whole-number positions, with x and z from -20
			// to 19 and y from 0 to 49.
			Instantiate(Cubo,new Vector3(Random.Range(-20,20),Random.Range(0,50),Random.Range(-20,20)),Quaternion.identity);
		}
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(new Vector3(0,10*Time.deltaTime,0));
		Tiempo-=Time.deltaTime;
		if (Tiempo<0){Tiempo=Random.Range(0f,1);
			Instantiate(Cubo,new Vector3(Random.Range(-20,20),50,Random.Range(-20,20)),Quaternion.identity);
		}
		if (Input.GetKeyDown(KeyCode.Escape)){Application.Quit();}
	}
	void OnGUI(){
		int AnchuraPantalla;
		int AlturaPantalla;
		AnchuraPantalla=Screen.width;
		AlturaPantalla=Screen.height;
		  // The buttons stack upward from Salir in steps of a quarter screen; with a 600-pixel
		  // height they start at 400, 250 and 100 and are each 120 tall.
		  if(opc==1){
				  //Salir//
				  		if (GUI.Button (new Rect (AnchuraPantalla/2-AnchuraPantalla/6,AlturaPantalla/1.5f,AnchuraPantalla/3,AlturaPantalla/5),"Salir del juego",Boton)){
					    	Application.Quit();
						}
			  //Salir//
			  //Jugar//
				  		if (GUI.Button (new Rect (AnchuraPantalla/2-AnchuraPantalla/6,AlturaPantalla/1.5f-AlturaPantalla/4*2,AnchuraPantalla/3,AlturaPantalla/5),"Jugar",Boton)){
					    	Application.LoadLevel(1);
						}
			  //Jugar//
						if (GUI.Button (new Rect (AnchuraPantalla/2-AnchuraPantalla/6,AlturaPantalla/1.5f-AlturaPantalla/4*1,AnchuraPantalla/3,AlturaPantalla/5),"Instrucciones",Boton)){
							opc=2;
						}
		  }
		if (opc==2){
			GUI.Label(new Rect(0,0,AnchuraPantalla,AlturaPantalla/1.2f),"",Instrucciones);
			if (GUI.Button (new Rect (AnchuraPantalla/2-AnchuraPantalla/6,AlturaPantalla-AlturaPantalla/5,AnchuraPantalla/3,AlturaPantalla/5),"Volver",Boton)){
				opc=1;
			}
		}
	}
}
