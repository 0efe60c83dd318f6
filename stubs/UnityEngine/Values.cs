// Stand-in for the Unity engine: value types and enums.
namespace UnityEngine {
	public struct Vector3 {
		public float x,y,z;
		public Vector3(float x,float y,float z){this.x=x;this.y=y;this.z=z;}
		public static Vector3 operator+(Vector3 a,Vector3 b){return new Vector3(a.x+b.x,a.y+b.y,a.z+b.z);}
		public static Vector3 operator-(Vector3 a,Vector3 b){return new Vector3(a.x-b.x,a.y-b.y,a.z-b.z);}
		public static Vector3 operator*(Vector3 a,float d){return new Vector3(a.x*d,a.y*d,a.z*d);}
		public override string ToString(){return $"({x:F2}, {y:F2}, {z:F2})";}
	}

	public struct Quaternion {
		public static Quaternion identity;
	}

	public readonly record struct Color(float r,float g,float b,float a) {
		public static Color blue=new Color(0,0,1,1),yellow=new Color(1,0.92f,0.016f,1),cyan=new Color(0,1,1,1),red=new Color(1,0,0,1),
			green=new Color(0,1,0,1),gray=new Color(0.5f,0.5f,0.5f,1),white=new Color(1,1,1,1);
		public override string ToString(){return $"RGBA({r}, {g}, {b}, {a})";}
	}

	public struct Rect {
		/// <summary>
		/// This ignores its arguments, unlike Unity's Rect, which stores position and size.
		/// </summary>
		public Rect(float x,float y,float width,float height){}
	}

	public enum KeyCode {Escape,R,UpArrow,LeftArrow,RightArrow}
}
