/*
 * Collider built from a serialized array of convex hull meshes combined into one
 * ComposedConvexShape.
 */
using UnityEngine;
using System;
using uPhysics.Shapes;
using uPhysics.Convex;

namespace uPhysics
{
	[Serializable]
	public sealed class uPConvexDecompositionCollider : uPCollider 
	{	
		[SerializeField, HideInInspector]
		private uPCollisionMesh[] _convexHulls = null;
		
		private ComposedConvexShape _shape = null;
		
		protected override void Awake ()
		{
			// With no hulls Awake returns early and skips base.Awake, so shape stays null.
			if (_convexHulls == null)
			{		
				return;
			}
			
			_shape = new ComposedConvexShape(_convexHulls, _center, _margin);
			
			base.Awake ();
		}
		
		public override CollisionShape shape
		{	
			get { return _shape; }
		}
		
		public ComposedConvexShape composedConvexShape
		{	
			get { return _shape; }
		}
		
		public uPCollisionMesh[] convexHulls
		{
			get { return _convexHulls; }
			// Replacing hulls after Awake does not rebuild the shape.
			set { _convexHulls = value; }
		}
	}
}
