/*
 * Shows a three-second countdown overlay that draws 3, 2 and 1 full-screen and plays a tick once
 * per number. When Tiempo drops below zero, it activates Cumulo and destroys itself.
 */
using UnityEngine;

public class TicTicTic : MonoBehaviour {

	public GameObject Cumulo;
	public AudioClip[] Tic;
	private bool Juan1=false;
	private bool Juan2=false;
	private bool Juan3=false;
	public GUIStyle Estilo;
	public float Tiempo=3;
	// The countdown runs once a frame; OnGUI can run several times a frame, so it only reads it.
	void Update(){Tiempo-=Time.deltaTime;}
	void OnGUI(){
 		if (Input.GetKeyDown(KeyCode.Escape)){Application.Quit();}
		if (Tiempo<0){Cumulo.SetActive(true);Destroy(gameObject);}
		else{if(Tiempo<1){GUI.Label(new Rect(0,0,Screen.width,Screen.height),"1",Estilo);
				// Each Juan flag keeps its tick from replaying on the repeated OnGUI calls during
				// that second.
				if(Juan1==false){
					audio.PlayOneShot(Tic[0]);
					Juan1=true;
				}
			}else{if(Tiempo<2){GUI.Label(new Rect(0,0,Screen.width,Screen.height),"2",Estilo);
					if (Juan2==false){audio.PlayOneShot(Tic[1]);
								Juan2=true;
					}
				}else{if(Tiempo<3){GUI.Label(new Rect(0,0,Screen.width,Screen.height),"3",Estilo);
						if (Juan3==false){audio.PlayOneShot(Tic[1]);
										Juan3=true;
						}
					}	
				}
			}
		}
	}
}
