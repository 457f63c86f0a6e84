/*
 * Holds the total distance moved, loaded in Awake. Callers add to m_distance directly, and
 * SetMoveDistance only writes the current value to storage.
 */
using UnityEngine;

public class MoveDistance : MonoSingleton<MoveDistance>
{
	public float m_distance;
	public string m_moveDistanceKeyStr = "MoveDistance";
	void Start ()
	{
		base.Start ();
		DontDestroyOnLoad (this);
	}
	void Awake()
	{
		base.Awake ();
		DontDestroyOnLoad (this);
		m_distance = EncryptPref.GetFloat(m_moveDistanceKeyStr,0f);
	}
	
	void Update ()
	{
		
	}
	public float GetMoveDistance()
	{
		return m_distance;
	}
	public void SetMoveDistance()
	{
		EncryptPref.SaveFloat(m_moveDistanceKeyStr,m_distance);
	}
}
