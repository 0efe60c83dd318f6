// Stand-in for the Unity engine: objects, components and the scene hierarchy.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public virtual string name{get;set;}
		/// <summary>
		/// Unlike Unity, rotation is ignored, children are not copied and the clone keeps its
		/// original's parent; Unity rotates the clone, copies its children and leaves it at the
		/// root.
		/// </summary>
		public static Object Instantiate(Object original,Vector3 position,Quaternion rotation){
			var o=(GameObject)original;
			var g=new GameObject(o.name+"(Clone)"){tag=o.tag};
			g.components.Clear();
			foreach (var c in o.components){var k=c.Copy();k.gameObject=g;g.components.Add(k);}
			g.transform.position=position;
			return g;
		}
		public static void Destroy(Object obj,float t=0){Host.Destroy(obj,t);}
	}

	public class Component : Object {
		public GameObject gameObject;
		public override string name{get{return gameObject.name;}set{gameObject.name=value;}}
		public string tag{get{return gameObject.tag;}set{gameObject.tag=value;}}
		public Transform transform{get{return gameObject.transform;}}
		public Renderer renderer{get{return gameObject.renderer;}}
		public Rigidbody rigidbody{get{return gameObject.rigidbody;}}
		public Collider collider{get{return gameObject.collider;}}
		public AudioSource audio{get{return gameObject.audio;}}
		public T GetComponent<T>() where T:Component{return gameObject.GetComponent<T>();}
		internal virtual Component Copy(){return (Component)MemberwiseClone();}
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	public class GameObject : Object {
		public string tag="Untagged";
		public bool activeSelf=true;
		internal List<Component> components=new List<Component>();
		public GameObject(string name){this.name=name;AddComponent<Transform>();Host.scene.Add(this);}
		public Transform transform{get{return GetComponent<Transform>();}}
		public Renderer renderer{get{return GetComponent<Renderer>();}}
		public Rigidbody rigidbody{get{return GetComponent<Rigidbody>();}}
		public Collider collider{get{return GetComponent<Collider>();}}
		public AudioSource audio{get{return GetComponent<AudioSource>();}}
		public bool activeInHierarchy{get{return activeSelf&&(transform.parent==null||transform.parent.gameObject.activeInHierarchy);}}
		public T GetComponent<T>() where T:Component{return components.OfType<T>().FirstOrDefault();}
		public T AddComponent<T>() where T:Component,new(){var c=new T{gameObject=this};components.Add(c);return c;}
		public void SetActive(bool value){activeSelf=value;}
	}

	public class Transform : Component {
		public Vector3 position,eulerAngles,localScale=new Vector3(1,1,1);
		public Transform parent;
		public void Translate(Vector3 v){position+=v;}
		public void Translate(float x,float y,float z){position+=new Vector3(x,y,z);}
		public void Rotate(Vector3 v){eulerAngles+=v;}
	}

	public class Material {
		public Color color=Color.white;
	}

	public class Renderer : Component {
		public bool enabled=true;
		public Material material=new Material();
		internal override Component Copy(){var r=(Renderer)base.Copy();r.material=new Material{color=material.color};return r;}
	}

	public class AudioClip : Object {}

	public class AudioSource : Component {
		/// <summary>
		/// This only records the clip's name in Host.sounds; nothing is played.
		/// </summary>
		public void PlayOneShot(AudioClip clip){Host.sounds.Add(clip.name);}
	}
}
