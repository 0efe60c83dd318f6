/*
 * Controls the player sphere, whose scale works as a gauge. The sphere shrinks toward 0.3 over
 * time and grows inside "Agua" triggers, its colour shows its size band, and above 0.55 it dies:
 * Muerto is set, the renderer and collider are destroyed, and Fuego is spawned. Arrow keys push it
 * sideways, and Up jumps only while Toca shows it is touching a block. It wraps horizontally at
 * plus or minus 6, and FixedUpdate clamps its velocity.
 */
using UnityEngine;

public class JugadorEsferaEuskal : MonoBehaviour {
	public bool Toca;
	public bool Trig;
	public GameObject Fuego;
	public AudioClip ExplosionClip;
	public bool Muerto;
	public float MaxYUp=8;
	public float MaxYDown=-5;
	public float MaxXUp=10f;
	public float MaxXDown=-10;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)){Application.Quit();}
		// At 0.05 per second, shrinking from 0.4 to the 0.3 floor takes two seconds.
		if (transform.localScale.x>0.3f){transform.localScale-=new Vector3(0.05f,0.05f,0.05f)*Time.deltaTime;}
		// Crossing either edge teleports the sphere to the opposite edge, keeping y and z.
		if (transform.position.x<-6){Vector3 Pos;Pos=transform.position;Pos.x=6;transform.position=Pos;}
		if (transform.position.x>6){Vector3 Pos;Pos=transform.position;Pos.x=-6;transform.position=Pos;}
		if (transform.position.x>6){transform.Translate(new Vector3(-12,0,0));}
		if(Muerto==false){
			// Below 0.3 the sphere is white, up to 0.37 green, 0.38 to 0.43 yellow and above 0.44
			// red; sizes in the gaps keep their previous colour.
			if(transform.localScale.x<0.3f){renderer.material.color=Color.white;}
			if(transform.localScale.x>0.3f){if(transform.localScale.x<0.37f){renderer.material.color=Color.green;}}
			if(transform.localScale.x>0.38f){if(transform.localScale.x<0.43f){renderer.material.color=Color.yellow;}}
			if(transform.localScale.x>0.44f){renderer.material.color=Color.red;}
		}
			if (transform.localScale.x>0.55f&&Muerto==false){Muerto=true;
				audio.PlayOneShot(ExplosionClip);
				Destroy(gameObject.renderer);
				Destroy(collider);
				Instantiate(Fuego,transform.position,Quaternion.identity);
			}
		if (Toca==true){if(Input.GetKeyDown(KeyCode.UpArrow)){rigidbody.AddForce(new Vector3(0,3000,0));}
			// Outside a "Suelo" trigger, a jump with an arrow held adds 1500 force opposite to
			// that arrow.
			if (Trig==false){
				if (Input.GetKeyDown(KeyCode.UpArrow)){
 					if (Input.GetKey(KeyCode.RightArrow)){rigidbody.AddForce(new Vector3(-1500,0,0));}
					if (Input.GetKey(KeyCode.LeftArrow)){rigidbody.AddForce(new Vector3(1500,0,0));}
				}
			}
		}
		if (Input.GetKey(KeyCode.LeftArrow)){rigidbody.AddForce(new Vector3(-300,0,0));}
		if (Input.GetKey(KeyCode.RightArrow)){rigidbody.AddForce(new Vector3(300,0,0));}
	}
	void FixedUpdate(){
		// The clamp zeroes z too; with the defaults a velocity of (12,-7,z) becomes (10,-5,0).
		if(rigidbody.velocity.y<MaxYDown||rigidbody.velocity.x<MaxXDown||rigidbody.velocity.y>MaxYUp||rigidbody.velocity.x>MaxXUp){
			float VelocidadY=rigidbody.velocity.y;
			if (VelocidadY<MaxYDown){VelocidadY=MaxYDown;}
			if (VelocidadY>MaxYUp){VelocidadY=MaxYUp;}
			float VelocidadX=rigidbody.velocity.x;
			if (VelocidadX<MaxXDown){VelocidadX=MaxXDown;}
			if (VelocidadX>MaxXUp){VelocidadX=MaxXUp;}
			rigidbody.velocity=new Vector3(VelocidadX,VelocidadY,0);
		}		
	}
	void OnCollisionStay(Collision Col){
		if (Col.gameObject.tag=="Cubo"){Toca=true;}
		if (Col.gameObject.tag=="CuboPrevisio"){Toca=true;}
	}
	void OnCollisionEnter(Collision Col){
		if (Col.gameObject.tag=="Cubo"){Toca=true;}
		if (Col.gameObject.tag=="CuboPrevisio"){Toca=true;}
	}
	void OnCollisionExit(Collision Col){
		// Leaving any one tagged contact clears Toca even if another still touches, and
		// OnCollisionStay sets it again on the next physics step.
		if (Col.gameObject.tag=="Cubo"){Toca=false;}
		if (Col.gameObject.tag=="CuboPrevisio"){Toca=false;}
	}
	void OnTriggerEnter(Collider col){
		if (col.collider.tag=="Suelo"){Trig=true;}
	}
	void OnTriggerExit(Collider col){
		if (col.collider.tag=="Suelo"){Trig=false;}
	}
	void OnTriggerStay(Collider col){
		// Net growth in water is about 0.45 per second, so from 0.3 the sphere passes the 0.55
		// death size in roughly 0.56 seconds.
		if (col.gameObject.tag=="Agua"){transform.localScale+=new Vector3(0.5f,0.5f,0.5f)*Time.deltaTime;}
		if (col.collider.tag=="Suelo"){Trig=true;}
	}
}
