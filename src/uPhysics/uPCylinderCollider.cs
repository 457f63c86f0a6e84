/*
 * Cylinder collider component; its serialized radius, height and axis create a cached or plain
 * CylinderShape in Awake, and each setter updates both field and shape.
 */
using UnityEngine;
using System;
using uPhysics.Shapes;

namespace uPhysics
{
	[Serializable]
	public sealed class uPCylinderCollider : uPCollider 
	{
		[SerializeField, HideInInspector] 
		private float _radius = 0.5f;
		
		[SerializeField, HideInInspector] 
		private float _height = 2.0f;
		
		[SerializeField, HideInInspector] 
		private int _axis = 1;
		
		private CylinderShape _shape = null;
		
		protected override void Awake ()
		{
			if (_isCached)
			{
				_shape = new CachedCylinderShape(_height, _radius, _axis, _center, _margin);
			}
			else
			{
				_shape = new CylinderShape(_height, _radius, _axis, _center, _margin);
			}
			
			// The base setup runs after the shape is built, so it can already read the shape
			// property.
			base.Awake ();
		}
		
		public float radius
		{
			get { return _radius; }
			// Throws if used before Awake because _shape is still null.
			set { _radius = _shape.localRadius = value; }
		}
		
		public float height
		{
			get { return _height; }
			set { _height = _shape.localHeight = value; }
		}
		
		public int axis
		{
			get { return _axis; }
			set 
			{ 
				// Only 0, 1 or 2 are accepted; any other value leaves the axis unchanged without
				// error.
				if (value >= 0 && value <= 2)
				{
					_axis = _shape.axis = value; 
				}
			}
		}
		
		public override CollisionShape shape
		{	
			get { return _shape; }
		}
		
		public CylinderShape cylinderShape
		{	
			get { return _shape; }
		}
	}
}
