/*
 * Moves its object a fixed step along a random unit direction each time the "Default" load
 * balancer fires, and hooks empty trigger and collision handlers when a uPCollider exists.
 */
using UnityEngine;

public class Movement : MonoBehaviour 
{
	private Vector3 _moveDirection;
	private uPhysics.uPTransform _transform;
	private uPhysics.uPLoadBalancer _balancer;
	public float speed = 1f;
	
	void Start () 
	{
		_transform = this.GetComponent<uPhysics.uPTransform>();
		
		uPhysics.uPCollider collider = this.GetComponent<uPhysics.uPCollider>();

		if (collider != null)
		{
			collider.OnTrigger += this.OnTrigger;
			collider.OnCollision += this.OnCollision;		
		}		
		_moveDirection = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f)).normalized;
		
		_balancer = uPhysics.uPLoadBalancer.GetLoadBalancer("Default");
		_balancer.OnLoadBalance += MoveObject;
	}
	
	void OnDestroy()
	{
		// The null check covers an object destroyed before Start ran, when no subscription exists.
		if (_balancer != null)
			_balancer.OnLoadBalance -= MoveObject;
	}

	void MoveObject() 
	{
		// The step is speed per balancer call, not scaled by frame time.
		_transform.position += _moveDirection * speed;
	}
	
	public void OnTrigger(uPhysics.uPCollider other, uPhysics.TriggerEvent stage)
	{
	}
	
	public void OnCollision(uPhysics.Collision.CollisionResult result)
	{
	}
}
