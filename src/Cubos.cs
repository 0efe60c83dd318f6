/*
 * Drives a falling block. Until tiempo runs out, any collision moves the block to a new random x
 * higher up and resets tiempo to 0.3. Once tiempo has run out, Update turns the renderer and
 * collider on. After that, touching a "Cubo" object lands the block: it turns gray, freezes, plays
 * a sound, spawns particles and takes the "Cubo" tag itself, so later blocks and the player treat
 * it as ground. FixedUpdate caps the fall speed, and the first "Agua" trigger plays a splash.
 */
using UnityEngine;

public class Cubos : MonoBehaviour {

	private bool si;
	public float tiempo=0.1f;
	public GameObject ParticulasBoxeras;
	public GameObject ParticulasAgueras;
	public AudioClip[] Impacto;
	public AudioClip[] ImpactoAlAgua;
	public float MaxYDown;
	public float MaxYUp;
	private bool Muerto;	
	void Start () {
		// Random.Range(0,2) gives 0 or 1, and a negative x scale mirrors the double block.
		int RandomScala=Random.Range(0,2);
		if (name=="CuboDoble1(Clone)"){
			if (RandomScala==0){transform.localScale=new Vector3(-0.8f,0.8f,0.8f);}
			if (RandomScala==1){transform.localScale=new Vector3(0.8f,0.8f,0.8f);}
		}
		int RandomColor=Random.Range(1,6);
		if (RandomColor==1){renderer.material.color=Color.blue;}
		if (RandomColor==2){renderer.material.color=Color.yellow;}
		if (RandomColor==3){renderer.material.color=Color.cyan;}
		if (RandomColor==4){renderer.material.color=Color.red;}
		if (RandomColor==5){renderer.material.color=Color.green;}
	}
	
	// Update is called once per frame
	void Update () {	if (tiempo>0){tiempo-=Time.deltaTime;}
		else{renderer.enabled=true;rigidbody.collider.enabled=true;}

		if (Input.GetKeyDown(KeyCode.Escape)){Application.Quit();}
	}
	void FixedUpdate(){
		// Only a fall faster than MaxYDown is clamped, and the clamp also zeroes x and z; with
		// MaxYDown=-4 a velocity of (1,-6,0) becomes (0,-4,0).
		if(rigidbody.velocity.y<MaxYDown){
			float Velocidad=rigidbody.velocity.y;
			if (Velocidad<MaxYDown){Velocidad=MaxYDown;}
			if (Velocidad>MaxYUp){Velocidad=MaxYUp;}
			rigidbody.velocity=new Vector3(0,Velocidad,0);
		}
	}
	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag=="CuboPrevisio"&&tiempo>0){
			tiempo=0.3f;
			Vector3 Posicion;
			Posicion=transform.position;
			Posicion.x=Random.Range(-10f,10f);
			Posicion.y=Posicion.y+Random.Range(0f,20f);
			transform.position=Posicion;
		}
		// This runs for every contact while tiempo is positive, including right after the
		// CuboPrevisio branch, so that contact gets both lifts.
		if (tiempo>0){ 
			tiempo=0.3f;
			Vector3 Posicion;
			Posicion=transform.position;
			Posicion.x=Random.Range(-10f,10f);
			Posicion.y=Posicion.y+Random.Range(10f,20f);
			transform.position=Posicion;
		}
		// Impacto needs at least four clips, since the index is 0 to 3.
		if (col.gameObject.tag=="Cubo"&&Muerto==false&&tiempo<0){
			renderer.material.color=Color.gray;
			Muerto=true;
			Instantiate(ParticulasBoxeras,transform.position,Quaternion.identity);
			int Impactos=Random.Range(0,4);
			audio.PlayOneShot(Impacto[Impactos]);
			rigidbody.constraints=RigidbodyConstraints.FreezeAll;
			rigidbody.useGravity=false;
			gameObject.tag="Cubo";
		}
	}
	/// <summary>
	/// Repeats the entry checks on every physics step that a contact lasts, so contacts already
	/// under way when the collider turns on are handled too.
	/// </summary>
	void OnCollisionStay(Collision col){
		if (col.gameObject.tag=="CuboPrevisio"&&tiempo>0){
			tiempo=0.3f;
			Vector3 Posicion;
			Posicion=transform.position;
			Posicion.x=Random.Range(-10f,10f);
			Posicion.y=Posicion.y+Random.Range(0f,20f);
			transform.position=Posicion;
		}
		if (tiempo>0){ 
			tiempo=0.3f;
			Vector3 Posicion;
			Posicion=transform.position;
			Posicion.x=Random.Range(-10f,10f);
			Posicion.y=Posicion.y+Random.Range(10f,20f);
			transform.position=Posicion;
		}
		if (col.gameObject.tag=="Cubo"&&Muerto==false&&tiempo<0){
			renderer.material.color=Color.gray;Muerto=true;
			Instantiate(ParticulasBoxeras,transform.position,Quaternion.identity);
			int Impactos=Random.Range(0,4);
			audio.PlayOneShot(Impacto[Impactos]);
			rigidbody.constraints=RigidbodyConstraints.FreezeAll;
			rigidbody.useGravity=false;
			gameObject.tag="Cubo";
		}
	}
	void OnTriggerEnter(Collider col){
 		// si makes the splash play only once, and ImpactoAlAgua needs at least two clips.
 		if(col.gameObject.tag=="Agua"&&si==false&&Muerto==false&&tiempo<0){
			int Impactos=Random.Range(0,2);
			si=true;
			Instantiate(ParticulasAgueras,transform.position,Quaternion.identity);
			audio.PlayOneShot(ImpactoAlAgua[Impactos]);
		}
	}
}
