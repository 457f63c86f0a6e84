namespace uPhysics.Shapes
{
	/// <summary>
	/// Number of planes bounding a k-DOP: DOP6 is a min and a max on each of the three axes.
	/// </summary>
	public enum kDOPType
	{
		DOP6
	}
}
