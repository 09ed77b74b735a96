/*
 * Defines the expected layout of a profile DataSet holding window placement and font settings. It
 * builds a fresh profile with default rows, checks a loaded one against that layout, and fills
 * gaps in a loaded one. CreateSettingsSet is the single model: it adds five tables, gives the
 * parameter and grammar tables one default row each and leaves the others empty. ValidateSettings
 * compares a profile with that model by table name, column name and data type, and also requires
 * the parameter row to hold no nulls. MergeWithDefaults builds the same model, passes it with the
 * profile to MessageHelper.Sync, adds default rows where a table is empty, and copies template
 * values into null cells.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

internal sealed class WindowSettingsSchema
{
    #region profile確認・作成

    /// <summary>
    /// Column names are read from resource strings once, when the type is initialised. Name,
    /// Category and Order are shared by more than one table.
    /// </summary>
    internal static readonly string FontColumn = ResourceStrings.GetString(-1566769387);
    internal static readonly string NameColumn = ResourceStrings.GetString(-1566769350);
    internal static readonly string CategoryColumn = ResourceStrings.GetString(-1566783416);
    internal static readonly string ValueColumn = ResourceStrings.GetString(-1566769356);
    internal static readonly string OrderColumn = ResourceStrings.GetString(-1566783421);
    internal static readonly string NoteColumn = ResourceStrings.GetString(-1566769969);
    internal static readonly string RevisionColumn = ResourceStrings.GetString(-1566769968);
    internal static readonly string TitleColumn = ResourceStrings.GetString(-1566769950);
    internal static readonly string AuthorColumn = ResourceStrings.GetString(-1566769923);
    internal static readonly string SourceColumn = ResourceStrings.GetString(-1566770036);
    internal static readonly string TagColumn = ResourceStrings.GetString(-1566770023);
    internal static readonly string LinkColumn = ResourceStrings.GetString(-1566770007);
    internal static readonly string EnabledColumn = ResourceStrings.GetString(-1566769991);

    /// <summary>
    /// 指定された<see cref="DataSet"/>が、アプリの動作に必要なプロファイルのデータ構造を
    /// 持つかどうかチェックする。
    /// </summary>
    /// <param name="profile">確認する<see cref="DataSet"/>。</param>
    /// <returns>プロファイルのデータ構造ならtrue。</returns>
    internal static bool ValidateSettings(System.Data.DataSet profile)
    {
        // パラメータと文法のテーブルは、それぞれ1行だけ持つ。
        if (!profile.Tables.Contains(FileDialogs.PrmTable) || profile.Tables[FileDialogs.PrmTable].Rows.Count != 1
            || !profile.Tables.Contains(FileDialogs.GrammarTable) || profile.Tables[FileDialogs.GrammarTable].Rows.Count != 1)
        {
            // A missing table, or zero rows or more than one row in either the parameter or
            // grammar table, rejects the profile before any column is compared.
            return false;
        }

        // テーブル内のデータが指定されたフォーマットで格納されているかを調べる。
        DataSet model = CreateSettingsSet();
        // Only tables and columns present in the model are checked, so a profile with extra tables
        // or extra columns still passes this part.
        foreach (DataTable modelTbl in model.Tables)
        {
            string tableName = modelTbl.TableName;
            if (!profile.Tables.Contains(tableName))
            {
                return false;
            }

            DataTable profileTbl = profile.Tables[tableName];

            foreach (DataColumn modelCol in modelTbl.Columns)
            {
                string colName = modelCol.ColumnName;
                if (!profileTbl.Columns.Contains(colName))
                {
                    return false;
                }

                DataColumn profileCol = profileTbl.Columns[colName];
                // Names must match and types must match exactly; for example, an int column in the
                // model held as string in the profile fails.
                if (modelCol.DataType != profileCol.DataType)
                {
                    return false;
                }
            }
        }

        // プロファイル用データセットの場合、値は必ず格納されているはず。
        DataRow prmRow = profile.Tables[FileDialogs.PrmTable].Rows[0];
        // Loops over the profile's own columns, so an extra column with a null value also fails.
        // Only the parameter row is checked; the grammar row's font cell may be null.
        for (int i = 0; i < profile.Tables[FileDialogs.PrmTable].Columns.Count; ++i)
        {
            string colName = profile.Tables[FileDialogs.PrmTable].Columns[i].ColumnName;
            if (prmRow.IsNull(colName))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// プロファイルが最新の状態になるように修正する。
    /// </summary>
    /// <param name="profile">修正するプロファイル。</param>
    /// <returns>修正済みプロファイル。</returns>
    internal static DataSet MergeWithDefaults(DataSet profile)
    {
        DataSet template = CreateSettingsSet();
        // The lines below index both tables in profile by name. A name that is not in the
        // collection returns null, so prmTable.Rows would throw if Sync left either table absent.
        MessageHelper.Sync(template, profile);

        DataTable prmTable = profile.Tables[FileDialogs.PrmTable];
        DataTable grmTable = profile.Tables[FileDialogs.GrammarTable];
        // An empty table gets a default row. A table that already has rows keeps them, and only
        // its first row is patched below.
        if (prmTable.Rows.Count == 0)
        {
            CreateDefaultPrm(prmTable);
        }

        if (grmTable.Rows.Count == 0)
        {
            CreateDefaultGrammar(grmTable);
        }

        DataTable templatePrm = template.Tables[FileDialogs.PrmTable];
        DataRow normalPrmRow = prmTable.Rows[0];
        DataRow loadPrmRow = templatePrm.Rows[0];
        // A cell is filled only when it is null, so stored values win over defaults. A null cell
        // in a column the template lacks would make loadPrmRow[colName] throw.
        for (int i = 0; i < prmTable.Columns.Count; ++i)
        {
            string colName = prmTable.Columns[i].ColumnName;
            if (normalPrmRow.IsNull(colName))
            {
                normalPrmRow[colName] = loadPrmRow[colName];
            }
        }

        DataTable templateGrm = template.Tables[FileDialogs.GrammarTable];
        DataRow normalGrmRow = grmTable.Rows[0];
        DataRow loadGrmRow = templateGrm.Rows[0];
        for (int i = 0; i < grmTable.Columns.Count; ++i)
        {
            string colName = grmTable.Columns[i].ColumnName;
            if (normalGrmRow.IsNull(colName))
            {
                normalGrmRow[colName] = loadGrmRow[colName];
            }
        }

        // Returns the same instance it was given, changed in place.
        return profile;
    }

    /// <summary>
    /// プロファイル用<see cref="DataSet"/>を構築する。
    /// </summary>
    /// <returns>プロファイル用<see cref="DataSet"/>。</returns>
    internal static DataSet CreateSettingsSet()
    {
        DataSet ds = new DataSet(FileDialogs.AppName);

        // パラメータ
        DataTable prmTbl = ds.Tables.Add(FileDialogs.PrmTable);

        // 文法
        DataTable grmTbl = ds.Tables.Add(FileDialogs.GrammarTable);

        DataTable ctgTbl = ds.Tables.Add(FileDialogs.CategoryTable);
        DataTable ruleTbl = ds.Tables.Add(FileDialogs.RuleTable);
        DataTable verTbl = ds.Tables.Add(FileDialogs.VersionTable);

        // Columns are added only after all five tables exist. The parameter and grammar builders
        // also insert their default row, while the other three tables stay empty.
        CreateColumnsOfParameters(prmTbl);
        CreateColumnsOfGrammarTool(grmTbl);
        CreateColumnsOfCategories(ctgTbl);
        CreateColumnsOfRules(ruleTbl);
        CreateColumnsOfVersions(verTbl);

        return ds;
    }

    private static void CreateColumnsOfParameters(DataTable prm)
    {
        // There are twenty-six parameter columns: all are int except one bool. CreateDefaultPrm
        // writes each one through the same resource ids, so a column added here needs a default
        // there as well, or ValidateSettings will reject new profiles.
        prm.Columns.Add(ResourceStrings.GetString(-1566770193), typeof(int));
        prm.Columns.Add(ResourceStrings.GetString(-1566770219), typeof(int));
        prm.Columns.Add(ResourceStrings.GetString(-1566770182), typeof(int));
        prm.Columns.Add(ResourceStrings.GetString(-1566770186), typeof(int));
        prm.Columns.Add(ResourceStrings.GetString(-1566770301), typeof(int));

        prm.Columns.Add(ResourceStrings.GetString(-1566770104), typeof(int));
        prm.Columns.Add(ResourceStrings.GetString(-1566770096), typeof(int));
        prm.Columns.Add(ResourceStrings.GetString(-1566770056), typeof(int));

        prm.Columns.Add(ResourceStrings.GetString(-1566770164), typeof(int));
        prm.Columns.Add(ResourceStrings.GetString(-1566770160), typeof(int));
        prm.Columns.Add(ResourceStrings.GetString(-1566770141), typeof(int));
        prm.Columns.Add(ResourceStrings.GetString(-1566769720), typeof(int));
        prm.Columns.Add(ResourceStrings.GetString(-1566769698), typeof(int));

        prm.Columns.Add(ResourceStrings.GetString(-1566769693), typeof(int));
        prm.Columns.Add(ResourceStrings.GetString(-1566769784), typeof(int));
        prm.Columns.Add(ResourceStrings.GetString(-1566769764), typeof(int));
        prm.Columns.Add(ResourceStrings.GetString(-1566769758), typeof(int));
        prm.Columns.Add(ResourceStrings.GetString(-1566769847), typeof(int));

        prm.Columns.Add(ResourceStrings.GetString(-1566769825), typeof(int));
        prm.Columns.Add(ResourceStrings.GetString(-1566769820), typeof(int));
        prm.Columns.Add(ResourceStrings.GetString(-1566769912), typeof(int));
        prm.Columns.Add(ResourceStrings.GetString(-1566769890), typeof(int));
        prm.Columns.Add(ResourceStrings.GetString(-1566769883), typeof(int));

        prm.Columns.Add(ResourceStrings.GetString(-1566776629), typeof(bool));
        prm.Columns.Add(ResourceStrings.GetString(-1566776624), typeof(int));
        prm.Columns.Add(ResourceStrings.GetString(-1566776603), typeof(int));

        CreateDefaultPrm(prm);
    }

    /// <summary>
    /// parameterのデフォルトデータを作成
    /// </summary>
    /// <param name="prm">parameterテーブル</param>
    private static void CreateDefaultPrm(DataTable prm)
    {
        // Every column gets a value, so a set built here passes the null check in ValidateSettings.
        DataRow newRow = prm.NewRow();

        // Values are assigned by column name, so the order here need not follow the order in which
        // the columns were added.
        newRow[ResourceStrings.GetString(-1566770219)] = 0;
        newRow[ResourceStrings.GetString(-1566770193)] = 0;
        newRow[ResourceStrings.GetString(-1566770182)] = 800;
        newRow[ResourceStrings.GetString(-1566770186)] = 600;

        // The column is int, so the FormWindowState is stored as its integer value.
        newRow[ResourceStrings.GetString(-1566770301)] = System.Convert.ToInt32(FormWindowState.Normal);

        newRow[ResourceStrings.GetString(-1566770104)] = 200;
        newRow[ResourceStrings.GetString(-1566770096)] = 200;
        newRow[ResourceStrings.GetString(-1566770056)] = 200;

        // The primary screen's working area is read once and used by both groups below that
        // subtract a box size from it.
        Rectangle workArea = Screen.PrimaryScreen.WorkingArea;

        int width = 450;
        int height = 450;
        // MessageHelper computes the point from the 450 by 450 size, and the same width and height
        // are stored beside it.
        Point centerPt = MessageHelper.GetWindowCenterPoint(width, height);
        newRow[ResourceStrings.GetString(-1566770164)] = centerPt.X;
        newRow[ResourceStrings.GetString(-1566770160)] = centerPt.Y;
        newRow[ResourceStrings.GetString(-1566770141)] = width;
        newRow[ResourceStrings.GetString(-1566769720)] = height;
        newRow[ResourceStrings.GetString(-1566769698)] = System.Convert.ToInt32(FormWindowState.Normal);

        // Worked example: with a 1920 by 1040 working area, this stores 1920 - 450 = 1470 and 1040
        // - 450 = 590.
        newRow[ResourceStrings.GetString(-1566769693)] = workArea.Width - width;
        newRow[ResourceStrings.GetString(-1566769784)] = workArea.Height - height;
        newRow[ResourceStrings.GetString(-1566769764)] = width;
        newRow[ResourceStrings.GetString(-1566769758)] = height;
        newRow[ResourceStrings.GetString(-1566769847)] = System.Convert.ToInt32(FormWindowState.Normal);

        // The same variables are reused for a 300 by 450 box; with the working area above, the
        // stored values are 1620 and 590.
        width = 300;
        height = 450;
        newRow[ResourceStrings.GetString(-1566769825)] = workArea.Width - width;
        newRow[ResourceStrings.GetString(-1566769820)] = workArea.Height - height;
        newRow[ResourceStrings.GetString(-1566769912)] = width;
        newRow[ResourceStrings.GetString(-1566769890)] = height;
        newRow[ResourceStrings.GetString(-1566769883)] = System.Convert.ToInt32(FormWindowState.Normal);

        newRow[ResourceStrings.GetString(-1566776629)] = true;
        newRow[ResourceStrings.GetString(-1566776624)] = 0;
        newRow[ResourceStrings.GetString(-1566776603)] = 0;

        // The row is added only after every column is set. This method runs both when a set is
        // built and from MergeWithDefaults when the parameter table is empty.
        prm.Rows.Add(newRow);
    }

    private static void CreateColumnsOfGrammarTool(DataTable grm)
    {
        grm.Columns.Add(FontColumn, typeof(string));
        CreateDefaultGrammar(grm);
    }

    private static void CreateDefaultGrammar(DataTable grm)
    {
        DataRow newRow = grm.NewRow();

        // The family name comes from a resource string at 9 points. FontConverter turns the font
        // into a string, and the Font is disposed at once because only that string is stored.
        Font font = new Font(ResourceStrings.GetString(-1566781831), 9f);
        FontConverter fc = new FontConverter();
        string fontStr = fc.ConvertToString(font);
        font.Dispose();
        newRow[FontColumn] = fontStr;

        grm.Rows.Add(newRow);
    }

    private static void CreateColumnsOfCategories(DataTable ctg)
    {
        // There is no default row; Order is the only int column.
        ctg.Columns.Add(CategoryColumn, typeof(string));
        ctg.Columns.Add(ValueColumn, typeof(string));
        ctg.Columns.Add(OrderColumn, typeof(int));
    }

    private static void CreateColumnsOfRules(DataTable rule)
    {
        // Uses the same Category and Order column names as the category table.
        rule.Columns.Add(NameColumn, typeof(string));
        rule.Columns.Add(CategoryColumn, typeof(string));
        rule.Columns.Add(OrderColumn, typeof(int));
        rule.Columns.Add(NoteColumn, typeof(string));
    }

    private static void CreateColumnsOfVersions(DataTable ver)
    {
        // Nine columns: Name, Order, Revision, five text columns and a final bool. None of them
        // gets a default row.
        ver.Columns.Add(NameColumn, typeof(string));
        ver.Columns.Add(OrderColumn, typeof(int));
        ver.Columns.Add(RevisionColumn, typeof(int));
        ver.Columns.Add(TitleColumn, typeof(string));
        ver.Columns.Add(AuthorColumn, typeof(string));
        ver.Columns.Add(SourceColumn, typeof(string));
        ver.Columns.Add(TagColumn, typeof(string));
        ver.Columns.Add(LinkColumn, typeof(string));
        ver.Columns.Add(EnabledColumn, typeof(bool));
    }

    #endregion
}
