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

		public static void LoadLevel(int index){
			scene.Clear();destroys.Clear();load=null;level=index;levels[index]();
		}

		public static void Frame(){
			texts.Clear();
			var objs=scene.Where(g=>g.activeInHierarchy).ToArray();
			foreach (var b in objs.SelectMany(g=>g.components.OfType<MonoBehaviour>()).Where(b=>!b.started).ToArray()){b.started=true;Send(b,"Start");}
			Send(objs,"FixedUpdate");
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
