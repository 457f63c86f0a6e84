/*
 * Creates up to maxObjects GameObjects under one shared Root, each at a random integer position in
 * a cube about the origin and given a uPSphereCollider and a Movement component, in batches
 * separated by waits.
 */
using UnityEngine;
using System.Collections;

public class ColliderSpawner : MonoBehaviour {

	public float objCreationTimestep = 0.001f;
	public int maxObjects;
	public int objPerTimestep;
	
	private Transform _root;
	
	void Start () 
	{
		_root = new GameObject("Root").transform;
		StartCoroutine(CreateObject());
	}
	
	IEnumerator CreateObject() 
	{
		int curObjects = 0;
		int curCnt = 0;
		
		while (true) 
		{
			if (curObjects < this.maxObjects) 
			{
				curObjects++;
				GameObject go = new GameObject("Collider " + curObjects);
				go.transform.parent = this._root;
				go.transform.position = new Vector3(Random.Range(-1000, 1000), Random.Range(-1000, 1000), Random.Range(-1000, 1000));
				go.AddComponent<uPhysics.uPSphereCollider>();
				go.AddComponent<Movement>();
			}
			
			// Each batch runs objPerTimestep + 1 iterations: with 3, curCnt passes 0, 1 and 2,
			// then 3 fails the test and the wait begins.
			if (curCnt++ < this.objPerTimestep)
				continue;
			
			curCnt = 0;
			yield return new WaitForSeconds(this.objCreationTimestep);  
		}
	}
}
