/// <summary>
/// Counts the road pieces that have been laid.
/// </summary>
public static class RoadManager
{
	public static int roadcount;
}
