/// <summary>
/// A ToolTip subclass that adds no members of its own.
/// </summary>
internal sealed class ToolTipHelper : System.Windows.Forms.ToolTip
{
}
