// Stand-in for the program's table of hidden strings. The table is not decoded: each key stands
// for itself, as "S" and the key in hex, so every key gives its own name, usable as a column name.
internal static class ResourceStrings
{
	internal static string GetString(int key) {
		return "S" + key.ToString("X8");
	}
}
