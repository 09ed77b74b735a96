/*
 * Small dialog with a single text box for a name. Callers set and read the text through SetText
 * and GetText, and CommitChanges refuses an empty box with an error message and returns false.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

public sealed class NameInputForm : BaseForm
{
	#region Windows Form Designer generated code
    private System.ComponentModel.IContainer components = null;

    public NameInputForm() {
        InitializeComponent();
    }	
	protected override void Dispose( bool disposing ) {
		if( disposing ) {
	        if (components != null) {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
	}
 	#endregion

	private System.Windows.Forms.Label lbl;
	private System.Windows.Forms.TextBox txt;
	
	private string nameText;
	 
    private void InitializeComponent() {
		this.lbl = new System.Windows.Forms.Label();
		this.txt = new System.Windows.Forms.TextBox();
		this.SuspendLayout();
		this._HelpButton.Location = new System.Drawing.Point(161, 58);
		this._HelpButton.TabIndex = 7;
		this._OkButton.Location = new System.Drawing.Point(8, 58);
		this._OkButton.TabIndex = 6;
		this._Bottomline.Location = new System.Drawing.Point(4, 50);
		this._Bottomline.Size = new System.Drawing.Size(241, 2);
		this._Bottomline.TabIndex = 5;
		// 
		// lbl
		// 
		this.lbl.Anchor = ((AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
		this.lbl.Location = new System.Drawing.Point(8, 4);
		this.lbl.Name = "lbl";
		this.lbl.Size = new System.Drawing.Size(233, 20);
		this.lbl.TabIndex = 0;
		this.lbl.Text = "Name:";
		this.lbl.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// txt
		// 
		this.txt.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
		this.txt.Location = new System.Drawing.Point(8, 24);
		this.txt.Name = "txt";
		this.txt.Size = new System.Drawing.Size(233, 19);
		this.txt.TabIndex = 1;
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(249, 94);
		this.Controls.Add(this.lbl);
		this.Controls.Add(this.txt);
		HelpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TableOfContents);
		this.Name = "NameInputForm";
		HelpProvider.SetShowHelp(this, true);
		this.Text = "NameInputForm";
		this.Controls.SetChildIndex(this.txt, 0);
		this.Controls.SetChildIndex(this.lbl, 0);
		this.Controls.SetChildIndex(this._OkButton, 0);
		this.Controls.SetChildIndex(this._HelpButton, 0);
		this.Controls.SetChildIndex(this._Bottomline, 0);
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	internal string GetText() {
		nameText = txt.Text;
		return nameText;
	}

	internal void SetText(string value) {
		nameText = value;
		txt.Text = nameText;
	}

	/// <summary>
	/// Only zero-length text is rejected; a name made of spaces still reaches the base commit.
	/// </summary>
	protected override bool CommitChanges() {
		if (txt.Text.Length == 0) {
			MessageHelper.ErrorMessageBox(this, "Name darf nicht leer sein.");
			return false;
		}
		return base.CommitChanges();
	}
}
