using UnityEngine;
using System;
using System.Collections.Generic;

namespace uPhysics
{
	/// <summary>
	/// A named tick source: work subscribed to OnLoadBalance runs once per tick (every 0.1 s of
	/// game time) rather than each frame.
	/// </summary>
	public class uPLoadBalancer
	{
		private const float TickInterval = 0.1f;

		private static Dictionary<string, uPLoadBalancer> _balancers = new Dictionary<string, uPLoadBalancer>();

		private float _elapsed;

		public event Action OnLoadBalance;

		/// <summary>
		/// The balancer of that name, created on first use.
		/// </summary>
		public static uPLoadBalancer GetLoadBalancer(string name)
		{
			uPDriver.Ensure();
			uPLoadBalancer balancer;
			if (!_balancers.TryGetValue(name, out balancer))
			{
				balancer = new uPLoadBalancer();
				_balancers.Add(name, balancer);
			}
			return balancer;
		}

		/// <summary>
		/// Called by the driver each frame.
		/// </summary>
		internal static void Tick(float deltaTime)
		{
			foreach (uPLoadBalancer balancer in new List<uPLoadBalancer>(_balancers.Values))
			{
				balancer._elapsed += deltaTime;
				// The small allowance keeps float sums such as 5 x 0.02 on time.
				while (balancer._elapsed >= TickInterval - 1e-5f)
				{
					balancer._elapsed -= TickInterval;
					if (balancer.OnLoadBalance != null)
					{
						balancer.OnLoadBalance();
					}
				}
			}
		}

		/// <summary>
		/// A new driver means the scene that held the subscribers is gone, so their balancers go too.
		/// </summary>
		internal static void Clear()
		{
			_balancers.Clear();
		}
	}
}
