	/// <summary>
	/// WH struct enum.
	/// </summary>
public struct WH
{
	/// <summary>
	/// Value type: assignment copies it, so changing a copy leaves the original alone.
	/// </summary>
	public float width;
	public float heigh;
}
