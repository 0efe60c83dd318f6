// Stand-in for the Unity engine: rigidbodies, box colliders and the messages between them.
namespace UnityEngine {
	public enum RigidbodyConstraints {None,FreezeAll}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool useGravity=true;
		public RigidbodyConstraints constraints;
		public void AddForce(Vector3 force){velocity+=force*Time.deltaTime;}
	}

	public class Collider : Component {
		public bool enabled=true,isTrigger;
	}

	public class Collision {
		public GameObject gameObject;
	}
}
