using UnityEngine;

namespace uPhysics
{
	/// <summary>
	/// The physics side of an object's pose. It reads and writes the object's Transform, so the
	/// shapes follow the object and a physics move shows in the scene.
	/// </summary>
	public class uPTransform : MonoBehaviour
	{
		public Vector3 position
		{
			get { return transform.position; }
			set { transform.position = value; }
		}

		public Quaternion rotation
		{
			get { return transform.rotation; }
			set { transform.rotation = value; }
		}
	}
}
