/*
 * Shows one table row per list item; each item's row is kept in its Tag. Double-click or Enter
 * raises EditRequested, and the Delete key raises DeleteRequested, but only while an item is
 * selected, so the owner does the actual work. RemoveItem drops both the item and its row. The
 * move methods shift the first selected item by one place. Column widths are kept at
 * MinimumColumnWidth or more.
 */
using System;
using System.Data;
using System.Windows.Forms;

public delegate void ItemEventHandler(object sender, ItemEventArgs e);

/// <summary>
/// Carries no data, so handlers read SelectedItems themselves.
/// </summary>
public sealed class ItemEventArgs : EventArgs
{
}

/// <summary>
/// A list of table rows: each item carries its <see cref="DataRow"/> in <see cref="ListViewItem.Tag"/>.
/// Double-click and Enter ask for an edit, the Delete key for a delete.
/// </summary>
public sealed class EntryListView : ListView
{
	/// <summary>
	/// Zero until set, which lets any width stand.
	/// </summary>
	private int minimumColumnWidth;

	public event ItemEventHandler EditRequested;
	public event ItemEventHandler DeleteRequested;

	public int MinimumColumnWidth {
		get { return this.minimumColumnWidth; }
		set { this.minimumColumnWidth = value; }
	}

	public ListViewItem AddItem(bool ensureVisible, string[] texts) {
		ListViewItem item = this.Items.Add(new ListViewItem(texts));
		if (ensureVisible) {
			item.EnsureVisible();
		}
		return item;
	}

	/// <summary>
	/// Overwrites existing subitems in place and appends the rest; subitems beyond texts.Length are
	/// kept, so an item with three subitems updated from two texts keeps its third.
	/// </summary>
	public void UpdateItemText(ListViewItem item, string[] texts) {
		for (int i = 0; i < texts.Length; i++) {
			if (i < item.SubItems.Count) {
				item.SubItems[i].Text = texts[i];
			}
			else {
				item.SubItems.Add(texts[i]);
			}
		}
	}

	/// <summary>
	/// Removes the item and the row in its tag; when asked to, confirms first and returns false
	/// on No.
	/// </summary>
	public bool RemoveItem(ListViewItem item, bool confirm) {
		if (confirm && DialogResult.Yes != MessageBox.Show(this.FindForm(), TextMarkerResources.Delete, FileDialogs.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
			return false;
		}
		this.Items.Remove(item);
		DataRow row = item.Tag as DataRow;
		// Only a row still attached to a table is removed; a detached row or a Tag of another type
		// leaves the data as it was.
		if (row != null && row.Table != null) {
			row.Table.Rows.Remove(row);
		}
		return true;
	}

	public void MoveSelectedItemsUp() {
		// Only the first selected item moves, even when several are selected, and the top item
		// cannot move up.
		if (this.SelectedItems.Count == 0 || this.SelectedItems[0].Index == 0) {
			return;
		}
		MoveItem(this.SelectedItems[0], -1);
	}

	public void MoveSelectedItemsDown() {
		if (this.SelectedItems.Count == 0 || this.SelectedItems[0].Index == this.Items.Count - 1) {
			return;
		}
		MoveItem(this.SelectedItems[0], 1);
	}

	private void MoveItem(ListViewItem item, int step) {
		// The target index is taken before Remove; for example, an item at 3 with step -1 is
		// reinserted at 2. Reselecting and focusing keep repeated moves acting on the same item.
		int index = item.Index + step;
		this.Items.Remove(item);
		this.Items.Insert(index, item);
		item.Selected = true;
		item.Focused = true;
		item.EnsureVisible();
	}

	protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e) {
		base.OnColumnWidthChanged(e);
		if (this.Columns[e.ColumnIndex].Width < this.minimumColumnWidth) {
			this.Columns[e.ColumnIndex].Width = this.minimumColumnWidth;
		}
	}

	protected override void OnDoubleClick(EventArgs e) {
		base.OnDoubleClick(e);
		RaiseFor(this.EditRequested);
	}

	/// <summary>
	/// Returning true marks Enter as handled, so the form does not process it further; with nothing
	/// selected, Enter goes on as usual.
	/// </summary>
	protected override bool ProcessDialogKey(Keys keyData) {
		if (keyData == Keys.Enter && this.SelectedItems.Count != 0) {
			RaiseFor(this.EditRequested);
			return true;
		}
		return base.ProcessDialogKey(keyData);
	}

	protected override void OnKeyDown(KeyEventArgs e) {
		base.OnKeyDown(e);
		if (e.KeyData == Keys.Delete) {
			RaiseFor(this.DeleteRequested);
		}
	}

	/// <summary>
	/// Events fire only with a selection, so handlers can rely on SelectedItems[0].
	/// </summary>
	private void RaiseFor(ItemEventHandler handler) {
		if (handler != null && this.SelectedItems.Count != 0) {
			handler(this, new ItemEventArgs());
		}
	}
}
