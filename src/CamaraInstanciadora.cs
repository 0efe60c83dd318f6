/*
 * Runs the play scene's camera. Update counts down a spawn timer, and when it runs out it drops a
 * random block prefab from Cubos four units above the camera. While the player's
 * JugadorEsferaEuskal is not Muerto, the camera follows the player at x zero, half a unit above
 * and 8.554819 units behind. OnGUI shows the best height reached as the score, and after death it
 * shows Otra vez and Salir buttons.
 */
using UnityEngine;

public class CamaraInstanciadora : MonoBehaviour {
	
	public GameObject[] Cubos;
	public GameObject Jugador;
	public GUIStyle Boton;
	public int Puntuacion;
	public GUIStyle StylePuntiacion;
	public float TiempoInstanciador=1;
	private int MaxPuntuacion=0;
	// Use this for initialization
	void Start () {
	}
		
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)){Application.Quit();}
		if (Input.GetKeyDown(KeyCode.R)){Application.LoadLevel(1);}
		int Cubo;
		// Random.Range with int bounds excludes the maximum and yields 0 to 5, so Cubos must hold
		// at least six prefabs.
		Cubo=Random.Range(0,6);	
		TiempoInstanciador-=Time.deltaTime;
		if (TiempoInstanciador<0){
			// The next delay shrinks as the camera climbs; at y=50 it is drawn between 0.1 and 1.5
			// seconds.
			TiempoInstanciador=Random.Range(0.1f,2-transform.position.y/100);
			Instantiate(Cubos[Cubo],new Vector3(Random.Range(-5f,5f),transform.position.y+4,3f),Quaternion.identity);
		}
		if(Jugador!=null){
			if(Jugador.GetComponent<JugadorEsferaEuskal>().Muerto==false){
				Vector3 Posicion;
				Posicion=Jugador.transform.position;
				Posicion.x=0;
				Posicion.y=Posicion.y+0.5f;
				Posicion.z=Posicion.z-8.554819f;
				transform.position=Posicion;
			}
		}
	}
	void OnGUI(){
		int AnchuraPantalla;
		int AlturaPantalla;
		AnchuraPantalla=Screen.width;
		AlturaPantalla=Screen.height;
		  if(Jugador.GetComponent<JugadorEsferaEuskal>().Muerto==true){
				  //Reintentar//
				  		if (GUI.Button (new Rect (AnchuraPantalla/2-AnchuraPantalla/6,AlturaPantalla/1.5f,AnchuraPantalla/3,AlturaPantalla/5),"Salir",Boton)){
					    	Application.LoadLevel(0);
						}
						if (GUI.Button (new Rect (AnchuraPantalla/2-AnchuraPantalla/6,AlturaPantalla/2-AlturaPantalla/10,AnchuraPantalla/3,AlturaPantalla/5),"Otra vez",Boton)){
				    		Application.LoadLevel(1);
						}
						//Reintentar//
			}
		Puntuacion=(int)transform.position.y;
		// The score is the camera height truncated to an int, and this keeps the best one, so
		// falling never lowers it.
		if (MaxPuntuacion<Puntuacion){MaxPuntuacion=Puntuacion;}
		GUI.Label (new Rect (AnchuraPantalla/2-AnchuraPantalla/6,AlturaPantalla/50,AnchuraPantalla/3,AlturaPantalla/5),"Puntuacion: "+MaxPuntuacion,StylePuntiacion);
	}
}
