// The start: builds the menu (0) and the game (1) from the scripts in src/, as the scenes made in
// the editor would, and plays them on the stand-in engine from commands typed one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Juego {
	public static void Main(){
		Preparar();
		string linea;
		while (!Host.quit&&(linea=Console.ReadLine())!=null){Console.WriteLine(Orden(linea));}
	}

	public static void Preparar(){
		CultureInfo.CurrentCulture=CultureInfo.InvariantCulture;
		Host.levels[0]=Menu;Host.levels[1]=Partida;Host.quit=false;Host.sounds.Clear();Host.LoadLevel(0);
	}

	static void Menu(){
		var cubo=Prefab(new GameObject("Cubo"));
		cubo.AddComponent<Renderer>();cubo.AddComponent<CuboMenu>();
		var camara=new GameObject("Camara").AddComponent<CamaraMenu>();
		camara.Cubo=cubo;camara.Instrucciones=new GUIStyle();
	}

	static void Partida(){
		var cumulo=new GameObject("Cumulo");cumulo.SetActive(false);
		var tic=new GameObject("TicTicTic").AddComponent<TicTicTic>();
		tic.gameObject.AddComponent<AudioSource>();tic.Cumulo=cumulo;tic.Tic=Clips("Tic",2);
		Caja("Suelo",0,-0.5f,12,1).tag="Cubo";
		var suelo=Caja("SobreSuelo",0,0.25f,12,0.5f);suelo.tag="Suelo";suelo.collider.isTrigger=true;
		var jugador=Cuerpo("Jugador",0,0.18f,0.35f,0.35f);
		var esfera=jugador.AddComponent<JugadorEsferaEuskal>();
		esfera.ExplosionClip=Clips("Explosion",1)[0];esfera.Fuego=Efecto("Fuego");
		var camara=new GameObject("Camara");
		var agua=Caja("Agua",0,-10,40,10);agua.tag="Agua";agua.collider.isTrigger=true;
		agua.AddComponent<Agua>().Camara=camara;
		var instanciadora=camara.AddComponent<CamaraInstanciadora>();
		instanciadora.Jugador=jugador;instanciadora.Cubos=new GameObject[6];
		var boxeras=Efecto("ParticulasBoxeras");var agueras=Efecto("ParticulasAgueras");
		for (int i=0;i<6;i++){
			var cubo=Prefab(Cuerpo(i==5?"CuboDoble1":"Cubo"+(i+1),0,0,1+i%3,1+i/3));
			cubo.tag="CuboPrevisio";cubo.renderer.enabled=false;
			var c=cubo.AddComponent<Cubos>();
			// With the fixed 0.02 s step a timer of 0.1 stops at exactly 0, where a block neither
			// shows as placed for landing (tiempo<0) nor keeps placing; 0.11 ends below 0.
			c.tiempo=0.11f;c.MaxYDown=-4;c.MaxYUp=4;c.Impacto=Clips("Impacto",4);c.ImpactoAlAgua=Clips("ImpactoAlAgua",2);
			c.ParticulasBoxeras=boxeras;c.ParticulasAgueras=agueras;
			instanciadora.Cubos[i]=cubo;
		}
		foreach (var g in new[]{camara,jugador,agua}){g.transform.parent=cumulo.transform;}
	}

	static GameObject Prefab(GameObject g){Host.scene.Remove(g);return g;}

	static GameObject Efecto(string nombre){var g=Prefab(new GameObject(nombre));g.AddComponent<Autodestructor>();return g;}

	static AudioClip[] Clips(string nombre,int n){return Enumerable.Range(1,n).Select(i=>new AudioClip{name=nombre+i}).ToArray();}

	static GameObject Caja(string nombre,float x,float y,float ancho,float alto){
		var g=new GameObject(nombre);
		g.transform.position=new Vector3(x,y,3);g.transform.localScale=new Vector3(ancho,alto,ancho);
		g.AddComponent<Collider>();
		return g;
	}

	static GameObject Cuerpo(string nombre,float x,float y,float ancho,float alto){
		var g=Caja(nombre,x,y,ancho,alto);
		g.AddComponent<Renderer>();g.AddComponent<Rigidbody>();g.AddComponent<AudioSource>();
		return g;
	}

	// A number: that many seconds with no key; key names and maybe seconds: those keys held that
	// long (one frame without seconds); click TEXT: one frame in which that button is clicked.
	public static string Orden(string linea){
		var partes=linea.Split(' ',StringSplitOptions.RemoveEmptyEntries).ToList();
		if (linea.StartsWith("click ")){Host.click=linea.Substring(6);Jugar(1);return Estado();}
		float segundos=0;
		bool numero=partes.Count>0&&float.TryParse(partes[^1],out segundos);
		if (numero){partes.RemoveAt(partes.Count-1);}
		if (!numero&&partes.Count==0||partes.Any(p=>!Enum.GetNames<KeyCode>().Contains(p))){return "orden desconocida: "+linea;}
		Host.held.UnionWith(partes.Select(Enum.Parse<KeyCode>));Host.down.UnionWith(Host.held);
		Jugar(numero?(int)Math.Round(segundos/Time.deltaTime):1);
		Host.held.Clear();
		return Estado();
	}

	static void Jugar(int frames){for (int i=0;i<frames&&!Host.quit;i++){Host.Frame();}}

	public static string Estado(){
		var e=$"nivel {Host.level} t={Host.time:F2} gui[{string.Join("|",Host.texts)}] sonidos[{string.Join(" ",Host.sounds)}]";
		Host.sounds.Clear();
		if (Host.level==1){
			var j=Host.scene.Find(g=>g.name=="Jugador");var agua=Host.scene.Find(g=>g.name=="Agua").transform;
			e+=$" jugador{j.transform.position} escala {j.transform.localScale.x:F2} color {j.renderer?.material.color}"+
				$" muerto {j.GetComponent<JugadorEsferaEuskal>().Muerto} agua {agua.position.y+agua.localScale.y/2:F2}"+
				$" Cubo {Host.scene.Count(g=>g.tag=="Cubo")} CuboPrevisio {Host.scene.Count(g=>g.tag=="CuboPrevisio")}";
		}
		return Host.quit?e+" fin":e;
	}
}
