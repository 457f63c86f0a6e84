/*
 * Collider whose kDOPShape bounds a convex hull using the planes of its kDOPType; the hull comes
 * from serialized data or, failing that, is computed from the object's mesh once one appears.
 */
using UnityEngine;
using System;
using System.Collections;
using uPhysics.Shapes;
using uPhysics.Convex;

namespace uPhysics
{
	[Serializable]
	public sealed class uPkDOPCollider : uPCollider 
	{
		[SerializeField, HideInInspector] 
		private kDOPType _kDOPType = kDOPType.DOP6;
		
		[SerializeField, HideInInspector]
		private uPCollisionMesh _convexHull = null;
		
		private kDOPShape _shape;
		
		protected override void Awake ()
		{
			if (_convexHull != null)
			{	
				_shape = new kDOPShape(_convexHull, _kDOPType, _center, _margin);
			}
			else
			{
				// base.Awake still runs here while _shape is null; the coroutine fills it in
				// later.
				StartCoroutine(WaitForMesh());
			}
			
			base.Awake ();
		}
		
		IEnumerator WaitForMesh() 
		{
			// Polls once per frame until a mesh is found, preferring MeshFilter over
			// SkinnedMeshRenderer.
			while (_convexHull == null) 
			{
				MeshFilter mf = this.GetComponent<MeshFilter>();
				if (mf != null && mf.sharedMesh != null) 
				{
					_convexHull = uPCollisionMesh.Create(mf.sharedMesh).ComputeConvexHull();
					_shape = new kDOPShape(this._convexHull, this._kDOPType, this._center, this._margin);
				}
				else 
				{
					SkinnedMeshRenderer smr = this.GetComponent<SkinnedMeshRenderer>();
					if (smr != null && smr.sharedMesh != null) 
					{
						_convexHull = uPCollisionMesh.Create(smr.sharedMesh).ComputeConvexHull();
						_shape = new kDOPShape(this._convexHull, this._kDOPType, this._center, this._margin);
					}
				}
				yield return null;
			}
			
			// Once the shape exists, a collider with no rigidbody registers itself with
			// uPSimulation directly.
			if (_rigidbody == null)
			{
				uPSimulation.AddCollider(this);
			}
		}
		 
		public override CollisionShape shape
		{	
			get { return _shape; }
		}
		
		public kDOPShape kDOPShape
		{
			get { return _shape; }
		}
		
		public uPCollisionMesh baseMesh
		{
			get { return _convexHull; }
		}
					
		public kDOPType kDOPType
		{
			get { return _kDOPType; }
		}
	}
}
