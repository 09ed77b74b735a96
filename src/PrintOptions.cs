/// <summary>
/// Option values passed into PrintSetupDialog: output target, orientation and page range.
/// </summary>
internal enum OutputMode
{
	Printer,
	File
}

internal enum OrientationMode
{
	Normal
}

internal enum PageRange
{
	All
}
