using uPhysics.Collision;
using uPhysics.Dynamics;
using uPhysics.Math;
using UnityEngine;

namespace uPhysics.Dynamics.Constraints
{
	/// <summary>
	/// Contains a set of contact points and their physical properties.
	/// </summary>
	public class ContactConstraint : Constraint
	{
		protected uPCollider _colliderA, _colliderB;

		protected float _restitution;
		protected float _friction;
		public bool isCollisionSuppressed { get; set; }
		/// <summary>
		/// Mirrors the number of points in use. AddContact never lets it exceed four.
		/// </summary>
		protected int _count;
		protected System.Collections.Generic.List<ContactPoint> _points;
		protected Vector3 _normal;

		

		/// <summary>
		/// Bodies start null; BuildContact assigns them.
		/// </summary>
		public ContactConstraint() : base (null, null) { _points = new System.Collections.Generic.List<ContactPoint>(4); }

		#region Properties
		/// <summary>
		/// Gets the collider A.
		/// </summary>
		public uPCollider colliderA {
			get { return _colliderA; }
		}
		/// <summary>
		/// Gets the collider B.
		/// </summary>
		public uPCollider colliderB {
			get { return _colliderB; }
		}
		/// <summary>
		/// Gets the number of contact points.
		/// </summary>
		public int count {
			get { return _count; }
		}
		/// <summary>
		/// Gets all the contact points in an array.
		/// </summary>
		public ContactPoint[] points {
			// Returns a new array each call. The elements are shared ContactPoint references, so
			// editing one changes the constraint.
			get { return _points.ToArray(); }
		}
		/// <summary>
		/// Gets the common normal of all the contact points.
		/// </summary>
		public Vector3 normal {
			get { return _normal; }
		}
		#endregion

		#region Method
		/// <summary>
		/// The error tolerace on linear penetration.
		/// </summary>
		protected static float _linearErrorTolerance = 0.001f;
		/// <summary>
		/// Gets or sets the allowed error tolerance on linear penetration.
		/// </summary>
		public static float linearErrorTolerance {
			get { return _linearErrorTolerance; }
			internal set { _linearErrorTolerance = value; }
		}
		/// <summary>
		/// The error tolerace on rotational deviation.
		/// </summary>
		protected static float _angularErrorTolerance = 0.01f;
		/// <summary>
		/// Gets or sets the allowed error tolerance on rotational deviation.
		/// </summary>
		public static float angularErrorTolerance {
			get { return _angularErrorTolerance; }
			internal set { _angularErrorTolerance = value; }
		}
		/// <summary>
		/// The velocity in distance per second to bypass restitution in resting contact.
		/// </summary>
		protected static float _minRestitution = 0.5f;
		/// <summary>
		/// Gets or sets the contact velocity limit above which contact considers having restitution.
		/// </summary>
		public static float minRestitution {
			get { return _minRestitution; }
			internal set { _minRestitution = value; }
		}
		/// <summary>
		/// The amount of separating impulse caused by colliding.
		/// </summary>
		protected static float _penetrationBias = 5.0f;
		/// <summary>
		/// Gets or sets the amount of elasticity put in contact resolution.
		/// </summary>
		public static float penetrationBias {
			get { return _penetrationBias; }
			internal set { _penetrationBias = value; }
		}
		/// <summary>
		/// The factor to correct the contact displacements.
		/// </summary>
		protected static float _positionCorrectionFactor = 0.2f;
		/// <summary>
		/// Gets or sets the amount of correction put in contact points displacement.
		/// </summary>
		public static float positionCorrectionFactor {
			get { return _positionCorrectionFactor; }
			internal set { _positionCorrectionFactor = value; }
		}
		/// <summary>
		/// Updates the material data used in contact resolution.
		/// </summary>
		protected void UpdateMaterialData(PhysicsMaterial aMat, PhysicsMaterial bMat)
		{
			// With no material on either side, contacts neither bounce nor have friction.
			if (aMat == null && bMat == null) {
				_restitution = _friction = 0;
				
			} else if (aMat != null && bMat != null) {
				// The mode with the larger enum value wins. Unity orders Average, Multiply,
				// Minimum, Maximum, so Maximum beats everything. For elasticities 0.8 and 0.4,
				// Average gives 0.6 and Multiply gives 0.32.
				PhysicMaterialCombine frictionMode = (PhysicMaterialCombine)Mathf.Max((int)aMat.frictionCombine, (int)bMat.frictionCombine);

				PhysicMaterialCombine elasticityMode = (PhysicMaterialCombine)Mathf.Max((int)aMat.elasticityCombine, (int)bMat.elasticityCombine);
				switch (elasticityMode) {
					case PhysicMaterialCombine.Average:
						_restitution = (aMat.elasticity + bMat.elasticity) * 0.5f;
						break;
					case PhysicMaterialCombine.Minimum:
						_restitution = Mathf.Min(aMat.elasticity, bMat.elasticity);
						break;
					case PhysicMaterialCombine.Maximum:
						_restitution = Mathf.Max(aMat.elasticity, bMat.elasticity);
						break;
					case PhysicMaterialCombine.Multiply:
						_restitution = aMat.elasticity * bMat.elasticity;
						break;
				}
				
				switch (frictionMode) {
					case PhysicMaterialCombine.Average:
						_friction = (aMat.friction + bMat.friction) * 0.5f;
						break;
					case PhysicMaterialCombine.Minimum:
						_friction = Mathf.Min(aMat.friction, bMat.friction);
						break;
					case PhysicMaterialCombine.Maximum:
						_friction = Mathf.Max(aMat.friction, bMat.friction);
						break;
					case PhysicMaterialCombine.Multiply:
						_friction = aMat.friction * bMat.friction;
						break;
				}
			} else {
				// With a single material, its values are used unchanged.
				PhysicsMaterial mat = (aMat != null ? aMat : bMat);
				_restitution = mat.elasticity;
				_friction = mat.friction;
			}
		}

