/*
 * Pairs a font-family list with a size list. The owner fills the sizes with SetFontSizes, selects
 * values with SetFamilyName and SetFontSize, and registers handlers that receive a new Font
 * whenever either selection changes while both are set. Families are the installed ones, sorted by
 * FontFamilyComparer, with duplicate names dropped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

internal delegate void ItemsFiller(object sender, FontChangedEventArgs e);

internal sealed class FontChangedEventArgs : EventArgs
{
	private readonly Font font;

	internal FontChangedEventArgs(Font font) {
		this.font = font;
	}

	internal Font GetFont() {
		return this.font;
	}
}

/// <summary>
/// Chooses a font: the installed families, sorted, and the sizes handed in.
/// </summary>
internal sealed class FontPicker : UserControl
{
	private System.Windows.Forms.ComboBox familyBox;
	private System.Windows.Forms.ComboBox sizeBox;
	/// <summary>
	/// Handlers added through AddFontChangedHandler; null until the first one is added.
	/// </summary>
	private ItemsFiller fontChanged;

	public FontPicker() {
		InitializeComponent();
		List<FontFamily> families = new List<FontFamily>(FontFamily.Families);
		families.Sort(new FontFamilyComparer());
		foreach (FontFamily family in families) {
			// Mono lists a family once for each of its styles; the name is offered once.
			if (!this.familyBox.Items.Contains(family.Name)) {
				this.familyBox.Items.Add(family.Name);
			}
		}
		this.familyBox.SelectedIndexChanged += new EventHandler(this.OnSelectionChanged);
		this.sizeBox.SelectedIndexChanged += new EventHandler(this.OnSelectionChanged);
	}

	private void InitializeComponent() {
		this.familyBox = new System.Windows.Forms.ComboBox();
		this.sizeBox = new System.Windows.Forms.ComboBox();
		this.SuspendLayout();
		// 
		// familyBox
		// 
		this.familyBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
		this.familyBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.familyBox.Location = new System.Drawing.Point(0, 0);
		this.familyBox.Name = "familyBox";
		this.familyBox.Size = new System.Drawing.Size(220, 20);
		this.familyBox.TabIndex = 0;
		// 
		// sizeBox
		// 
		this.sizeBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
		this.sizeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.sizeBox.Location = new System.Drawing.Point(226, 0);
		this.sizeBox.Name = "sizeBox";
		this.sizeBox.Size = new System.Drawing.Size(60, 20);
		this.sizeBox.TabIndex = 1;
		// 
		// FontPicker
		// 
		this.Controls.Add(this.familyBox);
		this.Controls.Add(this.sizeBox);
		this.Name = "FontPicker";
		this.Size = new System.Drawing.Size(286, 24);
		this.ResumeLayout(false);
	}

	internal void SetFontSizes(float[] sizes) {
		this.sizeBox.Items.Clear();
		foreach (float size in sizes) {
			// Items are boxed floats; SetFontSize and GetSelectedFont rely on every item being a
			// float.
			this.sizeBox.Items.Add(size);
		}
	}

	/// <summary>
	/// Selects the family; a name that is not installed leaves the selection as it was.
	/// </summary>
	internal void SetFamilyName(string familyName) {
		int index = this.familyBox.FindStringExact(familyName);
		if (index >= 0) {
			this.familyBox.SelectedIndex = index;
		}
	}

	internal void SetFontSize(float size) {
		// IndexOf compares with Equals, so the size must match an item exactly: 10.5f finds 10.5f
		// but not 10.49f.
		int index = this.sizeBox.Items.IndexOf(size);
		if (index >= 0) {
			this.sizeBox.SelectedIndex = index;
		}
	}

	internal void AddFontChangedHandler(ItemsFiller handler) {
		this.fontChanged += handler;
	}

	internal Font GetSelectedFont() {
		// With no size selected, SelectedItem is null and the cast throws; OnSelectionChanged
		// checks both indexes before calling this.
		return new Font(this.familyBox.Text, (float)this.sizeBox.SelectedItem);
	}

	private void OnSelectionChanged(object sender, EventArgs e) {
		// Fires only when both boxes have a selection, so selecting a family before any size
		// raises nothing.
		if (this.fontChanged != null && this.familyBox.SelectedIndex >= 0 && this.sizeBox.SelectedIndex >= 0) {
			this.fontChanged(this, new FontChangedEventArgs(this.GetSelectedFont()));
		}
	}
}
