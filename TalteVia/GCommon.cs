/// <summary>
/// Constants and small helpers shared by the editor and the library.
/// </summary>
public static class GCommon
{
	public const int LAYER_TERRAIN = 0;

	public const int LAYER_OBJECTS = 1;

	// Project, CSV and scenario files.
	public const string cpEncode = "Shift_JIS";

	public static char[] fileEncodingShiftJis = "Shift_JIS".ToCharArray();

	public static char[] eventFileEncoding = "Shift_JIS".ToCharArray();

	// Keys of the motion files read by HPLNetMotionManager.
	public static char[] headerFrame = "Frame".ToCharArray();
	public static char[] headerObject = "Object".ToCharArray();
	public static char[] headerCenterPosition = "CenterPosition".ToCharArray();
	public static char[] headerRotationCenterPosition = "RotationCenterPosition".ToCharArray();
	public static char[] headerRotationDegree = "RotationDegree".ToCharArray();
	public static char[] headerSpriteType = "SpriteType".ToCharArray();
	public static char[] headerSpriteID = "SpriteID".ToCharArray();
	public static char[] headerFrameID = "FrameID".ToCharArray();
	public static char[] headerParentObjectID = "ParentObjectID".ToCharArray();

	public static void swap(ref int nA, ref int nB)
	{
		int nTmp = nA;

		nA = nB;
		nB = nTmp;
	}

	/// <summary>
	/// A zoom percentage as a scale; for example, 100 gives 1.0 and 25 gives 0.25.
	/// </summary>
	public static float getZoomCommon(int nPercent)
	{
		return nPercent / 100.0f;
	}
}

public enum Tool
{
	EDIT
}
