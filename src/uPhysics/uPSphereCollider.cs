/*
 * Sphere collider component that builds a cached or plain SphereShape from its serialized radius
 * in Awake, then runs the base setup.
 */
using UnityEngine;
using System;
using uPhysics.Shapes;

namespace uPhysics
{
	[Serializable]
	public sealed class uPSphereCollider : uPCollider 
	{
		[SerializeField, HideInInspector] 
		private float _radius = 1.0f;
		
		private SphereShape _shape = null;
		
		protected override void Awake ()
		{	
			if (_isCached)
			{
				_shape = new CachedSphereShape(_radius, _center, _margin);
			}
			else
			{
				_shape = new SphereShape(_radius, _center, _margin);
			}
			
			base.Awake ();
		}
		
		public float radius
		{
			get { return _radius; }
			// Updates both field and shape, so it is only valid after Awake.
			set { _radius = _shape.localRadius = value; }
		}
		
		public override CollisionShape shape
		{	
			get { return _shape; }
		}
		
		public SphereShape sphereShape
		{	
			get { return _shape; }
		}
	}
}