		/// <summary>
		/// Adds a new contact point to this contact.
		/// </summary>
		public void AddContact(ContactData contact)
		{
			// When full, the oldest point is dropped so the four newest remain.
			if (_count == 4)
				_points.RemoveAt(0);
			else
				_count++;
			_points.Add(new ContactPoint(contact.contactA, contact.contactB, contact.normal));
			// The shared normal is the normalised sum of the point normals, e.g. (1,0,0) and
			// (0,1,0) give about (0.707,0.707,0).
			_normal = Vector3.zero;
			for (int i = 0; i < _count; i++)
				_normal += _points[i].normal;
			if (!_normal.IsNormalized())
				_normal.Normalize();
		}

		public void BuildContact(ContactData contactData, CollisionShape a, CollisionShape b, uPRigidbody bodyA, uPRigidbody bodyB)
		{
			this._rigidbodyA = bodyA;
			this._rigidbodyB = bodyB;
			this._colliderA = a.collider;
			this._colliderB = b.collider;
			// Both bodies are woken so the solver processes them.
			bodyA.isActive = bodyB.isActive = true;

			this._normal = contactData.normal;
			ContactPoint contact = new ContactPoint(contactData.contactA, contactData.contactB, contactData.normal);
			// Separation of the two contact points along the normal, positive when B's point lies
			// further along it than A's.
			contact.depth = Vector3Extension.Dot(_normal, _colliderB.shape.center + contact.offsetB - (_colliderA.shape.center + contact.offsetA));
			
			this._points.Add(contact);
			this._count++;
		}

