/*
 * Holds a set of print-setup values and passes them to a PrintSetupDialog, which is either shown
 * modally or told to print without being shown. The constructor fills the fields with defaults
 * before it creates the component container. Callers then change the values through paired Get and
 * Set methods, and only SetPagesPerSheet checks its input. ShowPrintDialogFor and PrintNow each
 * build a new dialog, copy the current values into it in the same order, and dispose it
 * afterwards. Nothing is read back from the dialog, so changes made inside it never reach these
 * fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed class PrintSetupComponent : Component
{
    /// <summary>
    /// Created in InitializeComponent and disposed in Dispose; nothing shown here adds child
    /// components to it.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private string m_documentName;
    private Size m_pageSize;
    private Font m_headerFont;
    private string m_outputFile;
    private OutputMode m_outputMode;
    private int m_pagesPerSheet;
    private OrientationMode m_orientationMode;
    private string m_headerText;
    private float m_headerWidth;
    private string m_footerText;
    private float m_topOffset;
    private float m_bottomOffset;
    private string m_note;
    private float m_leftOffset;
    private float m_rightOffset;
    private System.Drawing.Printing.PaperKind m_paperKind;
    private bool m_landscape;
    private System.Drawing.Printing.Margins m_margins;
    private PageRange m_printRange;
    private string m_footerNote;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    internal PrintSetupComponent()
    {
        // Defaults are set first, so the getters return the values from SetDefaults as soon as the
        // constructor returns; the container created next only matters to Dispose.
        SetDefaults();
        InitializeComponent();
    }

    /// <summary>
    /// 使用されているすべてのリソースをクリーンアップします。
    /// </summary>
    /// <param name="disposing">
    /// マネージ リソースが破棄される場合 true、破棄されない場合は false です。
    /// </param>
    protected override void Dispose(bool disposing)
    {
        // When disposing is false (the finalizer path), managed objects are left alone. The null
        // test covers a component whose InitializeComponent never ran.
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region コンポーネント デザイナで生成されたコード

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
    }
    #endregion

    /// <summary>
    /// 各項目のデフォルト値を設定
    /// </summary>
    private void SetDefaults()
    {
        m_documentName = string.Empty;
        m_pageSize = new System.Drawing.Size(800, 600);
        // The font family name comes from a resource string at 9 points; this Font instance is the
        // one every dialog receives until SetHeaderFont replaces it.
        m_headerFont = new System.Drawing.Font(ResourceStrings.GetString(-1566780582), 9F);
        m_outputFile = string.Empty;
        m_outputMode = OutputMode.Printer;
        // 4 lies inside the 2 to 16 range that SetPagesPerSheet enforces, although this assignment
        // does not go through that check.
        m_pagesPerSheet = 4;
        m_orientationMode = OrientationMode.Normal;
        m_headerText = string.Empty;
        m_headerWidth = 30f;
        m_footerText = string.Empty;
        m_topOffset = 30f;
        m_bottomOffset = 30f;
        m_note = string.Empty;
        m_leftOffset = 30f;
        m_rightOffset = 30f;
        m_paperKind = System.Drawing.Printing.PaperKind.A4;
        m_landscape = false;
        // Margins are in hundredths of an inch, so 100 on each side is one inch.
        m_margins = new System.Drawing.Printing.Margins(100, 100, 100, 100);
        m_printRange = PageRange.All;
    }

    internal string GetDocumentName()
    {
        return m_documentName;
    }

    internal void SetDocumentName(string value)
    {
        m_documentName = value;
    }

    internal System.Drawing.Size GetPageSize()
    {
        return m_pageSize;
    }

    internal void SetPageSize(System.Drawing.Size value)
    {
        m_pageSize = value;
    }

    internal System.Drawing.Font GetHeaderFont()
    {
        // Returns the stored Font itself, not a copy, so a caller that disposes it also disposes
        // the font later handed to the dialog.
        return m_headerFont;
    }

    internal void SetHeaderFont(System.Drawing.Font value)
    {
        m_headerFont = value;
    }

    internal string GetOutputFile()
    {
        return m_outputFile;
    }

    internal void SetOutputFile(string value)
    {
        m_outputFile = value;
    }

    internal OutputMode GetOutputMode()
    {
        return m_outputMode;
    }

    internal void SetOutputMode(OutputMode value)
    {
        m_outputMode = value;
    }

    internal int GetPagesPerSheet()
    {
        return m_pagesPerSheet;
    }

    /// <summary>
    /// 1枚あたりのページ数を設定します。2から16まで指定できます。
    /// </summary>
    internal void SetPagesPerSheet(int value)
    {
        // Both ends are inclusive: 2 and 16 pass, while 1 or 17 throws an ArgumentException whose
        // message formats the rejected value into a resource string. On failure the field keeps
        // its previous value.
        if (value < 2 || 16 < value)
        {
            string message = string.Format(ResourceStrings.GetString(-1566776691), value);
            throw new ArgumentException(message);
        }

        m_pagesPerSheet = value;
    }

    internal OrientationMode GetOrientationMode()
    {
        return m_orientationMode;
    }

    internal void SetOrientationMode(OrientationMode value)
    {
        m_orientationMode = value;
    }

    internal string GetHeaderText()
    {
        return m_headerText;
    }

    internal void SetHeaderText(string value)
    {
        m_headerText = value;
    }

    internal float GetHeaderWidth()
    {
        return m_headerWidth;
    }

    internal void SetHeaderWidth(float value)
    {
        m_headerWidth = value;
    }

    internal string GetFooterText()
    {
        return m_footerText;
    }

    internal void SetFooterText(string value)
    {
        m_footerText = value;
    }

    internal float GetTopOffset()
    {
        return m_topOffset;
    }

    internal void SetTopOffset(float value)
    {
        m_topOffset = value;
    }

    internal float GetBottomOffset()
    {
        return m_bottomOffset;
    }

    internal void SetBottomOffset(float value)
    {
        m_bottomOffset = value;
    }

    internal string GetNote()
    {
        return m_note;
    }

    internal void SetNote(string value)
    {
        m_note = value;
    }

    internal float GetLeftOffset()
    {
        return m_leftOffset;
    }

    internal void SetLeftOffset(float value)
    {
        m_leftOffset = value;
    }

    internal float GetRightOffset()
    {
        return m_rightOffset;
    }

    internal void SetRightOffset(float value)
    {
        m_rightOffset = value;
    }

    internal System.Drawing.Printing.PaperKind GetPaperKind()
    {
        return m_paperKind;
    }

    internal void SetPaperKind(System.Drawing.Printing.PaperKind value)
    {
        m_paperKind = value;
    }

    internal bool IsLandscape()
    {
        return m_landscape;
    }

    internal void SetLandscape(bool value)
    {
        m_landscape = value;
    }

    internal System.Drawing.Printing.Margins GetMargins()
    {
        return m_margins;
    }

    internal void SetMargins(System.Drawing.Printing.Margins value)
    {
        m_margins = value;
    }

    internal PageRange GetPrintRange()
    {
        return m_printRange;
    }

    internal void SetPrintRange(PageRange value)
    {
        m_printRange = value;
    }

    internal string GetFooterNote()
    {
        return m_footerNote;
    }

    internal void SetFooterNote(string value)
    {
        m_footerNote = value;
    }

    /// <summary>
    /// 指定された状態でダイアログを開く
    /// </summary>
    internal void ShowPrintDialog()
    {
        /* 引数なしは、オーナウィンドウなし */
        ShowPrintDialogFor(null);
    }

    /// <summary>
    /// 指定された状態でダイアログを開く(オーナウィンドウ指定あり)
    /// </summary>
    /// <param name="owner">オーナウィンドウ</param>
    internal void ShowPrintDialogFor(System.Windows.Forms.IWin32Window owner)
    {
        /*ダイアログの作成*/
        PrintSetupDialog dialog = new PrintSetupDialog();
        /*パラメータを設定*/
        dialog.SetOutputMode(m_outputMode);
        // File mode sends the output file and font. Every other mode takes the else branch and
        // sends the font, pages per sheet and document name, so those two values reach the dialog
        // only outside File mode.
        if (m_outputMode == OutputMode.File)
        {
            dialog.SetOutputFile(m_outputFile);
            dialog.SetHeaderFont(m_headerFont);
        }
        else
        {
            dialog.SetHeaderFont(m_headerFont);
            dialog.SetPagesPerSheet(m_pagesPerSheet);
            dialog.SetDocumentName(m_documentName);
        }

        dialog.SetPaperKind(m_paperKind);
        dialog.SetLandscape(m_landscape);
        dialog.SetMargins(m_margins);
        // The stored page size becomes the dialog form's window Size; the default is 800 by 600.
        dialog.Size = m_pageSize;
        dialog.SetOrientationMode(m_orientationMode);
        dialog.SetHeaderText(m_headerText);
        dialog.SetHeaderWidth(m_headerWidth);
        dialog.SetFooterText(m_footerText);
        dialog.SetTopOffset(m_topOffset);
        dialog.SetBottomOffset(m_bottomOffset);
        dialog.SetNote(m_note);
        dialog.SetLeftOffset(m_leftOffset);
        dialog.SetRightOffset(m_rightOffset);
        dialog.SetPrintRange(m_printRange);
        // Centering on the screen is set before either ShowDialog call, so it applies with or
        // without an owner.
        dialog.StartPosition =
            System.Windows.Forms.FormStartPosition.CenterScreen;

        /*オーナーウインドウが指定されているならその上で開く*/
        if (owner != null)
        {
            // ShowDialog blocks until the dialog closes, and the dialog is disposed only after
            // that. The early return keeps the ownerless call below from running as well.
            dialog.ShowDialog(owner);
            dialog.Dispose();
            return;
        }

        dialog.ShowDialog();
        dialog.Dispose();
    }

    /// <summary>
    /// ダイアログを開かずに印刷する
    /// </summary>
    internal void PrintNow()
    {
        // Builds and fills the dialog exactly as ShowPrintDialogFor does, so a new setting has to
        // be copied in both methods to behave the same in each.
        PrintSetupDialog dialog = new PrintSetupDialog();
        dialog.SetOutputMode(m_outputMode);
        if (m_outputMode == OutputMode.File)
        {
            dialog.SetOutputFile(m_outputFile);
            dialog.SetHeaderFont(m_headerFont);
        }
        else
        {
            dialog.SetHeaderFont(m_headerFont);
            dialog.SetPagesPerSheet(m_pagesPerSheet);
            dialog.SetDocumentName(m_documentName);
        }

        dialog.SetPaperKind(m_paperKind);
        dialog.SetLandscape(m_landscape);
        dialog.SetMargins(m_margins);
        dialog.Size = m_pageSize;
        dialog.SetOrientationMode(m_orientationMode);
        dialog.SetHeaderText(m_headerText);
        dialog.SetHeaderWidth(m_headerWidth);
        dialog.SetFooterText(m_footerText);
        dialog.SetTopOffset(m_topOffset);
        dialog.SetBottomOffset(m_bottomOffset);
        dialog.SetNote(m_note);
        dialog.SetLeftOffset(m_leftOffset);
        dialog.SetRightOffset(m_rightOffset);
        dialog.SetPrintRange(m_printRange);
        // The footer note is passed in neither path.
        dialog.Print();
        // Runs after Print returns; the dialog is never shown, and one dialog is used per call.
        dialog.Dispose();
    }
}
