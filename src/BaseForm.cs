/*
 * Gives dialogs a shared frame of OK and Help buttons with a sunken divider, all anchored to the
 * bottom edge so they follow resizing. OK closes with DialogResult.OK only when the overridable
 * CommitChanges returns true. Help raises the same help request as F1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The dialogs' base: OK button, Help button and the line above them. OK closes the dialog only
/// when <see cref="CommitChanges"/> accepts the input.
/// </summary>
public class BaseForm : Form
{
	protected System.Windows.Forms.Button _OkButton;
	protected System.Windows.Forms.Button _HelpButton;
	protected System.Windows.Forms.Label _Bottomline;
	protected System.Windows.Forms.HelpProvider HelpProvider;

	public BaseForm() {
		InitializeComponent();
		// This must run after InitializeComponent, which creates the provider; the help file is
		// looked up beside the executable.
		this.HelpProvider.HelpNamespace = System.IO.Path.Combine(Application.StartupPath, "Settings.html");
	}

	private void InitializeComponent() {
		this._OkButton = new System.Windows.Forms.Button();
		this._HelpButton = new System.Windows.Forms.Button();
		this._Bottomline = new System.Windows.Forms.Label();
		this.HelpProvider = new System.Windows.Forms.HelpProvider();
		this.SuspendLayout();
		// 
		// _OkButton
		// 
		this._OkButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
		this._OkButton.Location = new System.Drawing.Point(8, 266);
		this._OkButton.Name = "_OkButton";
		this._OkButton.Size = new System.Drawing.Size(80, 24);
		this._OkButton.TabIndex = 1;
		this._OkButton.Text = "OK";
		this._OkButton.Click += new EventHandler(this.OkButton_Click);
		// 
		// _HelpButton
		// 
		this._HelpButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this._HelpButton.Location = new System.Drawing.Point(204, 266);
		this._HelpButton.Name = "_HelpButton";
		this._HelpButton.Size = new System.Drawing.Size(80, 24);
		this._HelpButton.TabIndex = 2;
		this._HelpButton.Text = "Help";
		this._HelpButton.Click += new EventHandler(this.HelpButton_Click);
		// 
		// _Bottomline
		// 
		this._Bottomline.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this._Bottomline.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this._Bottomline.Location = new System.Drawing.Point(4, 258);
		this._Bottomline.Name = "_Bottomline";
		this._Bottomline.Size = new System.Drawing.Size(284, 2);
		this._Bottomline.TabIndex = 0;
		// 
		// BaseForm
		// 
		this.ClientSize = new System.Drawing.Size(292, 298);
		this.Controls.Add(this._Bottomline);
		this.Controls.Add(this._OkButton);
		this.Controls.Add(this._HelpButton);
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "BaseForm";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.ResumeLayout(false);
	}

	/// <summary>
	/// Takes over the dialog's input; returning false keeps the dialog open.
	/// </summary>
	protected virtual bool CommitChanges() {
		return true;
	}

	private void OkButton_Click(object sender, EventArgs e) {
		// A false result leaves DialogResult unset, so the dialog stays open with its input
		// intact.
		if (CommitChanges()) {
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}
	}

	private void HelpButton_Click(object sender, EventArgs e) {
		// Raised on the form as F1 raises it, so the help provider answers both alike.
		this.OnHelpRequested(new HelpEventArgs(Control.MousePosition));
	}
}
