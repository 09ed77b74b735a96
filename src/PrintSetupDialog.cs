/*
 * Print-options dialog. A caller fills it through the Set methods; some values go into controls
 * the user can edit, and others (header font, paper kind, margins, orientation, range) go into
 * fields. Print builds a PrintDocument from the current control values and those fields, and
 * document_PrintPage draws header, note and footer on a single page. The Print button prints and
 * closes with OK. A failure is reported and leaves the dialog open, and Close cancels.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

/// <summary>
/// Shows the print options handed in by PrintSetupComponent so they can be changed, and prints
/// one page from them.
/// </summary>
internal sealed class PrintSetupDialog : System.Windows.Forms.Form
{
	#region Windows Form Designer generated code
	private System.ComponentModel.IContainer components = null;

	internal PrintSetupDialog() {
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
	#endregion

	private System.Windows.Forms.Label lblDocumentName;
	private System.Windows.Forms.TextBox txtDocumentName;
	private System.Windows.Forms.CheckBox chkPrintToFile;
	private System.Windows.Forms.Label lblOutputFile;
	private System.Windows.Forms.TextBox txtOutputFile;
	private System.Windows.Forms.Label lblHeaderText;
	private System.Windows.Forms.TextBox txtHeaderText;
	private System.Windows.Forms.Label lblNote;
	private System.Windows.Forms.TextBox txtNote;
	private System.Windows.Forms.Label lblFooterText;
	private System.Windows.Forms.TextBox txtFooterText;
	private System.Windows.Forms.CheckBox chkLandscape;
	private System.Windows.Forms.Label lblPagesPerSheet;
	private System.Windows.Forms.NumericUpDown nudPagesPerSheet;
	private System.Windows.Forms.Label lblHeaderWidth;
	private System.Windows.Forms.NumericUpDown nudHeaderWidth;
	private System.Windows.Forms.Label lblTopOffset;
	private System.Windows.Forms.NumericUpDown nudTopOffset;
	private System.Windows.Forms.Label lblBottomOffset;
	private System.Windows.Forms.NumericUpDown nudBottomOffset;
	private System.Windows.Forms.Label lblLeftOffset;
	private System.Windows.Forms.NumericUpDown nudLeftOffset;
	private System.Windows.Forms.Label lblRightOffset;
	private System.Windows.Forms.NumericUpDown nudRightOffset;
	private System.Windows.Forms.Button btnPrint;
	private System.Windows.Forms.Button btnClose;

	// Options with no control on the dialog.
	private Font headerFont;
	private PaperKind paperKind;
	private Margins margins;
	private OrientationMode orientationMode;
	private PageRange printRange;

	private void InitializeComponent() {
		this.lblDocumentName = new System.Windows.Forms.Label();
		this.txtDocumentName = new System.Windows.Forms.TextBox();
		this.chkPrintToFile = new System.Windows.Forms.CheckBox();
		this.lblOutputFile = new System.Windows.Forms.Label();
		this.txtOutputFile = new System.Windows.Forms.TextBox();
		this.lblHeaderText = new System.Windows.Forms.Label();
		this.txtHeaderText = new System.Windows.Forms.TextBox();
		this.lblNote = new System.Windows.Forms.Label();
		this.txtNote = new System.Windows.Forms.TextBox();
		this.lblFooterText = new System.Windows.Forms.Label();
		this.txtFooterText = new System.Windows.Forms.TextBox();
		this.chkLandscape = new System.Windows.Forms.CheckBox();
		this.lblPagesPerSheet = new System.Windows.Forms.Label();
		this.nudPagesPerSheet = new System.Windows.Forms.NumericUpDown();
		this.lblHeaderWidth = new System.Windows.Forms.Label();
		this.nudHeaderWidth = new System.Windows.Forms.NumericUpDown();
		this.lblTopOffset = new System.Windows.Forms.Label();
		this.nudTopOffset = new System.Windows.Forms.NumericUpDown();
		this.lblBottomOffset = new System.Windows.Forms.Label();
		this.nudBottomOffset = new System.Windows.Forms.NumericUpDown();
		this.lblLeftOffset = new System.Windows.Forms.Label();
		this.nudLeftOffset = new System.Windows.Forms.NumericUpDown();
		this.lblRightOffset = new System.Windows.Forms.Label();
		this.nudRightOffset = new System.Windows.Forms.NumericUpDown();
		this.btnPrint = new System.Windows.Forms.Button();
		this.btnClose = new System.Windows.Forms.Button();
		((System.ComponentModel.ISupportInitialize)(this.nudPagesPerSheet)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.nudHeaderWidth)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.nudTopOffset)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.nudBottomOffset)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.nudLeftOffset)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.nudRightOffset)).BeginInit();
		this.SuspendLayout();
		// 
		// lblDocumentName
		// 
		this.lblDocumentName.Location = new System.Drawing.Point(12, 12);
		this.lblDocumentName.Name = "lblDocumentName";
		this.lblDocumentName.Size = new System.Drawing.Size(150, 20);
		this.lblDocumentName.TabIndex = 0;
		this.lblDocumentName.Text = "Document name:";
		this.lblDocumentName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// txtDocumentName
		// 
		this.txtDocumentName.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
		this.txtDocumentName.Location = new System.Drawing.Point(170, 12);
		this.txtDocumentName.Name = "txtDocumentName";
		this.txtDocumentName.Size = new System.Drawing.Size(602, 19);
		this.txtDocumentName.TabIndex = 1;
		// 
		// chkPrintToFile
		// 
		this.chkPrintToFile.Location = new System.Drawing.Point(170, 42);
		this.chkPrintToFile.Name = "chkPrintToFile";
		this.chkPrintToFile.Size = new System.Drawing.Size(150, 20);
		this.chkPrintToFile.TabIndex = 2;
		this.chkPrintToFile.Text = "Print to file";
		this.chkPrintToFile.UseVisualStyleBackColor = true;
		// 
		// lblOutputFile
		// 
		this.lblOutputFile.Location = new System.Drawing.Point(12, 72);
		this.lblOutputFile.Name = "lblOutputFile";
		this.lblOutputFile.Size = new System.Drawing.Size(150, 20);
		this.lblOutputFile.TabIndex = 3;
		this.lblOutputFile.Text = "Output file:";
		this.lblOutputFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// txtOutputFile
		// 
		this.txtOutputFile.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
		this.txtOutputFile.Location = new System.Drawing.Point(170, 72);
		this.txtOutputFile.Name = "txtOutputFile";
		this.txtOutputFile.Size = new System.Drawing.Size(602, 19);
		this.txtOutputFile.TabIndex = 4;
		// 
		// lblHeaderText
		// 
		this.lblHeaderText.Location = new System.Drawing.Point(12, 102);
		this.lblHeaderText.Name = "lblHeaderText";
		this.lblHeaderText.Size = new System.Drawing.Size(150, 20);
		this.lblHeaderText.TabIndex = 5;
		this.lblHeaderText.Text = "Header text:";
		this.lblHeaderText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// txtHeaderText
		// 
		this.txtHeaderText.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
		this.txtHeaderText.Location = new System.Drawing.Point(170, 102);
		this.txtHeaderText.Name = "txtHeaderText";
		this.txtHeaderText.Size = new System.Drawing.Size(602, 19);
		this.txtHeaderText.TabIndex = 6;
		// 
		// lblNote
		// 
		this.lblNote.Location = new System.Drawing.Point(12, 132);
		this.lblNote.Name = "lblNote";
		this.lblNote.Size = new System.Drawing.Size(150, 20);
		this.lblNote.TabIndex = 7;
		this.lblNote.Text = "Note:";
		this.lblNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// txtNote
		// 
		this.txtNote.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
		this.txtNote.Location = new System.Drawing.Point(170, 132);
		this.txtNote.Name = "txtNote";
		this.txtNote.Size = new System.Drawing.Size(602, 19);
		this.txtNote.TabIndex = 8;
		// 
		// lblFooterText
		// 
		this.lblFooterText.Location = new System.Drawing.Point(12, 162);
		this.lblFooterText.Name = "lblFooterText";
		this.lblFooterText.Size = new System.Drawing.Size(150, 20);
		this.lblFooterText.TabIndex = 9;
		this.lblFooterText.Text = "Footer text:";
		this.lblFooterText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// txtFooterText
		// 
		this.txtFooterText.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
		this.txtFooterText.Location = new System.Drawing.Point(170, 162);
		this.txtFooterText.Name = "txtFooterText";
		this.txtFooterText.Size = new System.Drawing.Size(602, 19);
		this.txtFooterText.TabIndex = 10;
		// 
		// chkLandscape
		// 
		this.chkLandscape.Location = new System.Drawing.Point(170, 192);
		this.chkLandscape.Name = "chkLandscape";
		this.chkLandscape.Size = new System.Drawing.Size(150, 20);
		this.chkLandscape.TabIndex = 11;
		this.chkLandscape.Text = "Landscape";
		this.chkLandscape.UseVisualStyleBackColor = true;
		// 
		// lblPagesPerSheet
		// 
		this.lblPagesPerSheet.Location = new System.Drawing.Point(12, 222);
		this.lblPagesPerSheet.Name = "lblPagesPerSheet";
		this.lblPagesPerSheet.Size = new System.Drawing.Size(150, 20);
		this.lblPagesPerSheet.TabIndex = 12;
		this.lblPagesPerSheet.Text = "Pages per sheet:";
		this.lblPagesPerSheet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// nudPagesPerSheet
		// 
		this.nudPagesPerSheet.Location = new System.Drawing.Point(170, 222);
		this.nudPagesPerSheet.Maximum = new decimal(new int[] { 16, 0, 0, 0 });
		this.nudPagesPerSheet.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
		this.nudPagesPerSheet.Name = "nudPagesPerSheet";
		this.nudPagesPerSheet.Size = new System.Drawing.Size(100, 19);
		this.nudPagesPerSheet.TabIndex = 13;
		this.nudPagesPerSheet.Value = new decimal(new int[] { 2, 0, 0, 0 });
		// 
		// lblHeaderWidth
		// 
		this.lblHeaderWidth.Location = new System.Drawing.Point(12, 252);
		this.lblHeaderWidth.Name = "lblHeaderWidth";
		this.lblHeaderWidth.Size = new System.Drawing.Size(150, 20);
		this.lblHeaderWidth.TabIndex = 14;
		this.lblHeaderWidth.Text = "Header width:";
		this.lblHeaderWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// nudHeaderWidth
		// 
		this.nudHeaderWidth.Location = new System.Drawing.Point(170, 252);
		this.nudHeaderWidth.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
		this.nudHeaderWidth.Name = "nudHeaderWidth";
		this.nudHeaderWidth.Size = new System.Drawing.Size(100, 19);
		this.nudHeaderWidth.TabIndex = 15;
		// 
		// lblTopOffset
		// 
		this.lblTopOffset.Location = new System.Drawing.Point(12, 282);
		this.lblTopOffset.Name = "lblTopOffset";
		this.lblTopOffset.Size = new System.Drawing.Size(150, 20);
		this.lblTopOffset.TabIndex = 16;
		this.lblTopOffset.Text = "Top offset:";
		this.lblTopOffset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// nudTopOffset
		// 
		this.nudTopOffset.Location = new System.Drawing.Point(170, 282);
		this.nudTopOffset.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
		this.nudTopOffset.Name = "nudTopOffset";
		this.nudTopOffset.Size = new System.Drawing.Size(100, 19);
		this.nudTopOffset.TabIndex = 17;
		// 
		// lblBottomOffset
		// 
		this.lblBottomOffset.Location = new System.Drawing.Point(12, 312);
		this.lblBottomOffset.Name = "lblBottomOffset";
		this.lblBottomOffset.Size = new System.Drawing.Size(150, 20);
		this.lblBottomOffset.TabIndex = 18;
		this.lblBottomOffset.Text = "Bottom offset:";
		this.lblBottomOffset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// nudBottomOffset
		// 
		this.nudBottomOffset.Location = new System.Drawing.Point(170, 312);
		this.nudBottomOffset.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
		this.nudBottomOffset.Name = "nudBottomOffset";
		this.nudBottomOffset.Size = new System.Drawing.Size(100, 19);
		this.nudBottomOffset.TabIndex = 19;
		// 
		// lblLeftOffset
		// 
		this.lblLeftOffset.Location = new System.Drawing.Point(12, 342);
		this.lblLeftOffset.Name = "lblLeftOffset";
		this.lblLeftOffset.Size = new System.Drawing.Size(150, 20);
		this.lblLeftOffset.TabIndex = 20;
		this.lblLeftOffset.Text = "Left offset:";
		this.lblLeftOffset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// nudLeftOffset
		// 
		this.nudLeftOffset.Location = new System.Drawing.Point(170, 342);
		this.nudLeftOffset.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
		this.nudLeftOffset.Name = "nudLeftOffset";
		this.nudLeftOffset.Size = new System.Drawing.Size(100, 19);
		this.nudLeftOffset.TabIndex = 21;
		// 
		// lblRightOffset
		// 
		this.lblRightOffset.Location = new System.Drawing.Point(12, 372);
		this.lblRightOffset.Name = "lblRightOffset";
		this.lblRightOffset.Size = new System.Drawing.Size(150, 20);
		this.lblRightOffset.TabIndex = 22;
		this.lblRightOffset.Text = "Right offset:";
		this.lblRightOffset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// nudRightOffset
		// 
		this.nudRightOffset.Location = new System.Drawing.Point(170, 372);
		this.nudRightOffset.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
		this.nudRightOffset.Name = "nudRightOffset";
		this.nudRightOffset.Size = new System.Drawing.Size(100, 19);
		this.nudRightOffset.TabIndex = 23;
		// 
		// btnPrint
		// 
		this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
		this.btnPrint.Location = new System.Drawing.Point(616, 526);
		this.btnPrint.Name = "btnPrint";
		this.btnPrint.Size = new System.Drawing.Size(75, 23);
		this.btnPrint.TabIndex = 24;
		this.btnPrint.Text = "Print";
		this.btnPrint.UseVisualStyleBackColor = true;
		this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
		// 
		// btnClose
		// 
		this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
		this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.btnClose.Location = new System.Drawing.Point(697, 526);
		this.btnClose.Name = "btnClose";
		this.btnClose.Size = new System.Drawing.Size(75, 23);
		this.btnClose.TabIndex = 25;
		this.btnClose.Text = "Close";
		this.btnClose.UseVisualStyleBackColor = true;
		// 
		// PrintSetupDialog
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.btnClose;
		this.ClientSize = new System.Drawing.Size(784, 561);
		this.Controls.Add(this.lblDocumentName);
		this.Controls.Add(this.txtDocumentName);
		this.Controls.Add(this.chkPrintToFile);
		this.Controls.Add(this.lblOutputFile);
		this.Controls.Add(this.txtOutputFile);
		this.Controls.Add(this.lblHeaderText);
		this.Controls.Add(this.txtHeaderText);
		this.Controls.Add(this.lblNote);
		this.Controls.Add(this.txtNote);
		this.Controls.Add(this.lblFooterText);
		this.Controls.Add(this.txtFooterText);
		this.Controls.Add(this.chkLandscape);
		this.Controls.Add(this.lblPagesPerSheet);
		this.Controls.Add(this.nudPagesPerSheet);
		this.Controls.Add(this.lblHeaderWidth);
		this.Controls.Add(this.nudHeaderWidth);
		this.Controls.Add(this.lblTopOffset);
		this.Controls.Add(this.nudTopOffset);
		this.Controls.Add(this.lblBottomOffset);
		this.Controls.Add(this.nudBottomOffset);
		this.Controls.Add(this.lblLeftOffset);
		this.Controls.Add(this.nudLeftOffset);
		this.Controls.Add(this.lblRightOffset);
		this.Controls.Add(this.nudRightOffset);
		this.Controls.Add(this.btnPrint);
		this.Controls.Add(this.btnClose);
		this.Name = "PrintSetupDialog";
		this.Text = "Print Setup";
		((System.ComponentModel.ISupportInitialize)(this.nudPagesPerSheet)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.nudHeaderWidth)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.nudTopOffset)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.nudBottomOffset)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.nudLeftOffset)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.nudRightOffset)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	internal void SetOutputMode(OutputMode value) {
		chkPrintToFile.Checked = (value == OutputMode.File);
	}

	internal void SetOutputFile(string value) {
		txtOutputFile.Text = value;
	}

	internal void SetHeaderFont(Font value) {
		headerFont = value;
	}

	internal void SetPagesPerSheet(int value) {
		// The control accepts only 2 to 16, and any other value throws
		// ArgumentOutOfRangeException.
		nudPagesPerSheet.Value = value;
	}

	internal void SetDocumentName(string value) {
		txtDocumentName.Text = value;
	}

	internal void SetPaperKind(PaperKind value) {
		paperKind = value;
	}

	internal void SetLandscape(bool value) {
		chkLandscape.Checked = value;
	}

	internal void SetMargins(Margins value) {
		margins = value;
	}

	/// <summary>
	/// Kept only; the printed page does not depend on it.
	/// </summary>
	internal void SetOrientationMode(OrientationMode value) {
		orientationMode = value;
	}

	internal void SetHeaderText(string value) {
		txtHeaderText.Text = value;
	}

	/// <summary>
	/// Sets the height of the header area at the top of the printed page.
	/// </summary>
	internal void SetHeaderWidth(float value) {
		// Like the four offsets, this goes into a NumericUpDown limited to 0 to 1000 hundredths of
		// an inch; a value outside that range throws ArgumentOutOfRangeException.
		nudHeaderWidth.Value = (decimal)value;
	}

	internal void SetFooterText(string value) {
		txtFooterText.Text = value;
	}

	internal void SetTopOffset(float value) {
		nudTopOffset.Value = (decimal)value;
	}

	internal void SetBottomOffset(float value) {
		nudBottomOffset.Value = (decimal)value;
	}

	internal void SetNote(string value) {
		txtNote.Text = value;
	}

	internal void SetLeftOffset(float value) {
		nudLeftOffset.Value = (decimal)value;
	}

	internal void SetRightOffset(float value) {
		nudRightOffset.Value = (decimal)value;
	}

	internal void SetPrintRange(PageRange value) {
		printRange = value;
	}

	/// <summary>
	/// Prints one page on the default printer, or to the output file when "Print to file" is
	/// checked, from what the controls hold at call time.
	/// </summary>
	internal void Print() {
		using (PrintDocument document = new PrintDocument()) {
			document.DocumentName = txtDocumentName.Text;
			document.DefaultPageSettings.Landscape = chkLandscape.Checked;
			document.DefaultPageSettings.Margins = margins;
			// A paper kind the printer does not offer leaves the printer's default paper.
			foreach (PaperSize size in document.PrinterSettings.PaperSizes) {
				if (size.Kind == paperKind) {
					document.DefaultPageSettings.PaperSize = size;
					break;
				}
			}
			// All is the only PageRange value, so this always asks for all pages.
			if (printRange == PageRange.All) {
				document.PrinterSettings.PrintRange = PrintRange.AllPages;
			}
			// Unchecked, the output goes to the default printer and the file name is ignored.
			if (chkPrintToFile.Checked) {
				document.PrinterSettings.PrintToFile = true;
				document.PrinterSettings.PrintFileName = txtOutputFile.Text;
			}
			// The handler reads the controls while Print runs, so edits made in the dialog after
			// the Set calls are what gets printed.
			document.PrintPage += new PrintPageEventHandler(this.document_PrintPage);
			// Print runs the page handler before returning, so the document is disposed only after
			// the page is drawn.
			document.Print();
		}
	}

	/// <summary>
	/// Draws header, note and footer, all in the header font, inside the margin bounds less the
	/// four offsets.
	/// </summary>
	private void document_PrintPage(object sender, PrintPageEventArgs e) {
		// Bounds and offsets are in hundredths of an inch, which Mono's printer graphics take as
		// points; the page is drawn in points, converted from hundredths.
		const float toPoints = 0.72f;
		e.Graphics.PageUnit = GraphicsUnit.Point;
		Rectangle bounds = e.MarginBounds;
		// Margin left 100 with offset 20 gives 120 × 0.72 = 86.4 points. Margin right 750 with
		// offset 20 gives 730 × 0.72 − 86.4 = 439.2 points of width.
		float left = (bounds.Left + (float)nudLeftOffset.Value) * toPoints;
		float top = (bounds.Top + (float)nudTopOffset.Value) * toPoints;
		float width = (bounds.Right - (float)nudRightOffset.Value) * toPoints - left;
		float height = (bounds.Bottom - (float)nudBottomOffset.Value) * toPoints - top;
		// A header height of 50 hundredths becomes 36 points; the note fills the area below it.
		float headerHeight = (float)nudHeaderWidth.Value * toPoints;

		e.Graphics.DrawString(txtHeaderText.Text, headerFont, Brushes.Black,
			new RectangleF(left, top, width, headerHeight));
		e.Graphics.DrawString(txtNote.Text, headerFont, Brushes.Black,
			new RectangleF(left, top + headerHeight, width, height - headerHeight));
		using (StringFormat format = new StringFormat()) {
			// Far line alignment places the footer on the bottom line of the same full rectangle
			// that header and note share.
			format.LineAlignment = StringAlignment.Far;
			e.Graphics.DrawString(txtFooterText.Text, headerFont, Brushes.Black,
				new RectangleF(left, top, width, height), format);
		}
		e.HasMorePages = false;
	}

	private void btnPrint_Click(object sender, EventArgs e) {
		try {
			Print();
			// Setting DialogResult closes the modal dialog with OK; after an exception this line
			// is skipped and the dialog stays open.
			this.DialogResult = DialogResult.OK;
		}
		catch (Exception ex) {
			MessageHelper.Show(this, ex);
		}
	}
}
