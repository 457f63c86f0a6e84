/*
 * Box collider component that builds its BoxShape in Awake, cached or plain by the inherited
 * _isCached flag, before the base setup runs.
 */
using UnityEngine;
using System;
using uPhysics.Shapes;

namespace uPhysics
{
	[Serializable]
	public class uPBoxCollider : uPCollider 
	{
		[SerializeField, HideInInspector] 
		private Vector3 _size = new Vector3(1.0f, 1.0f, 1.0f);
		
		private BoxShape _shape = null;
		
		protected override void Awake ()
		{	
			if (_isCached)
			{
				_shape = new CachedBoxShape(_size, _center, _margin);
			}
			else
			{
				_shape = new BoxShape(_size, _center, _margin);
			}
			
			base.Awake ();
		}
		
		public Vector3 size
		{
			get { return _size; }
			// Writes through to the shape, so it only works after Awake; _shape is null until
			// then.
			set { _size = _shape.localSize = value; }
		}
		
		public override CollisionShape shape
		{	
			get { return _shape; }
		}
		
		public BoxShape boxShape
		{	
			get { return _shape; }
		}
	}
}
