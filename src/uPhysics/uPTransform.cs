using UnityEngine;

namespace uPhysics
{
	/// <summary>
	/// The physics side of an object's pose. It reads and writes the object's Transform, so the
	/// shapes follow the object and a physics move shows in the scene.
	/// </summary>
	public class uPTransform : MonoBehaviour
	{
		/// <summary>
		/// The object's uPTransform, added when it has none.
		/// </summary>
		internal static uPTransform Of(GameObject go)
		{
			uPTransform t = go.GetComponent<uPTransform>();
			return t != null ? t : go.AddComponent<uPTransform>();
		}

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
