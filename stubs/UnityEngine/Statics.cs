// Stand-in for the Unity engine: GUI, screen, input, time, chance and the application.
namespace UnityEngine {
	public class GUIStyle {}

	public static class GUI {
		public static bool Button(Rect position,string text,GUIStyle style){Host.texts.Add(text);return Host.click==text;}
		public static void Label(Rect position,string text,GUIStyle style){Host.texts.Add(text);}
	}

	public static class Screen {
		public static int width=800,height=600;
	}

	public static class Input {
		public static bool GetKey(KeyCode key){return Host.held.Contains(key);}
		public static bool GetKeyDown(KeyCode key){return Host.down.Contains(key);}
	}

	public static class Time {
		/// <summary>
		/// This is a constant 0.02 for every callback, whereas Unity's deltaTime varies and is
		/// fixed only inside FixedUpdate.
		/// </summary>
		public const float deltaTime=0.02f;
	}

	public static class Random {
		static System.Random r=new System.Random();
		public static int seed{set{r=new System.Random(value);}}
		public static int Range(int min,int max){return r.Next(min,max);}
		public static float Range(float min,float max){return min+(float)r.NextDouble()*(max-min);}
	}

	public static class Application {
		public static void Quit(){Host.quit=true;}
		public static void LoadLevel(int index){Host.load=index;}
	}
}
