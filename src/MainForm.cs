/*
 * Owns the profile DataSet for the life of the window. LoadProfile builds the set before the form
 * exists. Each settings item opens a dialog on two of its tables, and on OK the returned tables
 * replace the originals by name. Print items go to a PrintSetupComponent whose header, note and
 * footer start as the app name, the profile path and the time the window opened. On close, the
 * whole set is written back with its schema to the same path, creating the folder if needed.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Holds the profile and opens the dialogs that edit it; the profile is written back, with its
/// schema, when the window closes.
/// </summary>
internal sealed class MainForm : Form
{
	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.MenuStrip menu;
	private System.Windows.Forms.ToolStripMenuItem settingsMenu;
	private System.Windows.Forms.ToolStripMenuItem textMarkerItem;
	private System.Windows.Forms.ToolStripMenuItem fontItem;
	private System.Windows.Forms.ToolStripMenuItem printMenu;
	private System.Windows.Forms.ToolStripMenuItem nameItem;
	private System.Windows.Forms.ToolStripMenuItem printSetupItem;
	private System.Windows.Forms.ToolStripMenuItem printItem;
	private PrintSetupComponent printSetup;
	private DataSet profile;
	private string profilePath;

	internal MainForm(DataSet profile, string profilePath) {
		InitializeComponent();
		this.profile = profile;
		this.profilePath = profilePath;
		this.Text = FileDialogs.AppName + " - " + profilePath;
		this.printSetup.SetHeaderText(FileDialogs.AppName);
		this.printSetup.SetNote(profilePath);
		// Records when the window opened, not when the page is printed.
		this.printSetup.SetFooterText(DateTime.Now.ToString());
	}

	protected override void Dispose(bool disposing) {
		if (disposing) {
			if (components != null) {
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent() {
		this.components = new System.ComponentModel.Container();
		this.menu = new System.Windows.Forms.MenuStrip();
		this.settingsMenu = new System.Windows.Forms.ToolStripMenuItem();
		this.textMarkerItem = new System.Windows.Forms.ToolStripMenuItem();
		this.fontItem = new System.Windows.Forms.ToolStripMenuItem();
		this.printMenu = new System.Windows.Forms.ToolStripMenuItem();
		this.nameItem = new System.Windows.Forms.ToolStripMenuItem();
		this.printSetupItem = new System.Windows.Forms.ToolStripMenuItem();
		this.printItem = new System.Windows.Forms.ToolStripMenuItem();
		this.printSetup = new PrintSetupComponent();
		this.components.Add(this.printSetup);
		this.menu.SuspendLayout();
		this.SuspendLayout();
		// 
		// menu
		// 
		this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsMenu,
            this.printMenu});
		this.menu.Location = new System.Drawing.Point(0, 0);
		this.menu.Name = "menu";
		this.menu.Size = new System.Drawing.Size(480, 24);
		this.menu.TabIndex = 0;
		// 
		// settingsMenu
		// 
		this.settingsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.textMarkerItem,
            this.fontItem});
		this.settingsMenu.Name = "settingsMenu";
		this.settingsMenu.Text = "Settings";
		// 
		// textMarkerItem
		// 
		this.textMarkerItem.Name = "textMarkerItem";
		this.textMarkerItem.Text = "Text markers...";
		this.textMarkerItem.Click += new System.EventHandler(this.OnTextMarkerClick);
		// 
		// fontItem
		// 
		this.fontItem.Name = "fontItem";
		this.fontItem.Text = "Font and order...";
		this.fontItem.Click += new System.EventHandler(this.OnFontClick);
		// 
		// printMenu
		// 
		this.printMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nameItem,
            this.printSetupItem,
            this.printItem});
		this.printMenu.Name = "printMenu";
		this.printMenu.Text = "Print";
		// 
		// nameItem
		// 
		this.nameItem.Name = "nameItem";
		this.nameItem.Text = "Document name...";
		this.nameItem.Click += new System.EventHandler(this.OnNameClick);
		// 
		// printSetupItem
		// 
		this.printSetupItem.Name = "printSetupItem";
		this.printSetupItem.Text = "Print setup...";
		this.printSetupItem.Click += new System.EventHandler(this.OnPrintSetupClick);
		// 
		// printItem
		// 
		this.printItem.Name = "printItem";
		this.printItem.Text = "Print";
		this.printItem.Click += new System.EventHandler(this.OnPrintClick);
		// 
		// MainForm
		// 
		this.ClientSize = new System.Drawing.Size(480, 200);
		this.Controls.Add(this.menu);
		this.MainMenuStrip = this.menu;
		this.Name = "MainForm";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.menu.ResumeLayout(false);
		this.menu.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	/// <summary>
	/// Reads the profile file and completes it when it fails the check; without a file, a new
	/// profile is made.
	/// </summary>
	internal static DataSet LoadProfile(string path) {
		// A missing file yields a fresh set from WindowSettingsSchema; a file that exists but
		// fails to parse throws from ReadXml to the caller.
		if (!File.Exists(path)) {
			return WindowSettingsSchema.CreateSettingsSet();
		}
		DataSet profile = new DataSet();
		profile.ReadXml(path);
		// A set that fails ValidateSettings is replaced by whatever MergeWithDefaults returns.
		if (!WindowSettingsSchema.ValidateSettings(profile)) {
			profile = WindowSettingsSchema.MergeWithDefaults(profile);
		}
		return profile;
	}

	protected override void OnFormClosed(FormClosedEventArgs e) {
		base.OnFormClosed(e);
		// GetFullPath comes first, so a bare file name still yields a folder; CreateDirectory does
		// nothing when the folder already exists.
		string folder = Path.GetDirectoryName(Path.GetFullPath(this.profilePath));
		Directory.CreateDirectory(folder);
		// Writing the schema with the data keeps column types for the next ReadXml.
		this.profile.WriteXml(this.profilePath, XmlWriteMode.WriteSchema);
	}

	/// <summary>
	/// Puts an edited table into the profile in place of the table of the same name.
	/// </summary>
	private void ReplaceTable(DataTable table) {
		// Removal by name comes first because a DataSet cannot hold two tables with one name; Add
		// also fails if the table still belongs to another DataSet.
		this.profile.Tables.Remove(table.TableName);
		this.profile.Tables.Add(table);
	}

	private void OnTextMarkerClick(object sender, EventArgs e) {
		try {
			using (WordListForm dialog = new WordListForm()) {
				dialog.SetLeftSource(this.profile.Tables[FileDialogs.RuleTable]);
				dialog.SetRightSource(this.profile.Tables[FileDialogs.VersionTable]);
				// The tables are swapped only on OK; cancelling leaves the profile untouched.
				if (dialog.ShowDialog(this) == DialogResult.OK) {
					this.ReplaceTable(dialog.GetLeftSource());
					this.ReplaceTable(dialog.GetRightSource());
				}
			}
		}
		catch (Exception ex) {
			MessageHelper.Show(this, ex);
		}
	}

	private void OnFontClick(object sender, EventArgs e) {
		try {
			using (FontItemsForm dialog = new FontItemsForm()) {
				dialog.SetSourceTable(this.profile.Tables[FileDialogs.CategoryTable]);
				dialog.SetSettingsTable(this.profile.Tables[FileDialogs.GrammarTable]);
				if (dialog.ShowDialog(this) == DialogResult.OK) {
					this.ReplaceTable(dialog.GetSourceTable());
					this.ReplaceTable(dialog.GetSettingsTable());
				}
			}
		}
		catch (Exception ex) {
			MessageHelper.Show(this, ex);
		}
	}

	private void OnNameClick(object sender, EventArgs e) {
		try {
			using (NameInputForm dialog = new NameInputForm()) {
				dialog.SetText(this.printSetup.GetDocumentName());
				if (dialog.ShowDialog(this) == DialogResult.OK) {
					this.printSetup.SetDocumentName(dialog.GetText());
					// The new name also becomes the header text, replacing the app name set in the
					// constructor.
					this.printSetup.SetHeaderText(dialog.GetText());
				}
			}
		}
		catch (Exception ex) {
			MessageHelper.Show(this, ex);
		}
	}

	private void OnPrintSetupClick(object sender, EventArgs e) {
		try {
			this.printSetup.ShowPrintDialogFor(this);
		}
		catch (Exception ex) {
			MessageHelper.Show(this, ex);
		}
	}

	private void OnPrintClick(object sender, EventArgs e) {
		try {
			this.printSetup.PrintNow();
		}
		catch (Exception ex) {
			MessageHelper.Show(this, ex);
		}
	}
}
