/*
 * Lets the user edit an entry's name and folder through NameText and PathText; the caller sets
 * both before showing it and reads them afterwards. The browse button opens a folder browser that
 * starts at the typed path and copies the choice back only on OK. Any exception is shown by
 * MessageHelper instead of escaping the click handler.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// Asks an entry's name and folder.
/// </summary>
internal sealed class FolderPickerForm : BaseForm
{
	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.Label nameLabel;
	private System.Windows.Forms.TextBox nameBox;
	private System.Windows.Forms.Label pathLabel;
	private System.Windows.Forms.TextBox pathBox;
	private System.Windows.Forms.Button browseButton;

	public FolderPickerForm() {
		InitializeComponent();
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
		this.nameLabel = new System.Windows.Forms.Label();
		this.nameBox = new System.Windows.Forms.TextBox();
		this.pathLabel = new System.Windows.Forms.Label();
		this.pathBox = new System.Windows.Forms.TextBox();
		this.browseButton = new System.Windows.Forms.Button();
		this.SuspendLayout();
		this._HelpButton.Location = new System.Drawing.Point(281, 106);
		this._HelpButton.TabIndex = 7;
		this._OkButton.Location = new System.Drawing.Point(8, 106);
		this._OkButton.TabIndex = 6;
		this._Bottomline.Location = new System.Drawing.Point(4, 98);
		this._Bottomline.Size = new System.Drawing.Size(361, 2);
		this._Bottomline.TabIndex = 5;
		// 
		// nameLabel
		// 
		this.nameLabel.Location = new System.Drawing.Point(8, 4);
		this.nameLabel.Name = "nameLabel";
		this.nameLabel.Size = new System.Drawing.Size(353, 20);
		this.nameLabel.TabIndex = 0;
		this.nameLabel.Text = "Name:";
		this.nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// nameBox
		// 
		this.nameBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
		this.nameBox.Location = new System.Drawing.Point(8, 24);
		this.nameBox.Name = "nameBox";
		this.nameBox.Size = new System.Drawing.Size(353, 19);
		this.nameBox.TabIndex = 1;
		// 
		// pathLabel
		// 
		this.pathLabel.Location = new System.Drawing.Point(8, 48);
		this.pathLabel.Name = "pathLabel";
		this.pathLabel.Size = new System.Drawing.Size(353, 20);
		this.pathLabel.TabIndex = 2;
		this.pathLabel.Text = "Ordner:";
		this.pathLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// pathBox
		// 
		this.pathBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
		this.pathBox.Location = new System.Drawing.Point(8, 68);
		this.pathBox.Name = "pathBox";
		this.pathBox.Size = new System.Drawing.Size(321, 19);
		this.pathBox.TabIndex = 3;
		// 
		// browseButton
		// 
		this.browseButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
		this.browseButton.Location = new System.Drawing.Point(333, 66);
		this.browseButton.Name = "browseButton";
		this.browseButton.Size = new System.Drawing.Size(28, 23);
		this.browseButton.TabIndex = 4;
		this.browseButton.Text = "...";
		this.browseButton.Click += new System.EventHandler(this.BrowseButton_Click);
		// 
		// FolderPickerForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(369, 142);
		this.Controls.Add(this.nameLabel);
		this.Controls.Add(this.nameBox);
		this.Controls.Add(this.pathLabel);
		this.Controls.Add(this.pathBox);
		this.Controls.Add(this.browseButton);
		HelpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TableOfContents);
		this.Name = "FolderPickerForm";
		HelpProvider.SetShowHelp(this, true);
		this.Text = "FolderPickerForm";
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	internal string NameText {
		get { return this.nameBox.Text; }
		set { this.nameBox.Text = value; }
	}

	internal string PathText {
		get { return this.pathBox.Text; }
		set { this.pathBox.Text = value; }
	}

	private void BrowseButton_Click(object sender, EventArgs e) {
		try {
			using (FolderBrowserDialog dialog = new FolderBrowserDialog()) {
				dialog.SelectedPath = this.pathBox.Text;
				if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
					this.pathBox.Text = dialog.SelectedPath;
				}
			}
		}
		catch (Exception ex) {
			MessageHelper.Show(this, ex);
		}
	}
}
