namespace uPhysics.Shapes
{
	/// <summary>
	/// Number of planes bounding a k-DOP: 3, 7, 9 or 13 axes, each with a min and a max.
	/// </summary>
	public enum kDOPType
	{
		DOP6,
		DOP14,
		DOP18,
		DOP26
	}
}
