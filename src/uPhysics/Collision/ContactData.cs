using UnityEngine;

namespace uPhysics.Collision
{
	/// <summary>
	/// One contact between shapes A and B: each point as an offset from its shape's centre, and the
	/// unit normal pointing from B toward A. The narrow phase returns null instead when there is no
	/// contact.
	/// </summary>
	public class ContactData
	{
		public Vector3 contactA;
		public Vector3 contactB;
		public Vector3 normal;

		public ContactData()
		{
		}

		public ContactData(Vector3 contactA, Vector3 contactB, Vector3 normal)
		{
			this.contactA = contactA;
			this.contactB = contactB;
			this.normal = normal;
		}
	}
}
