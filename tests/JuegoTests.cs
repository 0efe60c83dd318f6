/*
 * Plays the game end to end through Juego.Preparar, Juego.Orden and Host.Frame, then checks the
 * state text, Host.texts, the scene list and component fields. Host is static and shared, so each
 * test opens with Preparar, which reloads level 0 and clears quit and recorded sounds. Host.time
 * is never reset, so every timing is taken as a span from a known frame. Seeding Random makes the
 * spawned blocks and colours repeatable.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class JuegoTests {
	/// <summary>
	/// Prefabs were taken out of Host.scene, so this finds only live objects, and gives null when
	/// none has the name.
	/// </summary>
	static GameObject Buscar(string nombre){return Host.scene.Find(g=>g.name==nombre);}

	// The game after its countdown, with no blocks spawning unless the test places them.
	static GameObject Partida(){
		Juego.Preparar();Juego.Orden("click Jugar");
		Buscar("Camara").GetComponent<CamaraInstanciadora>().TiempoInstanciador=1000;
		// 3.1 s is Round(3.1/0.02)=155 frames, counted from the frame that loaded level 1.
		Juego.Orden("3.1");
		return Buscar("Jugador");
	}

	static GameObject Cubo(float x,float y){
		var prefab=Buscar("Camara").GetComponent<CamaraInstanciadora>().Cubos[0];
		// z=3 is the plane every Caja sits on; Host's Overlap also needs the boxes to overlap on
		// z, so at another z this block would touch nothing.
		return (GameObject)Object.Instantiate(prefab,new Vector3(x,y,3),Quaternion.identity);
	}

	[Fact]
	public void MenuConInstruccionesCamaraQueGiraYCubos(){
		var menu=new[]{"Salir del juego","Jugar","Instrucciones"};
		Juego.Preparar();Juego.Orden("0.02");
		Assert.Equal(menu,Host.texts);
		Assert.Equal(31,Host.scene.Count(g=>g.name=="Cubo(Clone)"));
		Juego.Orden("click Instrucciones");Juego.Orden("0.02");
		Assert.Equal(new[]{"","Volver"},Host.texts);
		Juego.Orden("click Volver");Juego.Orden("0.02");
		Assert.Equal(menu,Host.texts);
		Juego.Orden("2");
		Assert.True(Host.scene.Count(g=>g.name=="Cubo(Clone)")>31);
		Assert.Equal(21f,Buscar("Camara").transform.eulerAngles.y,1);
	}

	[Fact]
	public void CubosDelMenuTienenColorCaenYSeVanALos20Segundos(){
		Random.seed=1;Juego.Preparar();Juego.Orden("0.04");
		var cubos=Host.scene.Where(g=>g.name=="Cubo(Clone)").ToList();
		var colores=cubos.Select(c=>c.renderer.material.color).ToList();
		Assert.All(colores,c=>Assert.Contains(c,new[]{Color.blue,Color.yellow,Color.cyan,Color.red,Color.green}));
		Assert.True(colores.Distinct().Count()>1);
		var y=cubos[0].transform.position.y;
		Juego.Orden("1");
		Assert.Equal(y-3,cubos[0].transform.position.y,3);
		// Counted from Preparar, this is 2+50+945=997 frames (19.94 s) and below 1007 frames
		// (20.14 s), on either side of twenty seconds.
		Juego.Orden("18.9");
		Assert.Contains(cubos[0],Host.scene);
		Juego.Orden("0.2");
		Assert.DoesNotContain(cubos[0],Host.scene);
	}

	[Fact]
	public void JugarCuentaTresDosUnoConTicsYEmpieza(){
		Juego.Preparar();Juego.Orden("click Jugar");
		var agua=Buscar("Agua").transform;var y=agua.position.y;
		// Estado clears Host.sounds, so each command's text lists only the sounds of its own
		// frames.
		Assert.Contains("gui[3] sonidos[Tic2]",Juego.Orden("0.5"));
		Assert.Contains("gui[2] sonidos[Tic2]",Juego.Orden("1"));
		Assert.Contains("gui[1] sonidos[Tic1]",Juego.Orden("1"));
		// Cumulo starts inactive and holds the water, so during the countdown the water's script
		// never runs.
		Assert.Equal(y,agua.position.y);
		Assert.Contains("gui[Puntuacion: 0]",Juego.Orden("1"));
		Assert.Null(Buscar("TicTicTic"));
		// The water moves only through its own script, which Host runs only while the water is
		// active in the hierarchy, so Cumulo is now on.
		Assert.True(agua.position.y>y);
	}

	[Fact]
	public void CubosAparecenSobreLaCamaraCaenYSeAsientanGrises(){
		Random.seed=3;Juego.Preparar();Juego.Orden("click Jugar");Juego.Orden("3.1");
		GameObject cubo=null;
		for (int i=0;i<100&&cubo==null;i++){Host.Frame();cubo=Host.scene.Find(g=>g.tag=="CuboPrevisio");}
		Assert.Equal(Buscar("Camara").transform.position.y+4,cubo.transform.position.y);
		Assert.False(cubo.renderer.enabled);
		var estado=Juego.Orden("2");
		Assert.All(Host.scene.Where(g=>g.tag=="CuboPrevisio"),g=>Assert.True(g.rigidbody.velocity.y>=-4.2f));
		Assert.Equal(Color.gray,cubo.renderer.material.color);
		Assert.Equal(RigidbodyConstraints.FreezeAll,cubo.rigidbody.constraints);
		Assert.Equal("Cubo",cubo.tag);
		Assert.True(cubo.renderer.enabled);
		// ImpactoAlAgua also contains Impacto, so only the two lines together show a plain impact
		// and no splash.
		Assert.Contains("Impacto",estado);
		Assert.DoesNotContain("ImpactoAlAgua",estado);
		Assert.NotNull(Buscar("ParticulasBoxeras(Clone)"));
	}

	[Fact]
	public void FlechasEmpujanArribaSaltaYDaLaVuelta(){
		var j=Partida();
		// Orden also puts held keys in Host.down, which Frame clears, so GetKeyDown holds only in
		// the first of the 25 frames.
		Juego.Orden("RightArrow 0.5");Juego.Orden("0.02");
		Assert.True(j.transform.position.x>1);
		Assert.Equal(10,j.rigidbody.velocity.x);
		var x=j.transform.position.x;
		Juego.Orden("0.5");
		// -6 is the left edge of the 12-wide floor centred at x=0.
		Assert.InRange(j.transform.position.x,-6,x);
		Juego.Orden("LeftArrow 1");
		Assert.True(j.rigidbody.velocity.x<0);
		Juego.Orden("UpArrow");Juego.Orden("0.2");
		Assert.True(j.transform.position.y>1);
	}

	[Fact]
	public void SoloSaltaCuandoTocaUnCubo(){
		var j=Partida();
		Juego.Orden("UpArrow");Juego.Orden("0.2");
		Assert.False(j.GetComponent<JugadorEsferaEuskal>().Toca);
		var v=j.rigidbody.velocity.y;
		// Gravity alone lowers velocity.y by 9.81*0.02≈0.196 a frame, so a lower value means no
		// jump was added in the air.
		Juego.Orden("UpArrow");
		Assert.True(j.rigidbody.velocity.y<v);
	}

	[Fact]
	public void AguaSubeMasRapidoLejosYElJugadorSeHinchaCambiaDeColorYRevienta(){
		var j=Partida();var agua=Buscar("Agua").transform;
		var y=agua.position.y;Juego.Orden("1");
		Assert.Equal(0.41f,agua.position.y-y,2);
		Juego.Orden("5");y=agua.position.y;Juego.Orden("1");
		Assert.Equal(0.36f,agua.position.y-y,2);
		var esfera=j.GetComponent<JugadorEsferaEuskal>();var colores=new List<Color>();
		// At the water's centre the player overlaps the water trigger; Host sends trigger messages
		// because the player has a rigidbody.
		j.transform.position=agua.position;
		for (int i=0;i<100&&!esfera.Muerto;i++){
			if (!colores.Contains(j.renderer.material.color)){colores.Add(j.renderer.material.color);}
			Host.Frame();
		}
		Assert.Equal(new[]{Color.white,Color.green,Color.yellow,Color.red},colores);
		Assert.True(esfera.Muerto);
		Assert.Contains("Explosion1",Juego.Orden("0.02"));
		// A destroyed component leaves the list at the end of its frame, so renderer reads null.
		Assert.Null(j.renderer);
		Assert.NotNull(Buscar("Fuego(Clone)"));
	}

	[Fact]
	public void CamaraSiguePuntuacionNoBajaYFinDePartida(){
		var j=Partida();var camara=Buscar("Camara").transform;
		j.transform.position=new Vector3(0,5.2f,3);
		Assert.Contains("gui[Puntuacion: 5]",Juego.Orden("0.02"));
		Assert.Equal(j.transform.position.y+0.5f,camara.position.y);
		Assert.Contains("gui[Puntuacion: 5]",Juego.Orden("2"));
		Assert.True(camara.position.y<1);
		j.transform.localScale=new Vector3(0.6f,0.6f,0.6f);
		Assert.Contains("gui[Salir|Otra vez|Puntuacion: 5]",Juego.Orden("0.02"));
		Juego.Orden("click Otra vez");
		Assert.NotNull(Buscar("TicTicTic"));
		Partida();Juego.Orden("R");
		Assert.NotNull(Buscar("TicTicTic"));
		j=Partida();j.transform.localScale=new Vector3(0.6f,0.6f,0.6f);Juego.Orden("0.02");
		Juego.Orden("click Salir");
		Assert.Equal(0,Host.level);
	}

	[Fact]
	public void FuegoSeQuitaALosCincoSegundos(){
		var j=Partida();j.transform.localScale=new Vector3(0.6f,0.6f,0.6f);Juego.Orden("0.02");
		var fuego=Buscar("Fuego(Clone)");
		// 245 frames, then 10 more, put the checks 4.9 s and 5.1 s after the fire appeared.
		Juego.Orden("4.9");
		Assert.Contains(fuego,Host.scene);
		Juego.Orden("0.2");
		Assert.DoesNotContain(fuego,Host.scene);
	}

	[Fact]
	public void EscapeSaleDelMenuDeLaCuentaYDelJuego(){
		Juego.Preparar();
		Assert.EndsWith(" fin",Juego.Orden("Escape"));
		Juego.Preparar();Juego.Orden("click Jugar");
		Assert.EndsWith(" fin",Juego.Orden("Escape"));
		// Preparar, inside Partida, clears the Host.quit set by the Escape above; without that,
		// Jugar would run no frames.
		Partida();
		Assert.EndsWith(" fin",Juego.Orden("Escape"));
	}

	[Fact]
	public void CuboQueSeColocaSobreOtroSeApartaHaciaArriba(){
		Random.seed=5;Partida();
		var cubo=Cubo(0,-0.5f);
		Juego.Orden("0.02");
		Assert.True(cubo.transform.position.y>9);
		Assert.Equal(0.28f,cubo.GetComponent<Cubos>().tiempo,3);
		Assert.Equal("CuboPrevisio",cubo.tag);
	}

	[Fact]
	public void CuboSalpicaUnaSolaVezAlCaerAlAgua(){
		// x=9 lies past the floor's edge at 6, so the block falls toward the water, whose top is
		// at -10+10/2=-5.
		Partida();var cubo=Cubo(9,-2);
		var estado=Juego.Orden("4");
		Assert.Equal(1,Host.scene.Count(g=>g.name=="ParticulasAgueras(Clone)"));
		cubo.transform.position=new Vector3(9,0,3);
		estado+=Juego.Orden("2");
		// Split giving two pieces means the splash sound appears exactly once across both
		// commands.
		Assert.Equal(2,estado.Split("ImpactoAlAgua").Length);
	}
}
