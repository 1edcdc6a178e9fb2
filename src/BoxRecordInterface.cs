/// <summary>
/// Holds one shared static flag, hasBrushId, readable from any script.
/// </summary>
public static class BoxRecordInterface
{
	public static bool hasBrushId;
}
