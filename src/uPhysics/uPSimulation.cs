using UnityEngine;
using System.Collections.Generic;
using uPhysics.Collision;

namespace uPhysics
{
	/// <summary>
	/// The registered colliders (those without a rigidbody), tested in pairs each fixed step:
	/// TriggerDispatcher decides overlap and raises OnTrigger, NarrowphaseDispatcher gives the
	/// contact for OnCollision.
	/// </summary>
	public static class uPSimulation
	{
		private static List<uPCollider> _colliders = new List<uPCollider>();

		/// <summary>
		/// Pairs that overlapped at the last step, keyed by their two ids.
		/// </summary>
		private static HashSet<long> _overlapping = new HashSet<long>();

		private static int _lastId;

		public static void AddCollider(uPCollider collider)
		{
			if (collider == null || collider._simulationId != 0)
			{
				return;
			}
			collider._simulationId = ++_lastId;
			// A shape made after Awake (kDOP) is linked here.
			if (collider.shape != null)
			{
				collider.shape.collider = collider;
			}
			_colliders.Add(collider);
			uPDriver.Ensure();
		}

		internal static void Step()
		{
			List<int> gone = new List<int>();
			foreach (uPCollider c in _colliders)
			{
				if (c == null)
				{
					gone.Add(c._simulationId);
				}
			}
			if (gone.Count > 0)
			{
				_colliders.RemoveAll(c => c == null);
				_overlapping.RemoveWhere(key => gone.Contains((int)(key >> 32)) || gone.Contains((int)(key & 0xffffffff)));
			}

			for (int i = 0; i < _colliders.Count; i++)
			{
				for (int j = i + 1; j < _colliders.Count; j++)
				{
					Test(_colliders[i], _colliders[j]);
				}
			}
		}

		static void Test(uPCollider a, uPCollider b)
		{
			long key = ((long)a._simulationId << 32) | (uint)b._simulationId;
			bool was = _overlapping.Contains(key);
			bool overlap = Live(a) && Live(b) && TriggerDispatcher.BoundTrigger(a.shape, b.shape);
			if (!overlap)
			{
				if (was)
				{
					_overlapping.Remove(key);
					a.RaiseTrigger(b, TriggerEvent.Exit);
					b.RaiseTrigger(a, TriggerEvent.Exit);
				}
				return;
			}
			_overlapping.Add(key);
			TriggerEvent stage = was ? TriggerEvent.Stay : TriggerEvent.Enter;
			a.RaiseTrigger(b, stage);
			b.RaiseTrigger(a, stage);

			ContactData contact = NarrowphaseDispatcher.Overlap(a.shape, b.shape);
			if (contact != null)
			{
				a.RaiseCollision(new CollisionResult(b, contact));
				b.RaiseCollision(new CollisionResult(a, new ContactData(contact.contactB, contact.contactA, -contact.normal)));
			}
		}

		static bool Live(uPCollider c)
		{
			return c.shape != null && c.enabled && c.gameObject.activeInHierarchy;
		}
	}
}
