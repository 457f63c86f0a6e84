namespace uPhysics.Collision
{
	/// <summary>
	/// What a collider's OnCollision receives: the contact seen from that collider, so contactA is
	/// its own point and the normal points from otherCollider toward it.
	/// </summary>
	public class CollisionResult
	{
		public readonly uPCollider otherCollider;
		public readonly ContactData contact;

		public CollisionResult(uPCollider otherCollider, ContactData contact)
		{
			this.otherCollider = otherCollider;
			this.contact = contact;
		}
	}
}