		/// <summary>
		/// Prepares the sub-contacts for direct solving.
		/// </summary>
		public override void PreProcess(float deltaTime)
		{
			// A suppressed contact applies no impulses, and ProcessPosition reports it as solved.
			if (isCollisionSuppressed)
				return;
			UpdateMaterialData(_colliderA.physicsMaterial, _colliderB.physicsMaterial);
			// Velocity gained from this step's accumulated force alone. Bodies that cannot move
			// contribute zero.
			Vector3 velA = _rigidbodyA.isMovable ? _rigidbodyA._force * deltaTime * _rigidbodyA._mass.massInverse : Vector3.zero;
			Vector3 velB = _rigidbodyB.isMovable ? _rigidbodyB._force * deltaTime * _rigidbodyB._mass.massInverse : Vector3.zero;
			// Only the closing part (at most zero) is kept. It is subtracted from the normal
			// velocity so force-driven approach does not feed the bounce.
			float bodyClose = Mathf.Min(Vector3Extension.Dot(_normal, velA - velB), 0);

			for (int i = 0; i < _count; i++)
			{
				ContactPoint point = _points[i];
				point.bodyOffsetA = GetTransformedPoint(point.offsetA, _rigidbodyA, _colliderA);
				point.bodyOffsetB = GetTransformedPoint(point.offsetB, _rigidbodyB, _colliderB);

				// Calculate the relative velocity on the tangent axes.
				Vector3 vel = _rigidbodyA.GetVelocityAtRelativePoint(point.bodyOffsetA) - _rigidbodyB.GetVelocityAtRelativePoint(point.bodyOffsetB);
				float relativeNormalVel = Vector3Extension.Dot(_normal, vel);
				point.tangent = vel - _normal * relativeNormalVel; // Project along the contact plane.
				// Points against the sliding direction. Below 1e-5 squared speed it is zero, which
				// zeroes tangentMass and skips friction.
				point.tangent = point.tangent.sqrMagnitude >= 1e-05f ? -point.tangent.normalized : Vector3.zero;
				
				// Effective normal mass.
				point.normalMass = MassProperties.EffectiveWorldMass(ref _rigidbodyA._mass, ref _rigidbodyB._mass, point.bodyOffsetA, point.bodyOffsetB, _normal);
				// Effective tangent mass.
				point.tangentMass = point.tangent == Vector3.zero ? 0 : MassProperties.EffectiveWorldMass(ref _rigidbodyA._mass, ref _rigidbodyB._mass, point.bodyOffsetA, point.bodyOffsetB, point.tangent);

				// Bias velocity
				float restitutionVelocity = Mathf.Max((_restitution) * -(relativeNormalVel - bodyClose), 0);
				// E.g. restitution 0.5, normal velocity -4 and bodyClose 0 give a bounce velocity
				// of 2.
				float slop = point.depth - _linearErrorTolerance;
				// Below the bounce threshold the contact counts as resting. Only penetration is
				// pushed out, e.g. depth 0.021, tolerance 0.001 and bias 5 give a target of 0.1.
				if (restitutionVelocity < _minRestitution)
				{
					if (slop > 0)
						point.target = slop * _penetrationBias;
					else
					{
						// E.g. slop -0.002 with tolerance 0.001 gives a rate of 0.2. With a
						// deltaTime of 0.02, the target is 0.2 * -0.002 / 0.02 = -0.02.
						float impulseRate = Mathf.Clamp(-0.1f * slop / _linearErrorTolerance, 1e-05f, 1.0f);
						point.target = impulseRate * (point.depth - _linearErrorTolerance) * (1.0f / deltaTime);
					}
				}
				else
					point.target = Mathf.Max(Mathf.Max(slop * _penetrationBias, 0), restitutionVelocity);

				// Accumulated impulses restart from zero every step.
				point.impulse = 0.0f;
				point.tangentImpulse = 0.0f;
				point.positionImpulse = 0.0f;
			}
		}

		/// <summary>
		/// Processes the velocity using the sub-contacts.
		/// </summary>
		public override void ProcessVelocity(float deltaTime)
		{
			if (isCollisionSuppressed)
				return;
			uPRigidbody bodyA = _rigidbodyA;
			uPRigidbody bodyB = _rigidbodyB;
			for (int i = 0; i < _count; i++)
			{
				ContactPoint point = _points[i];
			
				// Calculate the relative velocity on the normal.
				float velRel = Vector3Extension.Dot(_normal, _rigidbodyA.GetVelocityAtRelativePoint(point.bodyOffsetA) - _rigidbodyB.GetVelocityAtRelativePoint(point.bodyOffsetB));
				// Normal impulse.
				float impulse = (point.target - velRel) * point.normalMass; // Projected Gauss-Seidel
				if (Mathf.Abs(impulse) > 1e-05f) // No need to clamp, just remove the impulse.
				{
					float oldImpulse = point.impulse;
					// The accumulated normal impulse stays non-negative, so contacts only push
					// apart. Only the change is applied: accumulated 3 plus a delta of -5 clamps
					// to 0, applying -3.
					point.impulse = Mathf.Max(point.impulse + impulse, 0.0f);
					Vector3 currImpulse = _normal * (point.impulse - oldImpulse);
					bodyA.ApplyImpulse(currImpulse, point.bodyOffsetA);
					bodyB.ApplyImpulse(-currImpulse, point.bodyOffsetB);
				}
				
				// Friction.
				if (point.tangentMass >= 1e-05f)
				{
					float relTangent = Vector3Extension.Dot(point.tangent, _rigidbodyA.GetVelocityAtRelativePoint(point.bodyOffsetA) - _rigidbodyB.GetVelocityAtRelativePoint(point.bodyOffsetB));

        			// Compute tangent impulse
					float maxFriction = _friction * point.impulse;
					float frictionImpulse = -relTangent * point.tangentMass;
					
					// Adjust tangent impulse
					float cacheTangentImpulse = point.tangentImpulse;
					// The accumulated friction is clamped to the bound and only its change is
					// applied, as for the normal impulse.
					point.tangentImpulse = Mathf.Clamp(point.tangentImpulse + frictionImpulse, -maxFriction, maxFriction);
					impulse = point.tangentImpulse - cacheTangentImpulse;
					
					Vector3 currImpulse = point.tangent * impulse;
					
					bodyA.ApplyImpulse(currImpulse, point.bodyOffsetA);
					bodyB.ApplyImpulse(-currImpulse, point.bodyOffsetB);
				}
			}
		}
		
