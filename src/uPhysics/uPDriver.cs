using UnityEngine;

namespace uPhysics
{
	/// <summary>
	/// Hidden object that runs the simulation step and the load-balancer ticks from the frame
	/// loop. Made on demand; it belongs to the scene and goes with it.
	/// </summary>
	internal sealed class uPDriver : MonoBehaviour
	{
		private static uPDriver _instance;

		internal static void Ensure()
		{
			if (_instance != null)
			{
				return;
			}
			_instance = new GameObject("uPhysics").AddComponent<uPDriver>();
			uPLoadBalancer.Clear();
		}

		void FixedUpdate()
		{
			uPSimulation.Step();
		}

		void Update()
		{
			uPLoadBalancer.Tick(Time.deltaTime);
		}
	}
}
