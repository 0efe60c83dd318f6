// Stand-in for the Unity engine: the host that holds the scene, builds levels and runs frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Host {
		public static List<GameObject> scene=new List<GameObject>();
		public static Dictionary<int,Action> levels=new Dictionary<int,Action>();
		public static int level;
		public static int? load;
		public static bool quit;
		public static float time;
		public static HashSet<KeyCode> held=new HashSet<KeyCode>(),down=new HashSet<KeyCode>();
		public static string click;
		public static List<string> texts=new List<string>(),sounds=new List<string>();
		static List<(Object obj,float t)> destroys=new List<(Object,float)>();
		static HashSet<(Collider,Collider)> touching=new HashSet<(Collider,Collider)>(),triggering=new HashSet<(Collider,Collider)>();

		public static void LoadLevel(int index){
			scene.Clear();destroys.Clear();touching.Clear();triggering.Clear();load=null;level=index;levels[index]();
		}

		public static void Frame(){
			texts.Clear();
			var objs=scene.Where(g=>g.activeInHierarchy).ToArray();
			// Only Start, FixedUpdate, Update, OnGUI and the collision and trigger messages are
			// ever sent; unlike Unity, Awake, OnEnable and the other messages never run.
			foreach (var b in objs.SelectMany(g=>g.components.OfType<MonoBehaviour>()).Where(b=>!b.started).ToArray()){b.started=true;Send(b,"Start");}
			// FixedUpdate runs exactly once per frame, followed by physics, whereas Unity may run
			// it several times in a frame or not at all; OnGUI below also runs once, where Unity
			// calls it several times a frame.
			Send(objs,"FixedUpdate");
			Physics(objs);
			Send(objs,"Update");
			Send(objs,"OnGUI");
			time+=Time.deltaTime;
			foreach (var d in destroys.Where(d=>d.t<=time).ToArray()){
				destroys.Remove(d);
				if (d.obj is GameObject g){scene.Remove(g);}
				else {var c=(Component)d.obj;c.gameObject.components.Remove(c);}
			}
			down.Clear();click=null;
			if (load!=null){LoadLevel(load.Value);}
		}

		// Each body not frozen falls and moves one axis at a time; a move into a solid collider is
		// undone and stops that axis, and the colliders met so are its contacts.
		static void Physics(GameObject[] objs){
			var cols=objs.Select(g=>g.collider).Where(c=>c!=null&&c.enabled).ToList();
			var touch=new HashSet<(Collider,Collider)>();var trig=new HashSet<(Collider,Collider)>();
			foreach (var g in objs){
				var r=g.rigidbody;var c=g.collider;
				if (r==null||r.constraints==RigidbodyConstraints.FreezeAll){continue;}
				if (r.useGravity){r.velocity.y-=9.81f*Time.deltaTime;}
				for (int i=0;i<3;i++){
					var p=g.transform.position;var d=new Vector3(i==0?r.velocity.x:0,i==1?r.velocity.y:0,i==2?r.velocity.z:0);
					g.transform.position=p+d*Time.deltaTime;
					if (c==null||!c.enabled||c.isTrigger){continue;}
					var met=cols.Where(o=>o!=c&&!o.isTrigger&&Overlap(c,o)).ToList();
					if (met.Count==0){continue;}
					g.transform.position=p;r.velocity-=d;
					foreach (var o in met){if (!touch.Contains((o,c))){touch.Add((c,o));}}
				}
			}
			foreach (var t in cols.Where(t=>t.isTrigger)){
				foreach (var o in cols.Where(o=>o!=t&&(t.rigidbody!=null||o.rigidbody!=null)&&Overlap(t,o))){
					if (!trig.Contains((o,t))){trig.Add((t,o));}
				}
			}
			Contacts(touching,touch,"OnCollision",(a,b)=>new Collision{gameObject=b.gameObject});
			Contacts(triggering,trig,"OnTrigger",(a,b)=>b);
			touching=touch;triggering=trig;
		}

		static bool Overlap(Collider a,Collider b){
			Vector3 p=a.transform.position-b.transform.position,s=a.transform.localScale,t=b.transform.localScale;
			return Math.Abs(p.x)*2<Math.Abs(s.x)+Math.Abs(t.x)&&Math.Abs(p.y)*2<Math.Abs(s.y)+Math.Abs(t.y)&&Math.Abs(p.z)*2<Math.Abs(s.z)+Math.Abs(t.z);
		}

		static void Contacts(HashSet<(Collider,Collider)> old,HashSet<(Collider,Collider)> now,string message,Func<Collider,Collider,object> arg){
			foreach (var (a,b) in now){Send(a,b,message+(old.Contains((a,b))||old.Contains((b,a))?"Stay":"Enter"),arg);}
			foreach (var (a,b) in old.Where(p=>!now.Contains(p)&&!now.Contains((p.Item2,p.Item1)))){Send(a,b,message+"Exit",arg);}
		}

		static void Send(Collider a,Collider b,string message,Func<Collider,Collider,object> arg){
			foreach (var m in a.gameObject.components.OfType<MonoBehaviour>().ToArray()){Send(m,message,arg(a,b));}
			foreach (var m in b.gameObject.components.OfType<MonoBehaviour>().ToArray()){Send(m,message,arg(b,a));}
		}

		internal static void Destroy(Object obj,float t){destroys.Add((obj,time+t));}

		static void Send(GameObject[] objs,string message){
			foreach (var g in objs){
				foreach (var b in g.components.OfType<MonoBehaviour>().Where(b=>b.started).ToArray()){
					if (g.activeInHierarchy){Send(b,message);}
				}
			}
		}

		static void Send(MonoBehaviour b,string message,params object[] args){
			b.GetType().GetMethod(message,System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.NonPublic)?.Invoke(b,args);
		}
	}
}
