using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

internal static class MessageHelper
{
	internal static void Show(IWin32Window owner, Exception ex) {
		MessageBox.Show(owner, ex.Message, FileDialogs.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
	}

	internal static void ErrorMessageBox(IWin32Window owner, string text) {
		MessageBox.Show(owner, text, FileDialogs.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
	}

	/// <summary>
	/// Returns the chosen path, or "" when the dialog is cancelled.
	/// </summary>
	internal static string OpenFileDialog(string filter, IWin32Window owner) {
		using (OpenFileDialog dialog = new OpenFileDialog()) {
			dialog.Filter = filter;
			return ChosenPath(dialog, owner);
		}
	}

	internal static string SaveFileDialog(string filter, IWin32Window owner) {
		using (SaveFileDialog dialog = new SaveFileDialog()) {
			dialog.Filter = filter;
			return ChosenPath(dialog, owner);
		}
	}

	private static string ChosenPath(FileDialog dialog, IWin32Window owner) {
		if (dialog.ShowDialog(owner) != DialogResult.OK) {
			return string.Empty;
		}
		return dialog.FileName;
	}

	/// <summary>
	/// Reads a colour written as eight hex digits of its ARGB value; "" gives Color.Empty, and
	/// text that is not such a number throws.
	/// </summary>
	internal static Color GetColorFromArgbString(string text) {
		if (text.Length == 0) {
			return Color.Empty;
		}
		return Color.FromArgb(int.Parse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// Returns a value that no row of the table holds yet in the column.
	/// </summary>
	internal static string CreateSortColumnValue(DataTable table, string column) {
		HashSet<string> used = new HashSet<string>();
		foreach (DataRow row in table.Rows) {
			used.Add(row[column].ToString());
		}
		int value = table.Rows.Count;
		while (used.Contains(value.ToString(CultureInfo.InvariantCulture))) {
			value++;
		}
		return value.ToString(CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The top-left point that centres a window of the given size on the primary screen's working
	/// area.
	/// </summary>
	internal static Point GetWindowCenterPoint(int width, int height) {
		Rectangle workArea = Screen.PrimaryScreen.WorkingArea;
		return new Point(workArea.X + (workArea.Width - width) / 2, workArea.Y + (workArea.Height - height) / 2);
	}

	/// <summary>
	/// Adds to the profile each table and column of the template that it lacks, with the
	/// template's types and no rows.
	/// </summary>
	internal static void Sync(DataSet template, DataSet profile) {
		foreach (DataTable templateTable in template.Tables) {
			if (!profile.Tables.Contains(templateTable.TableName)) {
				profile.Tables.Add(templateTable.Clone());
				continue;
			}
			DataTable profileTable = profile.Tables[templateTable.TableName];
			foreach (DataColumn column in templateTable.Columns) {
				if (!profileTable.Columns.Contains(column.ColumnName)) {
					profileTable.Columns.Add(column.ColumnName, column.DataType);
				}
			}
		}
	}
}
