/*
 * Paints its Caption in its Font over a horizontal gradient, with an optional one-pixel border
 * whose four sides each take their own colour, plus a second rectangle just inside the border.
 * Every setter stores its value and calls Invalidate, so the next paint shows the change. OnPaint
 * draws the fill, then the text, then the border.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

/// <summary>
/// Paints its caption in its font over a gradient, inside a border of four colours.
/// </summary>
public sealed class FontPreview : Control
{
	private string caption = string.Empty;
	private Color gradientStartColor = SystemColors.Control;
	private Color gradientEndColor = SystemColors.Control;
	private Color topColor = SystemColors.ControlDark;
	private Color leftColor = SystemColors.ControlDark;
	private Color rightColor = SystemColors.ControlDark;
	private Color bottomColor = SystemColors.ControlDark;
	private Color innerColor = SystemColors.Control;
	/// <summary>
	/// False by default, so only fill and text are painted until SetBorderVisible(true).
	/// </summary>
	private bool borderVisible;

	public FontPreview() {
		// UserPaint with AllPaintingInWmPaint and double buffering paints everything in one
		// buffered pass. ResizeRedraw repaints the whole control on resize, because the gradient
		// spans the full width.
		this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
	}

	public string Caption {
		get { return this.caption; }
		set { this.caption = value; this.Invalidate(); }
	}

	public Color GradientStartColor {
		get { return this.gradientStartColor; }
		set { this.gradientStartColor = value; this.Invalidate(); }
	}

	public Color GradientEndColor {
		get { return this.gradientEndColor; }
		set { this.gradientEndColor = value; this.Invalidate(); }
	}

	internal void SetTopColor(Color value) {
		this.topColor = value;
		this.Invalidate();
	}

	internal void SetLeftColor(Color value) {
		this.leftColor = value;
		this.Invalidate();
	}

	internal void SetRightColor(Color value) {
		this.rightColor = value;
		this.Invalidate();
	}

	internal void SetBottomColor(Color value) {
		this.bottomColor = value;
		this.Invalidate();
	}

	/// <summary>
	/// Both gradient colours at once: a plain fill.
	/// </summary>
	internal void SetFillColor(Color value) {
		this.GradientStartColor = value;
		this.GradientEndColor = value;
	}

	/// <summary>
	/// The line just inside the border.
	/// </summary>
	internal void SetInnerColor(Color value) {
		this.innerColor = value;
		this.Invalidate();
	}

	internal void SetBorderVisible(bool value) {
		this.borderVisible = value;
		this.Invalidate();
	}

	protected override void OnFontChanged(System.EventArgs e) {
		base.OnFontChanged(e);
		this.Invalidate();
	}

	protected override void OnPaint(PaintEventArgs e) {
		Rectangle bounds = this.ClientRectangle;
		// LinearGradientBrush rejects an empty rectangle, so a zero-sized control paints nothing.
		if (bounds.Width == 0 || bounds.Height == 0) {
			return;
		}
		using (LinearGradientBrush brush = new LinearGradientBrush(bounds, this.gradientStartColor, this.gradientEndColor, LinearGradientMode.Horizontal)) {
			e.Graphics.FillRectangle(brush, bounds);
		}
		// Keeps text 4 pixels from each side: a 100-wide control gets a 92-wide text area starting
		// at x 4.
		Rectangle textBounds = Rectangle.Inflate(bounds, -4, 0);
		TextRenderer.DrawText(e.Graphics, this.caption, this.Font, textBounds, this.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
		if (!this.borderVisible) {
			return;
		}
		// The last pixel column and row: a 100 by 20 control gives right 99 and bottom 19.
		int right = bounds.Right - 1;
		int bottom = bounds.Bottom - 1;
		using (Pen pen = new Pen(this.topColor)) {
			e.Graphics.DrawLine(pen, 0, 0, right, 0);
		}
		using (Pen pen = new Pen(this.leftColor)) {
			e.Graphics.DrawLine(pen, 0, 0, 0, bottom);
		}
		using (Pen pen = new Pen(this.rightColor)) {
			e.Graphics.DrawLine(pen, right, 0, right, bottom);
		}
		using (Pen pen = new Pen(this.bottomColor)) {
			e.Graphics.DrawLine(pen, 0, bottom, right, bottom);
		}
		using (Pen pen = new Pen(this.innerColor)) {
			// With right 99 and bottom 19, the rectangle spans x 1 to 98 and y 1 to 18, one pixel
			// inside the outer lines.
			e.Graphics.DrawRectangle(pen, 1, 1, right - 2, bottom - 2);
		}
	}
}
