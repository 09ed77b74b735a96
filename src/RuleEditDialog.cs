/*
 * Edits one text-marker rule in a modal form. Callers fill it through the Set methods before
 * showing it and read the result back through the Get methods. The category is the combo box index
 * plus one. Changing the category switches which text boxes are enabled. Both colours are stored
 * as text, and each has a swatch that shows the parsed colour, or the system Control colour when
 * the text parses to Color.Empty. The colour buttons open a ColorDialog and write the choice back
 * as eight hex digits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

#region class RuleEditDialog
/// <summary>
/// Asks a text-marker rule: type 1 (phrase) takes a name, types 2 (regex) and 3 (range regex)
/// take a phrase and a tag. Colours are kept as the text that
/// <see cref="MessageHelper.GetColorFromArgbString"/> reads.
/// </summary>
internal sealed class RuleEditDialog : BaseForm
{
	#region Fields
	private System.ComponentModel.IContainer components = null;
	private Label		_TypeLabel;
	private ComboBox	_TypeComboBox;
	private Label		_NameLabel;
	private TextBox		_NameTextBox;
	private Label		_PhraseLabel;
	private TextBox		_PhraseTextBox;
	private Label		_TagLabel;
	private TextBox		_TagTextBox;
	private Button		_ForeColorButton;
	private Label		_ForeColorSample;
	private Button		_BackColorButton;
	private Label		_BackColorSample;
	private CheckBox	_BoldCheckBox;
	/// <summary>
	/// Holds the text exactly as it was set; text that does not parse is still kept, and only the
	/// swatch falls back.
	/// </summary>
	private string		_ForeColorText;
	private string		_BackColorText;
	#endregion

	#region Constructor
	public RuleEditDialog()
	{
		InitializeComponent();
		_TypeComboBox.Items.Add( TextMarkerResources.Phrase );
		_TypeComboBox.Items.Add( TextMarkerResources.Regex );
		_TypeComboBox.Items.Add( TextMarkerResources.RangeRegex );
		// The handler is attached before SelectedIndex is set, so setting index 0 runs it once and
		// the phrase and tag boxes start disabled.
		_TypeComboBox.SelectedIndexChanged += new EventHandler( TypeComboBox_SelectedIndexChanged );
		_TypeComboBox.SelectedIndex = 0;
		// Defaults come from the system colours as eight hex digits; an opaque black, for example,
		// gives 0xFF000000, written as FF000000.
		SetForeColorText( SystemColors.WindowText.ToArgb().ToString( "X8" ) );
		SetBackColorText( SystemColors.Window.ToArgb().ToString( "X8" ) );
		_ForeColorButton.Click += new EventHandler( ForeColorButton_Click );
		_BackColorButton.Click += new EventHandler( BackColorButton_Click );
	}
	#endregion

	#region Properties
	internal int GetElemCategory()
	{
		// Index 0, 1 or 2 gives category 1, 2 or 3; with no selection, index -1 gives 0.
		return _TypeComboBox.SelectedIndex + 1;
	}

	internal void SetElemCategory( int value )
	{
		// Value must be 0 to 3: 0 clears the selection, and anything else is outside the combo's
		// index range, which the ComboBox rejects with an exception.
		_TypeComboBox.SelectedIndex = value - 1;
	}

	internal string GetElemName()
	{
		return _NameTextBox.Text;
	}

	internal void SetElemName( string value )
	{
		_NameTextBox.Text = value;
	}

	internal string GetNamePhrase()
	{
		return _PhraseTextBox.Text;
	}

	internal void SetNamePhrase( string value )
	{
		_PhraseTextBox.Text = value;
	}

	internal string GetTag()
	{
		return _TagTextBox.Text;
	}

	internal void SetTag( string value )
	{
		_TagTextBox.Text = value;
	}

	internal string GetForeColorText()
	{
		return _ForeColorText;
	}

	internal void SetForeColorText( string value )
	{
		_ForeColorText = value;
		_ForeColorSample.BackColor = GetSampleColor( value );
	}

	internal string GetBackColorText()
	{
		return _BackColorText;
	}

	internal void SetBackColorText( string value )
	{
		_BackColorText = value;
		_BackColorSample.BackColor = GetSampleColor( value );
	}

	internal Color GetForeColor()
	{
		// No Control fallback is applied here, unlike the swatch, so callers get whatever the
		// helper makes of the stored text.
		return MessageHelper.GetColorFromArgbString( _ForeColorText );
	}

	internal Color GetBackColor()
	{
		return MessageHelper.GetColorFromArgbString( _BackColorText );
	}

	internal bool GetIsBold()
	{
		return _BoldCheckBox.Checked;
	}

	internal void SetIsBold( bool value )
	{
		_BoldCheckBox.Checked = value;
	}
	#endregion

	#region Event Handlers
	void TypeComboBox_SelectedIndexChanged( object sender, EventArgs e )
	{
		bool phrase = GetElemCategory() == 1;
		_NameTextBox.Enabled = phrase;
		_PhraseTextBox.Enabled = !phrase;
		_TagTextBox.Enabled = !phrase;
	}

	/// <summary>
	/// On cancel, ChooseColor returns the old text, so setting it again only repaints the swatch.
	/// </summary>
	void ForeColorButton_Click( object sender, EventArgs e )
	{
		try
		{
			string text = ChooseColor( _ForeColorText );
			SetForeColorText( text );
		}
		catch ( Exception exp )
		{
			// Errors from the colour dialog or parsing are shown to the user instead of leaving
			// the click handler.
			MessageHelper.Show( this, exp );
		}
	}

	void BackColorButton_Click( object sender, EventArgs e )
	{
		try
		{
			string text = ChooseColor( _BackColorText );
			SetBackColorText( text );
		}
		catch ( Exception exp )
		{
			MessageHelper.Show( this, exp );
		}
	}
	#endregion

	#region Etc
	/// <summary>
	/// Returns the chosen colour as eight hex digits of its ARGB value, or the given text when the
	/// colour dialog is cancelled.
	/// </summary>
	string ChooseColor( string colorText )
	{
		ColorDialog dlg = new ColorDialog();
		try
		{
			// The dialog opens on the colour the swatch shows, so unparseable text starts it at
			// the Control colour.
			dlg.Color = GetSampleColor( colorText );
			if ( DialogResult.OK != dlg.ShowDialog( this ) )
			{
				return colorText;
			}
			return dlg.Color.ToArgb().ToString( "X8" );
		}
		finally
		{
			// Disposal is in finally so the dialog is released on every path, including the early
			// return on cancel.
			dlg.Dispose();
		}
	}

	Color GetSampleColor( string colorText )
	{
		Color color = MessageHelper.GetColorFromArgbString( colorText );
		// Color.Empty is replaced so the swatch always gets a real colour to paint.
		if ( color == Color.Empty )
		{
			return SystemColors.Control;
		}
		return color;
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
	/// <summary>
	/// _HelpButton, _OkButton and _Bottomline are not created here because they come from BaseForm;
	/// only their position, size and tab order are set.
	/// </summary>
	private void InitializeComponent()
	{
		this._TypeLabel = new System.Windows.Forms.Label();
		this._TypeComboBox = new System.Windows.Forms.ComboBox();
		this._NameLabel = new System.Windows.Forms.Label();
		this._NameTextBox = new System.Windows.Forms.TextBox();
		this._PhraseLabel = new System.Windows.Forms.Label();
		this._PhraseTextBox = new System.Windows.Forms.TextBox();
		this._TagLabel = new System.Windows.Forms.Label();
		this._TagTextBox = new System.Windows.Forms.TextBox();
		this._ForeColorButton = new System.Windows.Forms.Button();
		this._ForeColorSample = new System.Windows.Forms.Label();
		this._BackColorButton = new System.Windows.Forms.Button();
		this._BackColorSample = new System.Windows.Forms.Label();
		this._BoldCheckBox = new System.Windows.Forms.CheckBox();
		this.SuspendLayout();
		// 
		// _HelpButton
		// 
		this._HelpButton.Location = new System.Drawing.Point( 241, 210 );
		this._HelpButton.TabIndex = 16;
		// 
		// _OkButton
		// 
		this._OkButton.Location = new System.Drawing.Point( 8, 210 );
		this._OkButton.TabIndex = 15;
		// 
		// _Bottomline
		// 
		this._Bottomline.Location = new System.Drawing.Point( 4, 202 );
		this._Bottomline.Size = new System.Drawing.Size( 321, 2 );
		this._Bottomline.TabIndex = 14;
		// 
		// _TypeLabel
		// 
		this._TypeLabel.Location = new System.Drawing.Point( 8, 8 );
		this._TypeLabel.Name = "_TypeLabel";
		this._TypeLabel.Size = new System.Drawing.Size( 80, 20 );
		this._TypeLabel.TabIndex = 0;
		this._TypeLabel.Text = TextMarkerResources.Type;
		this._TypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// _TypeComboBox
		// 
		this._TypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this._TypeComboBox.Location = new System.Drawing.Point( 96, 8 );
		this._TypeComboBox.Name = "_TypeComboBox";
		this._TypeComboBox.Size = new System.Drawing.Size( 140, 20 );
		this._TypeComboBox.TabIndex = 1;
		// 
		// _NameLabel
		// 
		this._NameLabel.Location = new System.Drawing.Point( 8, 36 );
		this._NameLabel.Name = "_NameLabel";
		this._NameLabel.Size = new System.Drawing.Size( 80, 20 );
		this._NameLabel.TabIndex = 2;
		this._NameLabel.Text = TextMarkerResources.ElemName;
		this._NameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// _NameTextBox
		// 
		this._NameTextBox.Location = new System.Drawing.Point( 96, 36 );
		this._NameTextBox.Name = "_NameTextBox";
		this._NameTextBox.Size = new System.Drawing.Size( 225, 19 );
		this._NameTextBox.TabIndex = 3;
		// 
		// _PhraseLabel
		// 
		this._PhraseLabel.Location = new System.Drawing.Point( 8, 64 );
		this._PhraseLabel.Name = "_PhraseLabel";
		this._PhraseLabel.Size = new System.Drawing.Size( 80, 20 );
		this._PhraseLabel.TabIndex = 4;
		this._PhraseLabel.Text = TextMarkerResources.NamePhrase;
		this._PhraseLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// _PhraseTextBox
		// 
		this._PhraseTextBox.Location = new System.Drawing.Point( 96, 64 );
		this._PhraseTextBox.Name = "_PhraseTextBox";
		this._PhraseTextBox.Size = new System.Drawing.Size( 225, 19 );
		this._PhraseTextBox.TabIndex = 5;
		// 
		// _TagLabel
		// 
		this._TagLabel.Location = new System.Drawing.Point( 8, 92 );
		this._TagLabel.Name = "_TagLabel";
		this._TagLabel.Size = new System.Drawing.Size( 80, 20 );
		this._TagLabel.TabIndex = 6;
		this._TagLabel.Text = TextMarkerResources.Tag;
		this._TagLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// _TagTextBox
		// 
		this._TagTextBox.Location = new System.Drawing.Point( 96, 92 );
		this._TagTextBox.Name = "_TagTextBox";
		this._TagTextBox.Size = new System.Drawing.Size( 225, 19 );
		this._TagTextBox.TabIndex = 7;
		// 
		// _ForeColorButton
		// 
		this._ForeColorButton.Location = new System.Drawing.Point( 8, 120 );
		this._ForeColorButton.Name = "_ForeColorButton";
		this._ForeColorButton.Size = new System.Drawing.Size( 120, 24 );
		this._ForeColorButton.TabIndex = 8;
		this._ForeColorButton.Text = TextMarkerResources.ForeColor;
		// 
		// _ForeColorSample
		// 
		this._ForeColorSample.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this._ForeColorSample.Location = new System.Drawing.Point( 136, 120 );
		this._ForeColorSample.Name = "_ForeColorSample";
		this._ForeColorSample.Size = new System.Drawing.Size( 40, 24 );
		this._ForeColorSample.TabIndex = 9;
		// 
		// _BackColorButton
		// 
		this._BackColorButton.Location = new System.Drawing.Point( 8, 148 );
		this._BackColorButton.Name = "_BackColorButton";
		this._BackColorButton.Size = new System.Drawing.Size( 120, 24 );
		this._BackColorButton.TabIndex = 10;
		this._BackColorButton.Text = TextMarkerResources.BackColor;
		// 
		// _BackColorSample
		// 
		this._BackColorSample.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this._BackColorSample.Location = new System.Drawing.Point( 136, 148 );
		this._BackColorSample.Name = "_BackColorSample";
		this._BackColorSample.Size = new System.Drawing.Size( 40, 24 );
		this._BackColorSample.TabIndex = 11;
		// 
		// _BoldCheckBox
		// 
		this._BoldCheckBox.Location = new System.Drawing.Point( 8, 176 );
		this._BoldCheckBox.Name = "_BoldCheckBox";
		this._BoldCheckBox.Size = new System.Drawing.Size( 120, 20 );
		this._BoldCheckBox.TabIndex = 12;
		this._BoldCheckBox.Text = TextMarkerResources.Bold;
		// 
		// RuleEditDialog
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size( 329, 246 );
		this.Controls.Add( this._TypeLabel );
		this.Controls.Add( this._TypeComboBox );
		this.Controls.Add( this._NameLabel );
		this.Controls.Add( this._NameTextBox );
		this.Controls.Add( this._PhraseLabel );
		this.Controls.Add( this._PhraseTextBox );
		this.Controls.Add( this._TagLabel );
		this.Controls.Add( this._TagTextBox );
		this.Controls.Add( this._ForeColorButton );
		this.Controls.Add( this._ForeColorSample );
		this.Controls.Add( this._BackColorButton );
		this.Controls.Add( this._BackColorSample );
		this.Controls.Add( this._BoldCheckBox );
		HelpProvider.SetHelpNavigator( this, System.Windows.Forms.HelpNavigator.TableOfContents );
		this.Name = "RuleEditDialog";
		HelpProvider.SetShowHelp( this, true );
		this.Text = "RuleEditDialog";
		this.ResumeLayout( false );
		this.PerformLayout();
	}
	#endregion
}
#endregion
