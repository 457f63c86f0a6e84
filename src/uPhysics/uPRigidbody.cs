using UnityEngine;
using uPhysics.Math;

namespace uPhysics
{
	/// <summary>
	/// A body the contact solver moves: velocities changed by impulses, and positions corrected at once.
	/// </summary>
	public class uPRigidbody : MonoBehaviour
	{
		[SerializeField, HideInInspector]
		private float _bodyMass = 1f;

		[SerializeField, HideInInspector]
		private bool _isKinematic;

		internal MassProperties _mass;

		/// <summary>
		/// Force accumulated this step.
		/// </summary>
		internal Vector3 _force;

		internal uPTransform _transformation;

		private Vector3 _velocity;
		private Vector3 _angularVelocity;
		private Vector3 _centerOfMass;
		private bool _isActive = true;

		/// <summary>
		/// Awake flag; the solver wakes both bodies of a contact.
		/// </summary>
		public bool isActive
		{
			get { return _isActive; }
			set { _isActive = value; }
		}

		/// <summary>
		/// False for kinematic or massless bodies.
		/// </summary>
		public bool isMovable
		{
			get { return _mass.massInverse > 0f; }
		}

		/// <summary>
		/// Offset of the centre of mass from the transform's position, in world axes: the
		/// collider's local centre.
		/// </summary>
		public Vector3 centerOfMass
		{
			get { return _centerOfMass; }
		}

		void Awake()
		{
			_transformation = uPTransform.Of(gameObject);
			UpdateMass();
		}

		/// <summary>
		/// Recomputed when the collider arrives: the inertia is that of a solid sphere reaching the
		/// shape's farthest support along the six axis directions.
		/// </summary>
		internal void UpdateMass()
		{
			uPCollider collider = GetComponent<uPCollider>();
			CollisionShape shape = collider != null ? collider.shape : null;
			_centerOfMass = shape != null ? shape.localCenter : Vector3.zero;
			_mass.massInverse = (_isKinematic || _bodyMass <= 0f) ? 0f : 1f / _bodyMass;
			float radius = 0f;
			if (shape != null)
			{
				Vector3[] directions = { Vector3.right, Vector3.up, Vector3.forward, -Vector3.right, -Vector3.up, -Vector3.forward };
				foreach (Vector3 d in directions)
				{
					radius = Mathf.Max(radius, (shape.SupportMapping(d) - shape.center).magnitude);
				}
			}
			_mass.inertiaInverse = radius > 0f ? _mass.massInverse / (0.4f * radius * radius) : 0f;
		}

		/// <summary>
		/// v + w x offset, for an offset from the centre of mass.
		/// </summary>
		public Vector3 GetVelocityAtRelativePoint(Vector3 offset)
		{
			return _velocity + Vector3.Cross(_angularVelocity, offset);
		}

		/// <summary>
		/// v += J / m and w += I^-1 (offset x J).
		/// </summary>
		public void ApplyImpulse(Vector3 impulse, Vector3 offset)
		{
			if (!isMovable)
			{
				return;
			}
			_velocity += impulse * _mass.massInverse;
			_angularVelocity += Vector3.Cross(offset, impulse) * _mass.inertiaInverse;
		}

		/// <summary>
		/// The same change applied to position and orientation immediately, so the next position
		/// pass measures the corrected pose.
		/// </summary>
		public void ApplyFlashImpulse(Vector3 impulse, Vector3 offset)
		{
			if (!isMovable)
			{
				return;
			}
			_transformation.position += impulse * _mass.massInverse;
			Vector3 turn = Vector3.Cross(offset, impulse) * _mass.inertiaInverse;
			float angle = turn.magnitude;
			if (angle > 1e-7f)
			{
				_transformation.rotation = Quaternion.AngleAxis(angle * Mathf.Rad2Deg, turn / angle) * _transformation.rotation;
			}
		}
	}
}
