/// <summary>
/// Shared names: the window and message-box title, the table names looked up in the profile, and a
/// filter string for text-marker files.
/// </summary>
internal static class FileDialogs
{
	internal const string AppName = "Settings";
	internal const string PrmTable = "Parameter";
	internal const string GrammarTable = "Grammar";
	internal const string CategoryTable = "Category";
	internal const string RuleTable = "Rule";
	internal const string VersionTable = "Version";
	internal const string TextMarkerFilter = "Text marker files (*.txt)|*.txt|All files (*.*)|*.*";
}
