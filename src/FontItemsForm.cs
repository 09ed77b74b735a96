/*
 * Dialog that edits a font kept in the first row of a settings table and an ordered list of
 * name/value entries kept in a data table. SetSourceTable and SetSettingsTable must be called
 * before the form loads. On load, the settings table is replaced by a copy, the stored font is
 * parsed into the picker and preview, and the list is filled from a working copy of the source
 * table. The toolbar buttons and the context-menu items share one set of handlers that add, edit,
 * delete or move entries, and each list item carries its DataRow in Tag. CommitChanges writes the
 * font string back, numbers the rows by list position and makes the working copy the table
 * returned by GetSourceTable.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data; 
using System.ComponentModel;

internal sealed class FontItemsForm : BaseForm
{
	#region Windows Form Designer generated code
    private System.ComponentModel.IContainer components = null;

	private ToolTipHelper toolTip;
	private FontPicker fontPicker;
	private System.Windows.Forms.Label lbl1;
	private FontPreview fontPreview;
	private System.Windows.Forms.ImageList toolImages;
	private System.Windows.Forms.ImageList listImages;
	private System.Windows.Forms.TabControl tc1;
	private System.Windows.Forms.TabPage ts1;
	private System.Windows.Forms.GroupBox gb4;
	private System.Windows.Forms.GroupBox gb3;
	private EntryListView entryList;
	private System.Windows.Forms.Panel pnl3;
	private System.Windows.Forms.ToolStrip tsc1;
	private System.Windows.Forms.ToolStripButton ts1_neu;
	private System.Windows.Forms.ToolStripButton ts1_edit;
	private System.Windows.Forms.ToolStripButton ts1_löschen;
	private System.Windows.Forms.ToolStripSeparator sep_reihenfolge;
	private System.Windows.Forms.ToolStripButton ts1_absteigend;
	private System.Windows.Forms.ToolStripButton ts1_aufsteigend;
	private System.Windows.Forms.ToolStripSeparator sep_neu;
	private System.Windows.Forms.ContextMenuStrip cms1;
	private System.Windows.Forms.ToolStripMenuItem tsmi1_neu;
	private System.Windows.Forms.ToolStripMenuItem tsmi1_edit;
	private System.Windows.Forms.ToolStripMenuItem tsmi1_löschen;
	private System.Windows.Forms.ToolStripSeparator tssep1;
	private System.Windows.Forms.ToolStripMenuItem tsmi_absteigend;
	private System.Windows.Forms.ToolStripMenuItem tsmi_aufsteigend;

    /// <summary>
    /// Wires one handler per action to both a toolbar button and the matching context-menu item, so
    /// the two always behave alike.
    /// </summary>
    public FontItemsForm() {
        InitializeComponent();
		this.Text = "Inhalt";
		// The picker offers whole point sizes 7 through 20.
		float[] schriftgrößen = new float[] { 7f, 8f, 9f, 10f, 11f, 12f, 13f, 14f, 15f, 16f, 17f, 18f, 19f, 20f };
		this.fontPicker.SetFontSizes(schriftgrößen);
		this.fontPreview.Caption = "Schriftart";
		this.entryList.Dock = System.Windows.Forms.DockStyle.Fill;
		this.entryList.Columns.Add("Name");
		this.entryList.Columns.Add("Inhalt");
		this.entryList.SmallImageList = this.listImages;
		this.entryList.ContextMenuStrip = this.cms1;
		this.fontPicker.AddFontChangedHandler(new ItemsFiller(this.OnFontChanged));
		this.Load += new EventHandler(this.OnFormLoad);
		// Images 0 to 4 of toolImages are new, edit, delete, up and down in that order; reordering
		// the image strip changes the icons on both the toolbar and the context menu.
		this.ts1_neu.Image = this.toolImages.Images[0];
		this.ts1_edit.Image = this.toolImages.Images[1];
		this.ts1_löschen.Image = this.toolImages.Images[2];
		this.ts1_absteigend.Image = this.toolImages.Images[3];
		this.ts1_aufsteigend.Image = this.toolImages.Images[4];
		this.ts1_neu.Click += new EventHandler(this.OnNewClick);
		this.ts1_edit.Click += new EventHandler(this.OnEditClick);
		this.ts1_löschen.Click += new EventHandler(this.OnDeleteClick);
		// The button named absteigend is wired to move the selection up, and aufsteigend to move
		// it down.
		this.ts1_absteigend.Click += new EventHandler(this.OnMoveUpClick);
		this.ts1_aufsteigend.Click += new EventHandler(this.OnMoveDownClick);
		this.tsmi1_neu.Image = this.toolImages.Images[0];
		this.tsmi1_edit.Image = this.toolImages.Images[1];
		this.tsmi1_löschen.Image = this.toolImages.Images[2];
		this.tsmi_absteigend.Image = this.toolImages.Images[3];
		this.tsmi_aufsteigend.Image = this.toolImages.Images[4];
		this.tsmi1_neu.Click += new EventHandler(this.OnNewClick);
		this.tsmi1_edit.Click += new EventHandler(this.OnEditClick);
		this.tsmi1_löschen.Click += new EventHandler(this.OnDeleteClick);
		this.tsmi_absteigend.Click += new EventHandler(this.OnMoveUpClick);
		this.tsmi_aufsteigend.Click += new EventHandler(this.OnMoveDownClick);
		// Edit and delete requests raised by the list itself take the same EditEntry and
		// DeleteEntry paths as the buttons.
		this.entryList.EditRequested += new ItemEventHandler(this.OnItemActivated);
		this.entryList.DeleteRequested += new ItemEventHandler(this.OnItemRemoving);
		this.entryList.SelectedIndexChanged += new EventHandler(this.OnSelectedIndexChanged);
    }

    /// <summary>
    /// The components container owns the two image lists and the context menu created with it, so
    /// disposing it releases them.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing) {
	        if (components != null) {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }
    #endregion

    private void InitializeComponent() {
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FontItemsForm));
		this.fontPreview = new FontPreview();
		this.fontPicker = new FontPicker();
		this.lbl1 = new System.Windows.Forms.Label();
		this.toolTip = new ToolTipHelper();
		this.toolImages = new System.Windows.Forms.ImageList(this.components);
		this.listImages = new System.Windows.Forms.ImageList(this.components);
		this.tc1 = new System.Windows.Forms.TabControl();
		this.ts1 = new System.Windows.Forms.TabPage();
		this.gb3 = new System.Windows.Forms.GroupBox();
		this.pnl3 = new System.Windows.Forms.Panel();
		this.entryList = new EntryListView();
		this.tsc1 = new System.Windows.Forms.ToolStrip();
		this.sep_neu = new System.Windows.Forms.ToolStripSeparator();
		this.ts1_neu = new System.Windows.Forms.ToolStripButton();
		this.ts1_edit = new System.Windows.Forms.ToolStripButton();
		this.ts1_löschen = new System.Windows.Forms.ToolStripButton();
		this.sep_reihenfolge = new System.Windows.Forms.ToolStripSeparator();
		this.ts1_absteigend = new System.Windows.Forms.ToolStripButton();
		this.ts1_aufsteigend = new System.Windows.Forms.ToolStripButton();
		this.gb4 = new System.Windows.Forms.GroupBox();
		this.cms1 = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.tsmi1_neu = new System.Windows.Forms.ToolStripMenuItem();
		this.tsmi1_edit = new System.Windows.Forms.ToolStripMenuItem();
		this.tsmi1_löschen = new System.Windows.Forms.ToolStripMenuItem();
		this.tssep1 = new System.Windows.Forms.ToolStripSeparator();
		this.tsmi_absteigend = new System.Windows.Forms.ToolStripMenuItem();
		this.tsmi_aufsteigend = new System.Windows.Forms.ToolStripMenuItem();
		this.tc1.SuspendLayout();
		this.ts1.SuspendLayout();
		this.gb3.SuspendLayout();
		this.pnl3.SuspendLayout();
		this.tsc1.SuspendLayout();
		this.gb4.SuspendLayout();
		this.cms1.SuspendLayout();
		this.SuspendLayout();
		this._HelpButton.Location = new System.Drawing.Point(406, 432);
		this._HelpButton.TabIndex = 3;
		this._OkButton.Location = new System.Drawing.Point(8, 432);
		this._OkButton.TabIndex = 2;
		this._Bottomline.Location = new System.Drawing.Point(4, 424);
		this._Bottomline.Size = new System.Drawing.Size(486, 2);
		this._Bottomline.TabIndex = 1;
		// 
		// fontPreview
		// 
		this.fontPreview.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
		this.fontPreview.SetTopColor(Color.Silver);
		this.fontPreview.SetInnerColor(System.Drawing.SystemColors.Window);
		this.fontPreview.SetLeftColor(Color.Silver);
		this.fontPreview.Location = new System.Drawing.Point(8, 64);
		this.fontPreview.Name = "se";
		this.fontPreview.SetRightColor(Color.Silver);
		this.fontPreview.SetBorderVisible(true);
		this.fontPreview.Size = new System.Drawing.Size(449, 60);
		this.fontPreview.SetFillColor(System.Drawing.SystemColors.Window);
		this.fontPreview.TabIndex = 5;
		this.fontPreview.Caption = "Welche Börsen sollen angezeigt werden?";
		this.fontPreview.SetBottomColor(Color.Silver);
		// 
		// fontPicker
		// 
		this.fontPicker.Anchor = ((AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
		this.fontPicker.ForeColor = System.Drawing.SystemColors.WindowText;
		this.fontPicker.Location = new System.Drawing.Point(8, 36);
		this.fontPicker.Name = "cd";
		this.fontPicker.SetFamilyName("Arial");
		this.fontPicker.SetFontSize(9F);
		this.fontPicker.Size = new System.Drawing.Size(449, 24);
		this.fontPicker.TabIndex = 4;
		// 
		// lbl1
		// 
		this.lbl1.Location = new System.Drawing.Point(8, 16);
		this.lbl1.Name = "lbl1";
		this.lbl1.Size = new System.Drawing.Size(116, 20);
		this.lbl1.TabIndex = 3;
		this.lbl1.Text = "Schriftart:";
		this.lbl1.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// toolTip
		// 
		this.toolTip.AutoPopDelay = 5000;
		this.toolTip.InitialDelay = 500;
		this.toolTip.ReshowDelay = 100;
		// 
		// toolImages
		// 
		this.toolImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("si.ImageStream")));
		this.toolImages.TransparentColor = Color.Transparent;
		this.toolImages.Images.SetKeyName(0, "");
		this.toolImages.Images.SetKeyName(1, "");
		this.toolImages.Images.SetKeyName(2, "");
		this.toolImages.Images.SetKeyName(3, "");
		this.toolImages.Images.SetKeyName(4, "");
		// 
		// listImages
		// 
		this.listImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("sj.ImageStream")));
		this.listImages.TransparentColor = Color.Transparent;
		this.listImages.Images.SetKeyName(0, "0");
		this.listImages.Images.SetKeyName(1, "");
		// 
		// tc1
		// 
		this.tc1.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Top) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
		this.tc1.Controls.Add(this.ts1);
		this.tc1.ItemSize = new System.Drawing.Size(42, 24);
		this.tc1.Location = new System.Drawing.Point(4, 4);
		this.tc1.Name = "tc1";
		this.tc1.SelectedIndex = 0;
		this.tc1.Size = new System.Drawing.Size(485, 416);
		this.tc1.TabIndex = 0;
		// 
		// ts1
		// 
		this.ts1.Controls.Add(this.gb3);
		this.ts1.Controls.Add(this.gb4);
		this.ts1.Location = new System.Drawing.Point(4, 28);
		this.ts1.Name = "ts1";
		this.ts1.Size = new System.Drawing.Size(477, 384);
		this.ts1.TabIndex = 0;
		this.ts1.Text = "Meldungen";
		this.ts1.UseVisualStyleBackColor = true;
		// 
		// gb3
		// 
		this.gb3.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
		this.gb3.Controls.Add(this.pnl3);
		this.gb3.Location = new System.Drawing.Point(4, 140);
		this.gb3.Name = "gb3";
		this.gb3.Size = new System.Drawing.Size(465, 234);
		this.gb3.TabIndex = 1;
		this.gb3.TabStop = false;
		this.gb3.Text = "Reihenfolge der Dateien";
		// 
		// pnl3
		// 
		this.pnl3.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
		this.pnl3.Controls.Add(this.entryList);
		this.pnl3.Controls.Add(this.tsc1);
		this.pnl3.Location = new System.Drawing.Point(8, 20);
		this.pnl3.Name = "pnl3";
		this.pnl3.Size = new System.Drawing.Size(450, 204);
		this.pnl3.TabIndex = 1;
		// 
		// entryList
		// 
		this.entryList.FullRowSelect = true;
		this.entryList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
		this.entryList.HideSelection = false;
		this.entryList.Location = new System.Drawing.Point(4, 28);
		this.entryList.MinimumColumnWidth = 70;
		this.entryList.MultiSelect = false;
		this.entryList.Name = "lv";
		this.entryList.Size = new System.Drawing.Size(212, 108);
		this.entryList.TabIndex = 0;
		this.entryList.UseCompatibleStateImageBehavior = false;
		this.entryList.View = System.Windows.Forms.View.Details;
		// 
		// tsc1
		// 
		this.tsc1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		this.tsc1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sep_neu,
            this.ts1_neu,
            this.ts1_edit,
            this.ts1_löschen,
            this.sep_reihenfolge,
            this.ts1_absteigend,
            this.ts1_aufsteigend});
		this.tsc1.Location = new System.Drawing.Point(0, 0);
		this.tsc1.Name = "tsc1";
		this.tsc1.Size = new System.Drawing.Size(450, 25);
		this.tsc1.TabIndex = 1;
		this.tsc1.Text = "toolStrip1";
		// 
		// sep_neu
		// 
		this.sep_neu.Name = "sep_neu";
		this.sep_neu.Size = new System.Drawing.Size(6, 25);
		// 
		// ts1_neu
		// 
		this.ts1_neu.Image = ((System.Drawing.Image)(resources.GetObject("ts1_neu.Image")));
		this.ts1_neu.ImageTransparentColor = Color.Magenta;
		this.ts1_neu.Name = "ts1_neu";
		this.ts1_neu.Size = new System.Drawing.Size(49, 22);
		this.ts1_neu.Text = "Neu";
		// 
		// ts1_edit
		// 
		this.ts1_edit.Image = ((System.Drawing.Image)(resources.GetObject("ts1_edit.Image")));
		this.ts1_edit.ImageTransparentColor = Color.Magenta;
		this.ts1_edit.Name = "ts1_edit";
		this.ts1_edit.Size = new System.Drawing.Size(49, 22);
		this.ts1_edit.Text = "Ändern";
		// 
		// ts1_löschen
		// 
		this.ts1_löschen.Image = ((System.Drawing.Image)(resources.GetObject("ts1_löschen.Image")));
		this.ts1_löschen.ImageTransparentColor = Color.Magenta;
		this.ts1_löschen.Name = "ts1_löschen";
		this.ts1_löschen.Size = new System.Drawing.Size(49, 22);
		this.ts1_löschen.Text = "Löschen";
		// 
		// sep_reihenfolge
		// 
		this.sep_reihenfolge.Name = "sep_reihenfolge";
		this.sep_reihenfolge.Size = new System.Drawing.Size(6, 25);
		// 
		// ts1_absteigend
		// 
		this.ts1_absteigend.Image = ((System.Drawing.Image)(resources.GetObject("ts1_absteigend.Image")));
		this.ts1_absteigend.ImageTransparentColor = Color.Magenta;
		this.ts1_absteigend.Name = "ts1_absteigend";
		this.ts1_absteigend.Size = new System.Drawing.Size(71, 22);
		this.ts1_absteigend.Text = "Absteigend";
		// 
		// ts1_aufsteigend
		// 
		this.ts1_aufsteigend.Image = ((System.Drawing.Image)(resources.GetObject("ts1_aufsteigend.Image")));
		this.ts1_aufsteigend.ImageTransparentColor = Color.Magenta;
		this.ts1_aufsteigend.Name = "ts1_aufsteigend";
		this.ts1_aufsteigend.Size = new System.Drawing.Size(71, 22);
		this.ts1_aufsteigend.Text = "Aufsteigend";
		// 
		// gb4
		// 
		this.gb4.Anchor = ((AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
		this.gb4.Controls.Add(this.lbl1);
		this.gb4.Controls.Add(this.fontPicker);
		this.gb4.Controls.Add(this.fontPreview);
		this.gb4.Location = new System.Drawing.Point(4, 4);
		this.gb4.Name = "gb4";
		this.gb4.Size = new System.Drawing.Size(465, 132);
		this.gb4.TabIndex = 0;
		this.gb4.TabStop = false;
		this.gb4.Text = "Darstellung im Vorschaubild";
		// 
		// cms1
		// 
		this.cms1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi1_neu,
            this.tsmi1_edit,
            this.tsmi1_löschen,
            this.tssep1,
            this.tsmi_absteigend,
            this.tsmi_aufsteigend});
		this.cms1.Name = "cms1";
		this.cms1.Size = new System.Drawing.Size(216, 120);
		// 
		// tsmi1_neu
		// 
		this.tsmi1_neu.Name = "tsmi1_neu";
		this.tsmi1_neu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
		this.tsmi1_neu.Size = new System.Drawing.Size(215, 22);
		this.tsmi1_neu.Text = "Neu (Einfügen)";
		// 
		// tsmi1_edit
		// 
		this.tsmi1_edit.Name = "tsmi1_edit";
		this.tsmi1_edit.ShortcutKeys = ((Keys)((Keys.Control | Keys.R)));
		this.tsmi1_edit.Size = new System.Drawing.Size(215, 22);
		this.tsmi1_edit.Text = "Auswahl ändern";
		// 
		// tsmi1_löschen
		// 
		this.tsmi1_löschen.Name = "tsmi1_löschen";
		this.tsmi1_löschen.ShortcutKeyDisplayString = "";
		this.tsmi1_löschen.Size = new System.Drawing.Size(215, 22);
		this.tsmi1_löschen.Text = "Auswahl löschen";
		// 
		// tssep1
		// 
		this.tssep1.Name = "tssep1";
		this.tssep1.Size = new System.Drawing.Size(212, 6);
		// 
		// tsmi_absteigend
		// 
		this.tsmi_absteigend.Name = "tsmi_absteigend";
		this.tsmi_absteigend.ShortcutKeys = ((Keys)((Keys.Control | Keys.Up)));
		this.tsmi_absteigend.Size = new System.Drawing.Size(215, 22);
		this.tsmi_absteigend.Text = "Ausgewählten nach oben";
		// 
		// tsmi_aufsteigend
		// 
		this.tsmi_aufsteigend.Name = "tsmi_aufsteigend";
		this.tsmi_aufsteigend.ShortcutKeys = ((Keys)((Keys.Control | Keys.Down)));
		this.tsmi_aufsteigend.Size = new System.Drawing.Size(215, 22);
		this.tsmi_aufsteigend.Text = "Ausgewählten nach unten";
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(494, 468);
		this.Controls.Add(this.tc1);
		HelpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TableOfContents);
		this.Name = "FontItemsForm";
		HelpProvider.SetShowHelp(this, true);
		this.Text = "FontItemsForm";
		this.Controls.SetChildIndex(this._OkButton, 0);
		this.Controls.SetChildIndex(this._HelpButton, 0);
		this.Controls.SetChildIndex(this._Bottomline, 0);
		this.Controls.SetChildIndex(this.tc1, 0);
		this.tc1.ResumeLayout(false);
		this.ts1.ResumeLayout(false);
		this.gb3.ResumeLayout(false);
		this.pnl3.ResumeLayout(false);
		this.pnl3.PerformLayout();
		this.tsc1.ResumeLayout(false);
		this.tsc1.PerformLayout();
		this.gb4.ResumeLayout(false);
		this.cms1.ResumeLayout(false);
		this.ResumeLayout(false);
	}

	/// <summary>
	/// The table passed in by the caller; once CommitChanges runs, it refers to the edited working
	/// copy instead.
	/// </summary>
	private System.Data.DataTable sourceTable;

    internal System.Data.DataTable GetSourceTable() {
        return this.sourceTable;
    }

	/// <summary>
	/// Holds the caller's table until load, then a private copy of it; row 0 carries the font
	/// column.
	/// </summary>
	private System.Data.DataTable settingsTable;
	/// <summary>
	/// Working copy of the source table that the list edits; its rows are the Tag values of the
	/// list items.
	/// </summary>
	private System.Data.DataTable workTable;

    internal void SetSourceTable(System.Data.DataTable value) {
        this.sourceTable = value;
        // Edits go to this copy, so the caller's table stays untouched until CommitChanges hands
        // the copy back; a null value throws here.
        this.workTable = this.sourceTable.Copy();
    }

	internal System.Data.DataTable GetSettingsTable() {
		return this.settingsTable;
	}

	internal void SetSettingsTable(System.Data.DataTable value) {
		this.settingsTable = value;
	}

	/// <summary>
	/// Always writes to row 0, so an empty settings table makes this throw.
	/// </summary>
	private void SetSettingsValue(string column, object value) {
		this.GetSettingsTable().Rows[0][column] = value;
	}

	/// <summary>
	/// Copying the settings table first means the later SaveFont writes never touch the caller's
	/// table. FillList must run before UpdateButtons, because the button state depends on the list
	/// selection. Any failure is shown as a message instead of escaping the Load event.
	/// </summary>
	private void OnFormLoad(object sender, EventArgs e) {
		if (this.DesignMode) {
			return;
		}
		try {
			this.settingsTable = this.GetSettingsTable().Copy();
			this.LoadFont();
			this.FillList();
			this.UpdateButtons();
		}
		catch (Exception ex) {
			MessageHelper.Show(this, ex);
		}
	}

	/// <summary>
	/// Only changes coming from the picker update the preview font; the cursor is reset in finally
	/// even if building the font fails.
	/// </summary>
	private void OnFontChanged(object sender, FontChangedEventArgs e) {
		try {
			this.Cursor = Cursors.WaitCursor;
			if (sender == this.fontPicker) {
				this.fontPreview.Font = e.GetFont();
			}
		}
		catch (Exception ex) {
			MessageHelper.Show(this, ex);
		}
		finally {
			this.Cursor = Cursors.Default;
		}
	}

	private void OnItemActivated(object sender, ItemEventArgs e) {
		try {
			this.EditEntry();
		}
		catch (Exception ex) {
			MessageHelper.Show(this, ex);
		}
	}

	private void OnItemRemoving(object sender, ItemEventArgs e) {
		try {
			this.DeleteEntry();
		}
		catch (Exception ex) {
			MessageHelper.Show(this, ex);
		}
	}

	private void OnSelectedIndexChanged(object sender, EventArgs e) {
		try {
			this.UpdateButtons();
		}
		catch (Exception ex) {
			MessageHelper.Show(this, ex);
		}
	}

	private void OnNewClick(object sender, EventArgs e) {
		try {
			this.AddEntry();
		}
		catch (Exception ex) {
			MessageHelper.Show(this, ex);
		}
	}

	private void OnEditClick(object sender, EventArgs e) {
		try {
			this.EditEntry();
		}
		catch (Exception ex) {
			MessageHelper.Show(this, ex);
		}
	}

	private void OnDeleteClick(object sender, EventArgs e) {
		try {
			this.DeleteEntry();
		}
		catch (Exception ex) {
			MessageHelper.Show(this, ex);
		}
	}

	/// <summary>
	/// Items keep their DataRow Tags while moving, so the new position is what CommitChanges later
	/// stores as the order value.
	/// </summary>
	private void OnMoveUpClick(object sender, EventArgs e) {
		try {
			this.entryList.MoveSelectedItemsUp();
		}
		catch (Exception ex) {
			MessageHelper.Show(this, ex);
		}
	}

	private void OnMoveDownClick(object sender, EventArgs e) {
		try {
			this.entryList.MoveSelectedItemsDown();
		}
		catch (Exception ex) {
			MessageHelper.Show(this, ex);
		}
	}

	/// <summary>
	/// Parses the stored font text with FontConverter; for example "Arial, 9pt" sets the family
	/// Arial and size 9 in the picker and also becomes the preview font. Unparsable text throws,
	/// and OnFormLoad catches it.
	/// </summary>
	private void LoadFont() {
		System.Data.DataRow row = this.GetSettingsTable().Rows[0];
		string fontText = Convert.ToString(row[WindowSettingsSchema.FontColumn]);
		FontConverter converter = new FontConverter();
		Font font = (Font)converter.ConvertFromString(fontText);
		this.fontPicker.SetFamilyName(font.Name);
		this.fontPicker.SetFontSize(font.Size);
		this.fontPreview.Font = font;
	}

	/// <summary>
	/// Reverse of LoadFont: converts the picker's font to text and stores it in row 0 of the
	/// settings copy.
	/// </summary>
	private void SaveFont() {
		Font font = this.fontPicker.GetSelectedFont();
		FontConverter converter = new FontConverter();
		string fontText = converter.ConvertToString(font);
		this.SetSettingsValue(WindowSettingsSchema.FontColumn, fontText);
	}

	/// <summary>
	/// EndUpdate sits in finally so the list resumes drawing even if filling fails partway.
	/// </summary>
	private void FillList() {
		try {
			this.entryList.BeginUpdate();
			this.entryList.Items.Clear();
			// Rows come sorted by the order column, so the list shows the order last saved by
			// CommitChanges.
			foreach (DataRow row in this.workTable.Select(string.Empty, WindowSettingsSchema.OrderColumn)) {
				// Each item keeps its row in Tag, so later edits and the order numbering write
				// straight into workTable.
				string name = row[WindowSettingsSchema.CategoryColumn].ToString();
				string path = row[WindowSettingsSchema.ValueColumn].ToString();
				ListViewItem item = this.entryList.AddItem(false, new string[] { name, path });
				item.Tag = row;
				item.ImageKey = "0";
			}
			// Columns are sized to fit their header text.
			this.entryList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
		}
		finally {
			this.entryList.EndUpdate();
		}
	}

	/// <summary>
	/// The dialog starts with an empty name and path; Cancel returns before any row is created.
	/// </summary>
	private void AddEntry() {
		try {
			string name = string.Empty;
			string path = string.Empty;
			using (FolderPickerForm dialog = new FolderPickerForm()) {
				dialog.Text = "neu";
				dialog.NameText = name;
				dialog.PathText = path;
				if (System.Windows.Forms.DialogResult.Cancel == dialog.ShowDialog(this)) {
					return;
				}
				name = dialog.NameText;
				path = dialog.PathText;
			}
			this.entryList.BeginUpdate();
			// The new row gets no order value here; CommitChanges assigns one from its list position
			// on save.
			System.Data.DataRow row = this.workTable.NewRow();
			row[WindowSettingsSchema.CategoryColumn] = name;
			row[WindowSettingsSchema.ValueColumn] = path;
			// The row joins workTable at once, so it is part of the table that CommitChanges hands
			// back; the new item is then selected and focused.
			this.workTable.Rows.Add(row);
			ListViewItem item = this.entryList.AddItem(true, new string[] { name, path });
			item.Selected = true;
			item.Focused = true;
			item.Tag = row;
			item.ImageKey = "0";
		}
		finally {
			this.entryList.EndUpdate();
		}
	}

	/// <summary>
	/// With MultiSelect off, the first selected item is the only one. The row changes only after
	/// OK, so Cancel leaves both the row and the list text untouched.
	/// </summary>
	private void EditEntry() {
		if (this.entryList.SelectedItems.Count == 0) {
			return;
		}
		try {
			ListViewItem item = this.entryList.SelectedItems[0];
			DataRow row = (DataRow)item.Tag;
			string name = row[WindowSettingsSchema.CategoryColumn].ToString();
			string path = row[WindowSettingsSchema.ValueColumn].ToString();
			using (FolderPickerForm dialog = new FolderPickerForm()) {
				dialog.Text = "ändern";
				dialog.NameText = name;
				dialog.PathText = path;
				if (System.Windows.Forms.DialogResult.Cancel == dialog.ShowDialog(this)) {
					return;
				}
				name = dialog.NameText;
				path = dialog.PathText;
			}
			row[WindowSettingsSchema.CategoryColumn] = name;
			row[WindowSettingsSchema.ValueColumn] = path;
			this.entryList.BeginUpdate();
			this.entryList.UpdateItemText(item, new string[] { name, path });
			item.ImageKey = "0";
		}
		finally {
			this.entryList.EndUpdate();
		}
	}

	/// <summary>
	/// Removes the selected item from the list through the list control.
	/// </summary>
	private void DeleteEntry() {
		if (this.entryList.SelectedItems.Count == 0) {
			return;
		}
		try {
			this.entryList.BeginUpdate();
			ListViewItem item = this.entryList.SelectedItems[0];
			this.entryList.RemoveItem(item, true);
		}
		finally {
			this.entryList.EndUpdate();
		}
	}

	/// <summary>
	/// Edit, delete and move actions are enabled only while an item is selected; the new action is
	/// never disabled here.
	/// </summary>
	private void UpdateButtons() {
		if (this.entryList.SelectedItems.Count == 0) {
			this.ts1_edit.Enabled = false;
			this.ts1_löschen.Enabled = false;
			this.ts1_absteigend.Enabled = false;
			this.ts1_aufsteigend.Enabled = false;
			this.tsmi1_edit.Enabled = false;
			this.tsmi1_löschen.Enabled = false;
			this.tsmi_absteigend.Enabled = false;
			this.tsmi_aufsteigend.Enabled = false;
			return;
		}
		this.ts1_edit.Enabled = true;
		this.ts1_löschen.Enabled = true;
		this.ts1_absteigend.Enabled = true;
		this.ts1_aufsteigend.Enabled = true;
		this.tsmi1_edit.Enabled = true;
		this.tsmi1_löschen.Enabled = true;
		this.tsmi_absteigend.Enabled = true;
		this.tsmi_aufsteigend.Enabled = true;
	}

	/// <summary>
	/// Order values follow list position from 0. For example, with items A, B, C, moving C up twice
	/// gives C, A, B, so C gets 0, A gets 1 and B gets 2, and FillList shows that order the next
	/// time it runs.
	/// </summary>
	protected override bool CommitChanges() {
		this.SaveFont();
		for (int i = 0; i < this.entryList.Items.Count; i++) {
			ListViewItem item = this.entryList.Items[i];
			System.Data.DataRow row = (DataRow)item.Tag;
			row[WindowSettingsSchema.OrderColumn] = i;
		}
		// From here on, GetSourceTable returns the edited copy rather than the caller's table.
		this.sourceTable = this.workTable;
		return base.CommitChanges();
	}

}
