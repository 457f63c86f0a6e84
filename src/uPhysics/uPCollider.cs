using UnityEngine;
using System;

namespace uPhysics
{
	/// <summary>
	/// Base of the colliders: the serialized centre, margin and material, and the events the
	/// simulation raises.
	/// </summary>
	[Serializable]
	public abstract class uPCollider : MonoBehaviour
	{
		[SerializeField, HideInInspector]
		protected bool _isCached;

		[SerializeField, HideInInspector]
		protected Vector3 _center;

		[SerializeField, HideInInspector]
		protected float _margin;

		[SerializeField, HideInInspector]
		private PhysicsMaterial _physicsMaterial;

		protected uPRigidbody _rigidbody;

		internal uPTransform _transformation;

		/// <summary>
		/// Set by uPSimulation.AddCollider; 0 while unregistered.
		/// </summary>
		internal int _simulationId;

		/// <summary>
		/// The other collider and the stage, each step the two overlap and the step they part.
		/// </summary>
		public event Action<uPCollider, TriggerEvent> OnTrigger;

		/// <summary>
		/// Each step the narrow phase finds a contact.
		/// </summary>
		public event Action<Collision.CollisionResult> OnCollision;

		public abstract CollisionShape shape { get; }

		public PhysicsMaterial physicsMaterial
		{
			get { return _physicsMaterial; }
			set { _physicsMaterial = value; }
		}

		/// <summary>
		/// Subclasses build shape first. Without a rigidbody the collider joins the simulation,
		/// once it has a shape.
		/// </summary>
		protected virtual void Awake()
		{
			_transformation = uPTransform.Of(gameObject);
			_rigidbody = GetComponent<uPRigidbody>();
			if (shape != null)
			{
				shape.collider = this;
			}
			if (_rigidbody != null)
			{
				_rigidbody.UpdateMass();
			}
			else if (shape != null)
			{
				uPSimulation.AddCollider(this);
			}
		}

		internal void RaiseTrigger(uPCollider other, TriggerEvent stage)
		{
			if (OnTrigger != null)
			{
				OnTrigger(other, stage);
			}
		}

		internal void RaiseCollision(Collision.CollisionResult result)
		{
			if (OnCollision != null)
			{
				OnCollision(result);
			}
		}
	}
}
