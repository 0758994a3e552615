// Stand-in for the engine (UnityEngine.Collider, BoxCollider): the colliders hold their state (a
// button's collider turned off, its box); there is no physics world.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
	}
}