		/// <summary>
		/// Prepares the velocity of the parents on the direct solving.
		/// </summary>
		public override bool ProcessPosition(float deltaTime)
		{
			if (isCollisionSuppressed)
				return true;
			uPRigidbody bodyA = rigidbodyA;
			uPRigidbody bodyB = rigidbodyB;
			bool solvedConstraints = true;
			for (int i = _count - 1; i >= 0; i--)
			{
				ContactPoint point = _points[i];

				// Update the depth.
				float dist = Vector3Extension.Dot(_normal, _colliderB.shape.center + point.offsetB - (_colliderA.shape.center + point.offsetA));
				// The call reports unsolved while any point is off by more than twice the
				// tolerance. Points within tolerance are left alone.
				if (Mathf.Abs(dist) > _linearErrorTolerance * 2.0f)
					solvedConstraints = false;
				else if (dist <= _linearErrorTolerance)
					continue;
				
				// Corrects a fraction of the excess per pass, e.g. dist 0.011, tolerance 0.001 and
				// factor 0.2 give 0.002 times normalMass.
				float impulse = Mathf.Max(dist - _linearErrorTolerance, 0) * _positionCorrectionFactor * point.normalMass;
				float oldImpulse = point.positionImpulse;
				// Total positional push stays non-negative, as for the velocity impulse.
				point.positionImpulse = Mathf.Max(oldImpulse + impulse, 0);
				impulse = point.positionImpulse - oldImpulse;
				Vector3 currImpulse = _normal * impulse;
				
				bodyA.ApplyFlashImpulse(currImpulse, point.bodyOffsetA);
				bodyB.ApplyFlashImpulse(-currImpulse, point.bodyOffsetB);
			}
			return solvedConstraints;
		}

		/// <summary>
		/// Retrieves the local offset in rigidbody coordinates on the collider shape.
		/// </summary>
		protected Vector3 GetTransformedPoint(Vector3 offset, uPRigidbody rigidbody, uPCollider collider)
		{
			// Contact offset measured from the body's centre of mass, through the collider
			// position and the shape's local centre.
			return collider._transformation.position - (rigidbody._transformation.position + rigidbody.centerOfMass) + collider.shape.localCenter + offset;
		}

		/// <summary>
		/// Resets the contact point to its default values.
		/// </summary>
		public override void Recycle()
		{
			base.Recycle();
			_normal = Vector3.zero;
			_count = 0;
			_points.Clear();
			_restitution = _friction = 0.0f;
			_colliderA = _colliderB = null;
			isCollisionSuppressed = false;
		}
		#endregion
	}

	/// <summary>
	/// A contact point.
	/// </summary>
	public sealed class ContactPoint
	{
		public Vector3 offsetA;
		public Vector3 offsetB;
		public Vector3 bodyOffsetA;
		public Vector3 bodyOffsetB;
		public Vector3 normal;
		public float depth;
		public float normalMass;
		public float target;

		public float impulse;
		public float positionImpulse;
		public Vector3 tangent;
		public float tangentMass;
		public float tangentImpulse;

		public ContactPoint()
		{
		}
		
		public ContactPoint(Vector3 offsetA, Vector3 offsetB, Vector3 normal)
		{ 
			this.offsetA = offsetA;
			this.offsetB = offsetB;
			this.normal = normal;
		}
	}
}
