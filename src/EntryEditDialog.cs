/*
 * Lets the user edit a text-marker list's file name and write mode, using BaseForm's OK and help
 * buttons. The constructor fills the mode list after InitializeComponent has created the combo
 * box, so index 0 and 1 are the two mode strings. GetWriteMode and SetWriteMode pass that index
 * through unchanged.
 */
using System;
using System.Windows.Forms;

#region class EntryEditDialog
/// <summary>
/// Asks the name and write mode of a text-marker list.
/// </summary>
internal sealed class EntryEditDialog : BaseForm
{
	#region Fields
	private System.ComponentModel.IContainer components = null;
	private Label		_NameLabel;
	private TextBox		_NameTextBox;
	private Label		_ModeLabel;
	private ComboBox	_ModeComboBox;
	#endregion

	#region Constructor
	public EntryEditDialog()
	{
		InitializeComponent();
		_ModeComboBox.Items.Add( TextMarkerResources.WriteModeOverwrite );
		_ModeComboBox.Items.Add( TextMarkerResources.WriteModeAppend );
		_ModeComboBox.SelectedIndex = 0;
	}
	#endregion

	#region Properties
	internal string GetFileName()
	{
		return _NameTextBox.Text;
	}

	internal void SetFileName( string value )
	{
		_NameTextBox.Text = value;
	}

	internal int GetWriteMode()
	{
		return _ModeComboBox.SelectedIndex;
	}

	internal void SetWriteMode( int value )
	{
		// Only 0 and 1 select a mode here; -1 clears the selection, and a larger value makes the
		// combo box throw ArgumentOutOfRangeException.
		_ModeComboBox.SelectedIndex = value;
	}
	#endregion

	#region Dispose
	protected override void Dispose( bool disposing )
	{
		if ( disposing && ( components != null ) )
		{
			components.Dispose();
		}
		base.Dispose( disposing );
	}
	#endregion

	#region Designer generated code
	private void InitializeComponent()
	{
		this._NameLabel = new System.Windows.Forms.Label();
		this._NameTextBox = new System.Windows.Forms.TextBox();
		this._ModeLabel = new System.Windows.Forms.Label();
		this._ModeComboBox = new System.Windows.Forms.ComboBox();
		this.SuspendLayout();
		// 
		// _HelpButton
		// 
		this._HelpButton.Location = new System.Drawing.Point( 201, 106 );
		this._HelpButton.TabIndex = 6;
		// 
		// _OkButton
		// 
		this._OkButton.Location = new System.Drawing.Point( 8, 106 );
		this._OkButton.TabIndex = 5;
		// 
		// _Bottomline
		// 
		this._Bottomline.Location = new System.Drawing.Point( 4, 98 );
		this._Bottomline.Size = new System.Drawing.Size( 281, 2 );
		this._Bottomline.TabIndex = 4;
		// 
		// _NameLabel
		// 
		this._NameLabel.Location = new System.Drawing.Point( 8, 4 );
		this._NameLabel.Name = "_NameLabel";
		this._NameLabel.Size = new System.Drawing.Size( 273, 20 );
		this._NameLabel.TabIndex = 0;
		this._NameLabel.Text = TextMarkerResources.FileName;
		this._NameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// _NameTextBox
		// 
		this._NameTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
					| System.Windows.Forms.AnchorStyles.Right;
		this._NameTextBox.Location = new System.Drawing.Point( 8, 24 );
		this._NameTextBox.Name = "_NameTextBox";
		this._NameTextBox.Size = new System.Drawing.Size( 273, 19 );
		this._NameTextBox.TabIndex = 1;
		// 
		// _ModeLabel
		// 
		this._ModeLabel.Location = new System.Drawing.Point( 8, 48 );
		this._ModeLabel.Name = "_ModeLabel";
		this._ModeLabel.Size = new System.Drawing.Size( 273, 20 );
		this._ModeLabel.TabIndex = 2;
		this._ModeLabel.Text = TextMarkerResources.WriteMode;
		this._ModeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// _ModeComboBox
		// 
		this._ModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this._ModeComboBox.Location = new System.Drawing.Point( 8, 68 );
		this._ModeComboBox.Name = "_ModeComboBox";
		this._ModeComboBox.Size = new System.Drawing.Size( 160, 20 );
		this._ModeComboBox.TabIndex = 3;
		// 
		// EntryEditDialog
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size( 289, 142 );
		this.Controls.Add( this._NameLabel );
		this.Controls.Add( this._NameTextBox );
		this.Controls.Add( this._ModeLabel );
		this.Controls.Add( this._ModeComboBox );
		HelpProvider.SetHelpNavigator( this, System.Windows.Forms.HelpNavigator.TableOfContents );
		this.Name = "EntryEditDialog";
		HelpProvider.SetShowHelp( this, true );
		this.Text = "EntryEditDialog";
		this.ResumeLayout( false );
		this.PerformLayout();
	}
	#endregion
}
#endregion
