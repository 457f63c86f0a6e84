namespace uPhysics.Dynamics
{
	/// <summary>
	/// Base of the solver's constraints between two bodies, solved each step in three passes.
	/// </summary>
	public abstract class Constraint
	{
		protected uPRigidbody _rigidbodyA;
		protected uPRigidbody _rigidbodyB;

		protected Constraint(uPRigidbody a, uPRigidbody b)
		{
			_rigidbodyA = a;
			_rigidbodyB = b;
		}

		public uPRigidbody rigidbodyA
		{
			get { return _rigidbodyA; }
		}

		public uPRigidbody rigidbodyB
		{
			get { return _rigidbodyB; }
		}

		/// <summary>
		/// Prepares the step's data.
		/// </summary>
		public abstract void PreProcess(float deltaTime);

		/// <summary>
		/// One velocity pass.
		/// </summary>
		public abstract void ProcessVelocity(float deltaTime);

		/// <summary>
		/// One position pass; true when solved.
		/// </summary>
		public abstract bool ProcessPosition(float deltaTime);

		/// <summary>
		/// Releases the bodies so the constraint can be pooled.
		/// </summary>
		public virtual void Recycle()
		{
			_rigidbodyA = _rigidbodyB = null;
		}
	}
}
