namespace uPhysics
{
	/// <summary>
	/// Stage of an overlap, as OnTrigger reports it: the first step, each later step, the step
	/// it ended.
	/// </summary>
	public enum TriggerEvent
	{
		Enter,
		Stay,
		Exit
	}
}
