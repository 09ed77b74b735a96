/*
 * Edits two linked lists backed by DataTables: a left list of export entries and a right list of
 * marker rules that belong to the selected export. Each rule row is tied to its entry because its
 * NameColumn holds that entry's NameColumn value. Callers pass the tables in through SetLeftSource
 * and SetRightSource, which keep working copies. Every add, edit, delete, reorder and file import
 * changes only those copies and the list views. CommitChanges makes the copies the live tables and
 * writes list positions into OrderColumn. The rules list can also be loaded from, and saved to, a
 * tab-separated text file read and written with code page 932.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

#region class WordListForm
public sealed class WordListForm : BaseForm
{
	#region Fields
	private System.ComponentModel.IContainer components;
	/// <summary>
	/// Table handed in by SetLeftSource and handed back by GetLeftSource; after CommitChanges it
	/// refers to the edited copy.
	/// </summary>
	private DataTable		_ExportData;
	/// <summary>
	/// Working copy of the export table that all export edits change; UpdateExportView fills the
	/// left list from it, so SetLeftSource must run before the form loads.
	/// </summary>
	private DataTable		_ExportDataCopy;
	/// <summary>
	/// Table handed in by SetRightSource; after CommitChanges it refers to the edited rules copy.
	/// </summary>
	private DataTable		_ImportData;
	/// <summary>
	/// Working copy of the rules table, holding the rows of every export entry; the right list
	/// shows only the rows whose NameColumn matches the selected entry.
	/// </summary>
	private DataTable		_ImportDataCopy;
	private Panel			_View;
	private EntryListView	_ExportListView;
	private ToolStrip		_ExportToolStrip;
	private ToolStripSeparator _ExportToolStripSeparator;
	private ToolStripButton	_NewExportButton;
	private ToolStripButton	_UpdateExportButton;
	private ToolStripButton	_DeleteExportButton;
	private ToolStripSeparator _ExportSeparator;
	private ToolStripButton	_UpExportButton;
	private ToolStripButton	_DownExportButton;
	private Panel			_Detail;
	private Panel			_DetailPanel;
	private EntryListView	_ImportListView;
	private ToolStrip		_ImportToolStrip;
	private ToolStripSeparator _ImportToolStripSeparator;
	private ToolStripButton	_NewImportButton;
	private ToolStripButton	_UpdateImportButton;
	private ToolStripButton	_DeleteImportButton;
	private ToolStripSeparator _ImportSeparator;
	private ToolStripButton	_UpImportButton;
	private ToolStripButton	_DownImportButton;
	private Splitter		_Splitter;
	private ContextMenuStrip _ExportContextMenuStrip;
	private ToolStripMenuItem _NewExportMenuItem;
	private ToolStripMenuItem _UpdateExportMenuItem;
	private ToolStripMenuItem _DeleteExportMenuItem;
	private ToolStripSeparator _ExportMenuSeparator;
	private ToolStripMenuItem _UpExportMenuItem;
	private ToolStripMenuItem _DownExportMenuItem;
	private ContextMenuStrip _ImportContextMenuStrip;
	private ToolStripMenuItem _NewImportMenuItem;
	private ToolStripMenuItem _UpdateImportMenuItem;
	private ToolStripMenuItem _DeleteImportMenuItem;
	private ToolStripSeparator _ImportMenuSeparator;
	private ToolStripMenuItem _UpImportMenuItem;
	private ToolStripMenuItem _DownImportMenuItem;
	private ToolStripSeparator _FileSeparator;
	private ToolStripButton	_ImportFromButton;
	private ToolStripButton	_ExportToButton;
	private ImageList		_ImageList;
	private FontPreview		_ExportNavPanel;
	private FontPreview		_ImportNavPanel;
	#endregion

	#region Constructor
	/// <summary>
	/// Wires each toolbar button and its context-menu twin to the same handler, so both always run
	/// the same operation.
	/// </summary>
	public WordListForm()
	{
		// Initialize components.
		InitializeComponent();

		this.Text = TextMarkerResources.ParameterSetting;
		_DetailPanel.Dock = DockStyle.Fill;
		_ExportListView.Dock = DockStyle.Fill;
		_ImportListView.Dock = DockStyle.Fill;
		_ExportListView.ContextMenuStrip = _ExportContextMenuStrip;
		_ImportListView.ContextMenuStrip = _ImportContextMenuStrip;

		// setup Export list
		_ExportListView.SmallImageList = _ImageList;
		// The export list has one column, which shows the CategoryColumn text of each entry row.
		_ExportListView.Columns.Add( TextMarkerResources.FileName );

		// setup marker list
		_ImportListView.SmallImageList = _ImageList;
		// The four rules columns are filled in this order by CreatePhrase, UpdatePhrase,
		// UpdateImportView and CreateTextMarkerTable, and SetImportBackColor styles sub-items 2
		// and 3; adding or reordering columns must keep those indexes in step.
		ColumnHeader name = _ImportListView.Columns.Add( TextMarkerResources.Name );
		ColumnHeader tagColumn = _ImportListView.Columns.Add( TextMarkerResources.TagColumn );
		ColumnHeader forecolor = _ImportListView.Columns.Add( TextMarkerResources.Fore );
		ColumnHeader backcolor = _ImportListView.Columns.Add( TextMarkerResources.Back );
		name.Width = 170;
		tagColumn.Width = 110;
		forecolor.Width = 60;
		backcolor.Width = 60;
		forecolor.TextAlign = HorizontalAlignment.Center;
		backcolor.TextAlign = HorizontalAlignment.Center;

		// setup image
		_NewExportButton.Image = _ImageList.Images[ "NEW" ];
		// The image keys used here and for item icons are the names assigned to _ImageList in
		// InitializeComponent; a key with no matching image leaves the button without one.
		_UpdateExportButton.Image = _ImageList.Images[ "ADD" ];
		_DeleteExportButton.Image = _ImageList.Images[ "UPDATE" ];
		_UpExportButton.Image = _ImageList.Images[ "UP" ];
		_DownExportButton.Image = _ImageList.Images[ "DOWN" ];
		_NewExportMenuItem.Image = _ImageList.Images[ "NEW" ];
		_UpdateExportMenuItem.Image = _ImageList.Images[ "ADD" ];
		_DeleteExportMenuItem.Image = _ImageList.Images[ "UPDATE" ];
		_UpExportMenuItem.Image = _ImageList.Images[ "UP" ];
		_DownExportMenuItem.Image = _ImageList.Images[ "DOWN" ];
		_NewImportButton.Image = _ImageList.Images[ "NEW" ];
		_UpdateImportButton.Image = _ImageList.Images[ "ADD" ];
		_DeleteImportButton.Image = _ImageList.Images[ "UPDATE" ];
		_UpImportButton.Image = _ImageList.Images[ "UP" ];
		_DownImportButton.Image = _ImageList.Images[ "DOWN" ];
		_ImportFromButton.Image = _ImageList.Images[ "OPEN" ];
		_ExportToButton.Image = _ImageList.Images[ "EXPORT" ];
		_NewImportMenuItem.Image = _ImageList.Images[ "NEW" ];
		_UpdateImportMenuItem.Image = _ImageList.Images[ "ADD" ];
		_DeleteImportMenuItem.Image = _ImageList.Images[ "UPDATE" ];
		_UpImportMenuItem.Image = _ImageList.Images[ "UP" ];
		_DownImportMenuItem.Image = _ImageList.Images[ "DOWN" ];

		// setup events
		_NewExportButton.Click += new EventHandler( NewExportButton_Click );
		_UpdateExportButton.Click += new EventHandler( UpdateExportButton_Click );
		_DeleteExportButton.Click += new EventHandler( DeleteExportButton_Click );
		_UpExportButton.Click += new EventHandler( UpExportButton_Click );
		_DownExportButton.Click += new EventHandler( DownExportButton_Click );
		_NewExportMenuItem.Click += new EventHandler( NewExportButton_Click );
		_UpdateExportMenuItem.Click += new EventHandler( UpdateExportButton_Click );
		_DeleteExportMenuItem.Click += new EventHandler( DeleteExportButton_Click );
		_UpExportMenuItem.Click += new EventHandler( UpExportButton_Click );
		_DownExportMenuItem.Click += new EventHandler( DownExportButton_Click );
		_NewImportButton.Click += new EventHandler( NewImportButton_Click );
		_UpdateImportButton.Click += new EventHandler( UpdateImportButton_Click );
		_DeleteImportButton.Click += new EventHandler( DeleteImportButton_Click );
		_UpImportButton.Click += new EventHandler( UpImportButton_Click );
		_DownImportButton.Click += new EventHandler( DownImportButton_Click );
		_ImportFromButton.Click += new EventHandler( ImportFromButton_Click );
		_ExportToButton.Click += new EventHandler( ExportToButton_Click );
		_NewImportMenuItem.Click += new EventHandler( NewImportButton_Click );
		_UpdateImportMenuItem.Click += new EventHandler( UpdateImportButton_Click );
		_DeleteImportMenuItem.Click += new EventHandler( DeleteImportButton_Click );
		_UpImportMenuItem.Click += new EventHandler( UpImportButton_Click );
		_DownImportMenuItem.Click += new EventHandler( DownImportButton_Click );
		// EditRequested and DeleteRequested are raised by EntryListView and lead to the same
		// operations as the Update and Delete buttons.
		_ExportListView.EditRequested += new ItemEventHandler( ExportListView_EditRequested );
		_ExportListView.DeleteRequested += new ItemEventHandler( ExportListView_DeleteRequested );
		_ExportListView.SelectedIndexChanged += new EventHandler( ExportListView_SelectedIndexChanged );
		_ImportListView.EditRequested += new ItemEventHandler( ImportListView_EditRequested );
		_ImportListView.DeleteRequested += new ItemEventHandler( ImportListView_DeleteRequested );
		_ImportListView.SelectedIndexChanged += new EventHandler( ImportListView_SelectedIndexChanged );
		// Loading is deferred to the Load event so that SetLeftSource and SetRightSource can be
		// called after construction and before the first view is built.
		this.Load += new EventHandler( Form_Load );
	}
	#endregion

	#region Data sources
	/// <summary>
	/// Gets data of the file list.
	/// </summary>
	internal DataTable GetLeftSource()
	{
		return _ExportData;
	}

	/// <summary>
	/// Sets data of the file list.
	/// </summary>
	internal void SetLeftSource( DataTable table )
	{
		// Copy makes a separate table with the same schema and rows, so edits go to
		// _ExportDataCopy until CommitChanges swaps it in.
		_ExportData = table;
		_ExportDataCopy = _ExportData.Copy();
	}

	/// <summary>
	/// Gets data of the marker list.
	/// </summary>
	internal DataTable GetRightSource()
	{
		return _ImportData;
	}

	/// <summary>
	/// Sets data of the marker list.
	/// </summary>
	internal void SetRightSource( DataTable table )
	{
		// Same copy rule as SetLeftSource, applied to the rules table.
		_ImportData = table;
		_ImportDataCopy = _ImportData.Copy();
	}
	#endregion

	#region Event Handlers
	/// <summary>
	/// Fills the export list and disables the rules panel; the panel is enabled again by
	/// UpdateNavControlState when an export entry is selected.
	/// </summary>
	void Form_Load( object sender, EventArgs e )
	{
		try
		{
			// In the designer the data tables are never set, so building the view would fail on
			// the null copies.
			if ( this.DesignMode )
			{
				return;
			}
			UpdateExportView();
			// Runs after UpdateExportView, which may already have enabled the panel, so the rules
			// side always starts disabled.
			_DetailPanel.Enabled = false;
		}
		catch ( Exception exp )
		{
			MessageHelper.Show( this, exp );
		}
	}
	void NewExportButton_Click( object sender, EventArgs e )
	{
		try
		{
			CreateExport();
		}
		catch ( Exception exp )
		{
			MessageHelper.Show( this, exp );
		}
	}
	void UpdateExportButton_Click( object sender, EventArgs e )
	{
		try
		{
			UpdateExport();
		}
		catch ( Exception exp )
		{
			MessageHelper.Show( this, exp );
		}
	}
	void DeleteExportButton_Click( object sender, EventArgs e )
	{
		try
		{
			DeleteExport();
		}
		catch ( Exception exp )
		{
			MessageHelper.Show( this, exp );
		}
	}
	void UpExportButton_Click( object sender, EventArgs e )
	{
		try
		{
			_ExportListView.MoveSelectedItemsUp();
		}
		catch ( Exception exp )
		{
			MessageHelper.Show( this, exp );
		}
	}
	void DownExportButton_Click( object sender, EventArgs e )
	{
		try
		{
			_ExportListView.MoveSelectedItemsDown();
		}
		catch ( Exception exp )
		{
			MessageHelper.Show( this, exp );
		}
	}
	void NewImportButton_Click( object sender, EventArgs e )
	{
		try
		{
			// OrderColumn is renumbered only when a rule was actually added; CreatePhrase returns
			// false if the dialog is cancelled.
			if ( CreatePhrase() )
			{
				InitializeSortValues( _ImportListView );
			}
		}
		catch ( Exception exp )
		{
			MessageHelper.Show( this, exp );
		}
	}
	void UpdateImportButton_Click( object sender, EventArgs e )
	{
		try
		{
			UpdatePhrase();
		}
		catch ( Exception exp )
		{
			MessageHelper.Show( this, exp );
		}
	}
	void DeleteImportButton_Click( object sender, EventArgs e )
	{
		try
		{
			if ( DeleteSelectedImportItems() )
			{
				InitializeSortValues( _ImportListView );
			}
		}
		catch ( Exception exp )
		{
			MessageHelper.Show( this, exp );
		}
	}
	void UpImportButton_Click( object sender, EventArgs e )
	{
		try
		{
			_ImportListView.MoveSelectedItemsUp();
			// After the move, each rule row's OrderColumn is set to its new index so the order
			// survives a reload of the rules list.
			InitializeSortValues( _ImportListView );
		}
		catch ( Exception exp )
		{
			MessageHelper.Show( this, exp );
		}
	}
	void DownImportButton_Click( object sender, EventArgs e )
	{
		try
		{
			_ImportListView.MoveSelectedItemsDown();
			InitializeSortValues( _ImportListView );
		}
		catch ( Exception exp )
		{
			MessageHelper.Show( this, exp );
		}
	}
	void ImportFromButton_Click( object sender, EventArgs e )
	{
		try
		{
			// An empty path means the dialog was cancelled.
			string path = MessageHelper.OpenFileDialog( FileDialogs.TextMarkerFilter, this );
			if ( path.Length == 0 ) return;

			// The imported rules replace the current list and go to the selected export entry.
			ImportFromFile( path );
			InitializeSortValues( _ImportListView );
		}
		catch ( Exception exp )
		{
			MessageHelper.Show( this, exp );
		}
	}
	void ExportToButton_Click( object sender, EventArgs e )
	{
		try
		{
			// Saving an empty list is refused with a message instead of writing an empty file.
			if ( _ImportListView.Items.Count == 0 )
			{
				MessageHelper.ErrorMessageBox( this, TextMarkerResources.NoItemsInListView );
				return;
			}

			string path = MessageHelper.SaveFileDialog( FileDialogs.TextMarkerFilter, this );
			if ( path.Length == 0 ) return;

			ExportTo( path );
		}
		catch ( Exception exp )
		{
			MessageHelper.Show( this, exp );
		}
	}
	void ExportListView_EditRequested( object sender, ItemEventArgs e )
	{
		try
		{
			UpdateExport();
		}
		catch ( Exception exp )
		{
			MessageHelper.Show( this, exp );
		}
	}
	void ExportListView_DeleteRequested( object sender, ItemEventArgs e )
	{
		try
		{
			DeleteExport();
		}
		catch ( Exception exp )
		{
			MessageHelper.Show( this, exp );
		}
	}
	/// <summary>
	/// Rebuilds the rules list for the newly selected entry, then refreshes both sets of navigation
	/// buttons; with no selection the file name is empty and the rules list is simply cleared.
	/// </summary>
	void ExportListView_SelectedIndexChanged( object sender, EventArgs e )
	{
		try
		{
			string file = GetSelectedFileName();
			UpdateImportView( file );
			UpdateNavControlState();
			UpdateImportNavControlState();
		}
		catch ( Exception exp )
		{
			MessageHelper.Show( this, exp );
		}
	}
	void ImportListView_EditRequested( object sender, ItemEventArgs e )
	{
		try
		{
			UpdatePhrase();
		}
		catch ( Exception exp )
		{
			MessageHelper.Show( this, exp );
		}
	}
	void ImportListView_DeleteRequested( object sender, ItemEventArgs e )
	{
		try
		{
			DeleteSelectedImportItems();
		}
		catch ( Exception exp )
		{
			MessageHelper.Show( this, exp );
		}
	}
	void ImportListView_SelectedIndexChanged( object sender, EventArgs e )
	{
		try
		{
			UpdateImportNavControlState();
		}
		catch ( Exception exp )
		{
			MessageHelper.Show( this, exp );
		}
	}
	#endregion

	#region Operations
	#region Export
	/// <summary>
	/// Asks for a name and write mode, then appends a new entry row to the export copy and selects
	/// its list item.
	/// </summary>
	void CreateExport()
	{
		try
		{
			// get create parameter
			string name = string.Empty;
			int mode = 0;
			EntryEditDialog dlg = new EntryEditDialog();
			try
			{
				dlg.Text = TextMarkerResources.NewExport;
				dlg.SetFileName( name );

				// display inpur dialog
				if ( DialogResult.Cancel == dlg.ShowDialog( this ) )
				{
					return;
				}
				name = dlg.GetFileName();
				mode = dlg.GetWriteMode();
			}
			finally
			{
				dlg.Dispose();
			}

			// update list
			_ExportListView.BeginUpdate();
			// The new row's key comes from MessageHelper.CreateSortColumnValue over NameColumn;
			// rule rows later use this key as their owner reference.
			string id = MessageHelper.CreateSortColumnValue( _ExportDataCopy, WindowSettingsSchema.NameColumn );
			DataRow row = _ExportDataCopy.NewRow();
			row[ WindowSettingsSchema.NameColumn ] = id;
			// CategoryColumn holds the name shown in the list and NoteColumn holds the write mode,
			// which UpdateExport parses back as an int.
			row[ WindowSettingsSchema.CategoryColumn ] = name;
			row[ WindowSettingsSchema.NoteColumn ] = mode;
			_ExportDataCopy.Rows.Add( row );
			ListViewItem lvi = _ExportListView.AddItem( false, new string[] { name } );
			lvi.Tag = row;
			lvi.Selected = true;		// if listView loses focus, the ImportListView
			lvi.Focused = true;			// will not be updated with
			lvi.ImageKey = "ITEM";		// selection change event.
		}
		finally
		{
			// EndUpdate also runs when the dialog is cancelled and BeginUpdate was never called.
			_ExportListView.EndUpdate();
		}
	}

	/// <summary>
	/// Edits the first selected entry in place by writing the dialog's results back to the DataRow
	/// stored in the item's Tag.
	/// </summary>
	void UpdateExport()
	{
		// check item count
		if ( _ExportListView.SelectedItems.Count == 0 )
		{
			return;
		}
		try
		{
			// get selected item
			ListViewItem selectedItem = _ExportListView.SelectedItems[ 0 ];
			DataRow selected = ( DataRow )selectedItem.Tag;
			string name = selected[ WindowSettingsSchema.CategoryColumn ].ToString();
			string modeName = selected[ WindowSettingsSchema.NoteColumn ].ToString();
			int mode = 0;
			// If the stored mode is not an integer, TryParse leaves 0 and the dialog opens with
			// mode 0.
			int.TryParse( modeName, out mode );

			// get update parameter
			EntryEditDialog dlg = new EntryEditDialog();
			try
			{
				dlg.Text = TextMarkerResources.DialogTitleEditExport;
				dlg.SetFileName( name );
				dlg.SetWriteMode( mode );

				// display inpur dialog
				if ( DialogResult.Cancel == dlg.ShowDialog( this ) )
				{
					return;
				}
				name = dlg.GetFileName();
				mode = dlg.GetWriteMode();
			}
			finally
			{
				dlg.Dispose();
			}

			// update list
			selected[ WindowSettingsSchema.CategoryColumn ] = name;
			selected[ WindowSettingsSchema.NoteColumn ] = mode;
			_ExportListView.BeginUpdate();
			_ExportListView.UpdateItemText( selectedItem, new string[] { name } );
			selectedItem.ImageKey = "ITEM";
		}
		finally
		{
			_ExportListView.EndUpdate();
		}
	}

	/// <summary>
	/// Removes the selected entry and, if the list view reports a removal, deletes every rule row
	/// that belongs to it from the rules copy.
	/// </summary>
	void DeleteExport()
	{
		// check item count
		if ( _ExportListView.SelectedItems.Count == 0 )
		{
			return;
		}
		try
		{
			// update export list
			_ExportListView.BeginUpdate();
			_ImportListView.BeginUpdate();
			// The key is read before the item is removed, because once it is removed there is no
			// selection left to read it from.
			string fileName = GetSelectedFileName();
			ListViewItem lvi = _ExportListView.SelectedItems[ 0 ];
			bool removed = _ExportListView.RemoveItem( lvi, true );

			// remove markers of the removed file
			if ( removed )
			{
				// Builds a DataTable filter expression in which single quotes are doubled; for
				// example, a key O'Neil becomes NameColumn = 'O''Neil'.
				string condition = WindowSettingsSchema.NameColumn + " = '" + fileName.Replace( "'", "''" ) + "'";
				DataRow[] rows = _ImportDataCopy.Select( condition );
				// The matching rows are gathered into an array first, so removing them from Rows
				// does not disturb the loop.
				for ( int i=0; i<rows.Length; i++ )
				{
					_ImportDataCopy.Rows.Remove( rows[ i ] );
				}
			}
		}
		finally
		{
			_ImportListView.EndUpdate();
			_ExportListView.EndUpdate();
		}
	}
	#endregion

	#region Import
	/// <summary>
	/// Shows the rule dialog and, on OK, adds a rule row for the selected entry; returns true only
	/// when a row was added.
	/// </summary>
	bool CreatePhrase()
	{
		try
		{
			// get create parameter
			int category = 1;
			string name = string.Empty;
			string phrase = string.Empty;
			string tag = string.Empty;
			string foreText = string.Empty;
			string backText = string.Empty;
			bool bold = false;
			Color foreColor = Color.Empty;
			Color backColor = Color.Empty;
			RuleEditDialog dlg = new RuleEditDialog();
			try
			{
				dlg.Text = TextMarkerResources.DialogTitleNewPhrase;

				// display inpur dialog
				if ( DialogResult.Cancel == dlg.ShowDialog( this ) )
				{
					return false;
				}
				category = dlg.GetElemCategory();
				// Category 1 keeps only the element name and clears phrase and tag; categories 2
				// and 3 keep phrase and tag and clear the name, so each row fills one of the two
				// field groups.
				if ( category == 1 )
				{
					name = dlg.GetElemName();
					phrase = string.Empty;
					tag = string.Empty;
				}
				else
				{
					name = string.Empty;
					phrase = dlg.GetNamePhrase();
					tag = dlg.GetTag();
				}
				foreText = dlg.GetForeColorText();
				backText = dlg.GetBackColorText();
				bold = dlg.GetIsBold();
				foreColor = dlg.GetForeColor();
				backColor = dlg.GetBackColor();
			}
			finally
			{
				dlg.Dispose();
			}

			// update list
			_ImportListView.BeginUpdate();
			string fileName = GetSelectedFileName();
			DataRow row = _ImportDataCopy.NewRow();
			// Links the rule to the entry that is selected now; the rules panel is disabled when
			// no entry is selected.
			row[ WindowSettingsSchema.NameColumn ] = fileName;
			row[ WindowSettingsSchema.RevisionColumn ] = category;
			row[ WindowSettingsSchema.TitleColumn ] = name;
			row[ WindowSettingsSchema.AuthorColumn ] = phrase;
			row[ WindowSettingsSchema.SourceColumn ] = tag;
			// The table stores the colours as the dialog's text, while the Color values from the
			// dialog are used only to style this list item.
			row[ WindowSettingsSchema.TagColumn ] = foreText;
			row[ WindowSettingsSchema.LinkColumn ] = backText;
			row[ WindowSettingsSchema.EnabledColumn ] = bold;
			_ImportDataCopy.Rows.Add( row );
			string typeText = GetCategoryString( category );
			string infoText = CreateImportInfoText( category, name, phrase, tag );
			ListViewItem lvi = _ImportListView.AddItem( false, new string[] {
				typeText, infoText, TextMarkerResources.ColorSample, TextMarkerResources.ColorSample
			} );
			lvi.Tag = row;
			SetImportBackColor( lvi, foreColor, backColor );
			lvi.Selected = true;
			lvi.Focused = true;
			string imageKey = "PHRASE";
			// The icon shows the bold flag: "BOLD" when set, otherwise "PHRASE".
			if ( bold ) imageKey = "BOLD";
			lvi.ImageKey = imageKey;

			return true;
		}
		finally
		{
			_ImportListView.EndUpdate();
		}
	}

	/// <summary>
	/// Loads the first selected rule into the dialog and, on OK, writes the edited fields back to
	/// the same DataRow before refreshing its list item.
	/// </summary>
	void UpdatePhrase()
	{
		if ( _ImportListView.SelectedItems.Count == 0 )
		{
			return;
		}
		try
		{
			// get selected item
			ListViewItem selectedItem = _ImportListView.SelectedItems[ 0 ];
			DataRow selected = ( DataRow )selectedItem.Tag;
			int type = Convert.ToInt32( selected[ WindowSettingsSchema.RevisionColumn ] );
			string name = selected[ WindowSettingsSchema.TitleColumn ].ToString();
			string namePhrase = selected[ WindowSettingsSchema.AuthorColumn ].ToString();
			string tag = selected[ WindowSettingsSchema.SourceColumn ].ToString();
			string foreText = selected[ WindowSettingsSchema.TagColumn ].ToString();
			string backText = selected[ WindowSettingsSchema.LinkColumn ].ToString();
			bool bold = Convert.ToBoolean( selected[ WindowSettingsSchema.EnabledColumn ] );

			Color foreColor = Color.Empty;
			Color backColor = Color.Empty;

			// get update parameter
			RuleEditDialog dlg = new RuleEditDialog();
			try
			{
				dlg.Text = TextMarkerResources.DialogTitleEditPhrase;
				dlg.SetElemCategory( type );
				dlg.SetElemName( name );
				dlg.SetNamePhrase( namePhrase );
				dlg.SetTag( tag );
				dlg.SetForeColorText( foreText );
				dlg.SetBackColorText( backText );
				dlg.SetIsBold( bold );

				// display inpur dialog
				if ( DialogResult.Cancel == dlg.ShowDialog( this ) )
				{
					return;
				}
				type = dlg.GetElemCategory();
				// The same category split as CreatePhrase, so switching a rule between category 1
				// and the others clears the fields it no longer uses.
				if ( type == 1 )
				{
					name = dlg.GetElemName();
					namePhrase = string.Empty;
					tag = string.Empty;
				}
				else
				{
					name = string.Empty;
					namePhrase = dlg.GetNamePhrase();
					tag = dlg.GetTag();
				}
				foreText = dlg.GetForeColorText();
				backText = dlg.GetBackColorText();
				bold = dlg.GetIsBold();
				foreColor = dlg.GetForeColor();
				backColor = dlg.GetBackColor();
			}
			finally
			{
				dlg.Dispose();
			}

			// update table
			selected[ WindowSettingsSchema.RevisionColumn ] = type;
			selected[ WindowSettingsSchema.TitleColumn ] = name;
			selected[ WindowSettingsSchema.AuthorColumn ] = namePhrase;
			selected[ WindowSettingsSchema.SourceColumn ] = tag;
			selected[ WindowSettingsSchema.TagColumn ] = foreText;
			selected[ WindowSettingsSchema.LinkColumn ] = backText;
			selected[ WindowSettingsSchema.EnabledColumn ] = bold;

			// update listview
			_ImportListView.BeginUpdate();
			string text = GetCategoryString( type );
			string infoText = CreateImportInfoText( type, name, namePhrase, tag );
			_ImportListView.UpdateItemText( selectedItem, new string[] {
				text, infoText, TextMarkerResources.ColorSample, TextMarkerResources.ColorSample
			} );
			SetImportBackColor( selectedItem, foreColor, backColor );
			string imageKey = "PHRASE";
			if ( bold ) imageKey = "BOLD";
			selectedItem.ImageKey = imageKey;
		}
		finally
		{
			_ImportListView.EndUpdate();
		}
	}

	/// <summary>
	/// Removes only the first selected item; the list is set to single selection, so that is the
	/// whole selection.
	/// </summary>
	bool DeleteSelectedImportItems()
	{
		if ( _ImportListView.SelectedItems.Count == 0 )
		{
			return false;
		}

		try
		{
			_ImportListView.BeginUpdate();
			ListViewItem lvi = _ImportListView.SelectedItems[ 0 ];
			_ImportListView.RemoveItem( lvi, true );

			return true;
		}
		finally
		{
			_ImportListView.EndUpdate();
		}
	}
	#endregion

	#region Navigation control
	/// <summary>
	/// With no export entry selected, the edit, delete and move commands for entries are disabled,
	/// and so is the whole rules panel, so no rule can be created without an owner.
	/// </summary>
	void UpdateNavControlState()
	{
		if ( _ExportListView.SelectedItems.Count == 0 )
		{
			// disable export navigation controls
			_UpdateExportButton.Enabled = false;
			_DeleteExportButton.Enabled = false;
			_UpExportButton.Enabled = false;
			_DownExportButton.Enabled = false;
			_UpdateExportMenuItem.Enabled = false;
			_DeleteExportMenuItem.Enabled = false;
			_UpExportMenuItem.Enabled = false;
			_DownExportMenuItem.Enabled = false;

			// disable import navigation controls
			_DetailPanel.Enabled = false;
			return;
		}

		// enable export navigation controls
		_UpdateExportButton.Enabled = true;
		_DeleteExportButton.Enabled = true;
		_UpExportButton.Enabled = true;
		_DownExportButton.Enabled = true;
		_UpdateExportMenuItem.Enabled = true;
		_DeleteExportMenuItem.Enabled = true;
		_UpExportMenuItem.Enabled = true;
		_DownExportMenuItem.Enabled = true;

		// enable import navigation controls
		_DetailPanel.Enabled = true;
	}

	/// <summary>
	/// Does the same for the rules commands, based only on the rules list selection; it does not
	/// touch the panel's enabled state.
	/// </summary>
	void UpdateImportNavControlState()
	{
		if ( _ImportListView.SelectedItems.Count == 0 )
		{
			// disable import navigation controls
			_UpdateImportButton.Enabled = false;
			_DeleteImportButton.Enabled = false;
			_UpImportButton.Enabled = false;
			_DownImportButton.Enabled = false;
			_UpdateImportMenuItem.Enabled = false;
			_DeleteImportMenuItem.Enabled = false;
			_UpImportMenuItem.Enabled = false;
			_DownImportMenuItem.Enabled = false;
			return;
		}

		// enable import navigation controls
		_UpdateImportButton.Enabled = true;
		_DeleteImportButton.Enabled = true;
		_UpImportButton.Enabled = true;
		_DownImportButton.Enabled = true;
		_UpdateImportMenuItem.Enabled = true;
		_DeleteImportMenuItem.Enabled = true;
		_UpImportMenuItem.Enabled = true;
		_DownImportMenuItem.Enabled = true;
	}
	#endregion

	#region View
	/// <summary>
	/// Rebuilds the export list from the copy, sorted by OrderColumn, and refreshes the button
	/// state; the rebuild clears any selection.
	/// </summary>
	void UpdateExportView()
	{
		try
		{
			_ExportListView.BeginUpdate();

			// clear
			_ExportListView.Items.Clear();

			// get sorted rows
			DataRow[] rows = _ExportDataCopy.Select( string.Empty, WindowSettingsSchema.OrderColumn );
			for ( int i=0; i<rows.Length; i++ )
			{
				DataRow row = rows[ i ];
				string name = row[ WindowSettingsSchema.CategoryColumn ].ToString();
				ListViewItem lvi = _ExportListView.AddItem( false, new string[] { name } );
				lvi.Tag = row;
				lvi.ImageKey = "ITEM";
			}
			_ExportListView.AutoResizeColumns( ColumnHeaderAutoResizeStyle.HeaderSize );

			UpdateNavControlState();
		}
		finally
		{
			_ExportListView.EndUpdate();
		}
	}

	/// <summary>
	/// Rebuilds the rules list with only the rows owned by fileName, sorted by OrderColumn; an
	/// empty name leaves the list empty.
	/// </summary>
	void UpdateImportView( string fileName )
	{
		try
		{
			_ImportListView.BeginUpdate();

			// clear
			_ImportListView.Items.Clear();

			// update list of selected file
			if ( 0 < fileName.Length )
			{
				string condition = WindowSettingsSchema.NameColumn + " = '" + fileName.Replace( "'", "''" ) + "'";
				DataRow[] rows = _ImportDataCopy.Select( condition, WindowSettingsSchema.OrderColumn );
				for ( int i=0; i<rows.Length; i++ )
				{
					DataRow row = rows[ i ];
					int type = Convert.ToInt32( row[ WindowSettingsSchema.RevisionColumn ] );
					string name = row[ WindowSettingsSchema.TitleColumn ].ToString();
					string namePhrase = row[ WindowSettingsSchema.AuthorColumn ].ToString();
					string tag = row[ WindowSettingsSchema.SourceColumn ].ToString();
					string forecolor = row[ WindowSettingsSchema.TagColumn ].ToString();
					string backcolor = row[ WindowSettingsSchema.LinkColumn ].ToString();
					bool bold = Convert.ToBoolean( row[ WindowSettingsSchema.EnabledColumn ] );

					// obtain system color
					Color fore = Color.Yellow;
					try { fore = MessageHelper.GetColorFromArgbString( forecolor ); }
					catch { }
					Color back = Color.Red;
					try { back = MessageHelper.GetColorFromArgbString( backcolor ); }
					catch { }

					// add item
					string catText = GetCategoryString( type );
					string infoText = CreateImportInfoText( type, name, namePhrase, tag );
					ListViewItem lvi = _ImportListView.AddItem( false, new string[] {
						catText, infoText, TextMarkerResources.ColorSample, TextMarkerResources.ColorSample
					} );
					lvi.Tag = row;
					SetImportBackColor( lvi, fore, back );

					// set item icon
					string imageKey = "PHRASE";
					if ( bold ) imageKey = "BOLD";
					lvi.ImageKey = imageKey;
				}
			}

			// update navigation control state
			UpdateImportNavControlState();
		}
		finally
		{
			_ImportListView.EndUpdate();
		}
	}

	/// <summary>
	/// Maps category 1, 2 and 3 to their resource labels; any other value gives an empty string.
	/// </summary>
	private string GetCategoryString( int type )
	{
		string catText = string.Empty;
		switch ( type )
		{
			case 1: catText = TextMarkerResources.Phrase; break;
			case 2: catText = TextMarkerResources.Regex; break;
			case 3: catText = TextMarkerResources.RangeRegex; break;
		}
		return catText;
	}

	/// <summary>
	/// Builds the second column's text from the fields that the category uses; for example,
	/// category 3 with phrase abc and tag x gives "abc [ x", and an unknown category gives an empty
	/// string.
	/// </summary>
	private string CreateImportInfoText( int category, string elemName, string phrase, string tag )
	{
		string infoText = string.Empty;
		switch ( category )
		{
			case 1:
				infoText = elemName;
				break;
			case 2:
				infoText = phrase + " :: ";
				break;
			case 3:
				infoText = phrase + " [ " + tag;
				break;
		}
		return infoText;
	}

	/// <summary>
	/// Shows each colour as the ColorSample text drawn in that colour; a colour equal to the item's
	/// own background would be invisible, so it is shown as the NoColor text in silver.
	/// </summary>
	private void SetImportBackColor( ListViewItem lvi, Color fore, Color back )
	{
		// Without this, the item's style overrides each sub-item's ForeColor and the colour
		// columns would not show their colours.
		lvi.UseItemStyleForSubItems = false;
		Color c = lvi.BackColor;
		// Colours are compared by ARGB value, so a named colour and an unnamed one with the same
		// components count as equal.
		if ( fore.ToArgb() == c.ToArgb() )
		{
			lvi.SubItems[ 2 ].Text = TextMarkerResources.NoColor;
			lvi.SubItems[ 2 ].ForeColor = Color.Silver;
		}
		else
			lvi.SubItems[ 2 ].ForeColor = fore;
		if ( back.ToArgb() == c.ToArgb() )
		{
			lvi.SubItems[ 3 ].Text = TextMarkerResources.NoColor;
			lvi.SubItems[ 3 ].ForeColor = Color.Silver;
		}
		else
			lvi.SubItems[ 3 ].ForeColor = back;
	}
	#endregion

	#region I/O
	/// <summary>
	/// Replaces the rules list with the parsed lines and adds a row to the rules copy for each line
	/// that passes the checks; lines that fail are skipped without a message.
	/// </summary>
	bool CreateTextMarkerTable( ArrayList phraseList )
	{
		try
		{
			_ImportListView.BeginUpdate();

			// clear list
			for ( int i=_ImportListView.Items.Count-1; 0<=i; i-- )
			{
				ListViewItem lvi = _ImportListView.Items[ i ];
				_ImportListView.RemoveItem( lvi, false );
			}

			// update list and table
			for ( int i=0; i<phraseList.Count; i++ )
			{
				string[] value = ( string[] )phraseList[ i ];
				int length = value.Length;
				// A line needs at least id, phrase, tag, foreground and background; a blank line
				// splits into a single field and is skipped here.
				if ( length < 5 )
				{
					continue;
				}
				string idText = value[ 0 ];
				string name = string.Empty;
				string phrase = value[ 1 ];
				string tag = value[ 2 ];
				string color = value[ 3 ];
				string backcolor = value[ 4 ];
				string boldText = string.Empty;
				if ( 6 <= length )
				{
					boldText = value[ 5 ];
				}
				bool bold = false;
				if ( 0 < boldText.Length )
				{
					// Accepts "1" or any text that Convert.ToBoolean understands; for example, "0"
					// throws, the throw is caught, and bold stays false.
					try { bold = boldText == "1" || Convert.ToBoolean( boldText ); }
					catch { }
				}
				int id = 0;
				try { id = Convert.ToInt32( idText ); }
				catch { continue; }
				// Only categories 1 to 3 are accepted, matching GetCategoryString; for example, id
				// 4 skips the line.
				if ( !( 1 <= id && id <= 3 ) )
				{
					continue;
				}
				Color fore = Color.Empty;
				Color back = Color.Empty;
				try { fore = MessageHelper.GetColorFromArgbString( color ); }
				catch { continue; }
				try { back = MessageHelper.GetColorFromArgbString( backcolor ); }
				catch { continue; }
				// A colour that parses to Color.Empty is treated like one that fails to parse, and
				// the line is skipped.
				if ( fore == Color.Empty || back == Color.Empty )
				{
					continue;
				}
				switch ( id )
				{
					case 1:
						// For category 1 the file's phrase field is the element name, which
						// mirrors ExportTo writing the name into that field.
						if ( phrase.Length == 0 ) continue;
						name = phrase;
						break;
					case 2:
						if ( phrase.Length == 0 ) continue;
						break;
					case 3:
						if ( phrase.Length == 0 || tag.Length == 0 ) continue;
						break;
				}

				// Each imported row is owned by the entry selected at import time.
				string fileName = GetSelectedFileName();
				DataRow row = _ImportDataCopy.NewRow();
				row[ WindowSettingsSchema.NameColumn ] = fileName;
				row[ WindowSettingsSchema.RevisionColumn ] = id;
				row[ WindowSettingsSchema.TitleColumn ] = name;
				row[ WindowSettingsSchema.AuthorColumn ] = phrase;
				row[ WindowSettingsSchema.SourceColumn ] = tag;
				row[ WindowSettingsSchema.TagColumn ] = color;
				row[ WindowSettingsSchema.LinkColumn ] = backcolor;
				row[ WindowSettingsSchema.EnabledColumn ] = bold;
				_ImportDataCopy.Rows.Add( row );

				string type = GetCategoryString( id );
				string infoText = CreateImportInfoText( id, name, phrase, tag );
				ListViewItem item = _ImportListView.AddItem( false, new string[] {
					type, infoText, TextMarkerResources.ColorSample, TextMarkerResources.ColorSample
				} );
				item.Tag = row;
				SetImportBackColor( item, fore, back );
				item.Selected = true;
				item.Focused = true;
				string imageKey = "PHRASE";
				if ( bold ) imageKey = "BOLD";
				item.ImageKey = imageKey;
			}

			return true;
		}
		finally
		{
			_ImportListView.EndUpdate();
		}
	}

	/// <summary>
	/// Reads the file as code page 932 (Shift_JIS), normalises CRLF and lone CR to LF, and passes
	/// each line split on tabs to CreateTextMarkerTable.
	/// </summary>
	void ImportFromFile( string filePath )
	{
		string text = File.ReadAllText( filePath, Encoding.GetEncoding( 932 ) );
		text = text.Replace( "\r\n", "\n" ).Replace( '\r', '\n' );
		string[] lines = text.Split( '\n' );
		ArrayList phraseList = new ArrayList();
		for ( int i=0; i<lines.Length; i++ )
		{
			string line = lines[ i ];
			string[] elem = line.Split( '\t' );
			phraseList.Add( elem );
		}
		CreateTextMarkerTable( phraseList );
	}

	/// <summary>
	/// Writes one tab-separated line per rule in list order: category, phrase, tag, foreground
	/// text, background text, then 1 or 0 for bold, joined with CRLF in code page 932.
	/// </summary>
	void ExportTo( string filePath )
	{
		StringBuilder sb = new StringBuilder();
		for ( int i=0; i<_ImportListView.Items.Count; i++ )
		{
			ListViewItem lvi = _ImportListView.Items[ i ];
			DataRow row = ( DataRow )lvi.Tag;
			
			int type = Convert.ToInt32( row[ WindowSettingsSchema.RevisionColumn ] );
			string name = row[ WindowSettingsSchema.TitleColumn ].ToString();
			string namePhrase = row[ WindowSettingsSchema.AuthorColumn ].ToString();
			string tag = row[ WindowSettingsSchema.SourceColumn ].ToString();
			string forecolor = row[ WindowSettingsSchema.TagColumn ].ToString();
			string backcolor = row[ WindowSettingsSchema.LinkColumn ].ToString();
			bool bold = Convert.ToBoolean( row[ WindowSettingsSchema.EnabledColumn ] );
			// Category 1 rows keep their text in TitleColumn, so the name is written in the phrase
			// field where CreateTextMarkerTable reads it back.
			if ( type == 1 )
			{
				namePhrase = name;
			}
			int boldValue = 0;
			if ( bold )
			{
				boldValue = 1;
			}
			// For example, a category 2 rule with phrase ab, empty tag and bold set gives "2",
			// "ab", "", the two colour texts and "1", separated by tabs.
			string line = type + "\t" + namePhrase + "\t" + tag + "\t" + forecolor + "\t" + backcolor + "\t" + boldValue;
			if ( 0 < sb.Length )
			{
				sb.Append( "\r\n" );
			}
			sb.Append( line );

			string content = sb.ToString();
			File.WriteAllText( filePath, content, Encoding.GetEncoding( 932 ) );
		}
	}
	#endregion

	#region Etc
	/// <summary>
	/// Returns the NameColumn key of the selected entry row, not its displayed name, or an empty
	/// string when nothing is selected; rule rows are matched on this key.
	/// </summary>
	string GetSelectedFileName()
	{
		string fileName = string.Empty;
		if ( 0 < _ExportListView.SelectedItems.Count )
		{
			ListViewItem lvi = _ExportListView.SelectedItems[ 0 ];
			DataRow row = ( DataRow )lvi.Tag;
			fileName = row[ WindowSettingsSchema.NameColumn ].ToString();
		}
		return fileName;
	}

	/// <summary>
	/// Writes each item's current list index into its row's OrderColumn, which is the sort key that
	/// both views use when they rebuild.
	/// </summary>
	void InitializeSortValues( EntryListView listView )
	{
		for ( int i=0; i<listView.Items.Count; i++ )
		{
			ListViewItem lvi = listView.Items[ i ];
			DataRow row = ( DataRow )lvi.Tag;
			// Every item in the list must carry its DataRow in Tag, or this cast fails.
			row[ WindowSettingsSchema.OrderColumn ] = i;
		}
	}
	#endregion

	/// <summary>
	/// Sets the export order from the list, then makes both working copies the live tables before
	/// the base commit runs.
	/// </summary>
	protected override bool CommitChanges()
	{
		// Only the export order is set here; rules order is set after each rules change, so rules
		// reordered through DeleteRequested alone are not renumbered at this point.
		InitializeSortValues( _ExportListView );
		_ImportData = _ImportDataCopy;
		_ExportData = _ExportDataCopy;
		return base.CommitChanges();
	}
	#endregion

	#region Dispose
	/// <summary>
	/// 使用中のリソースをすべてクリーンアップします。
	/// </summary>
	/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
	protected override void Dispose( bool disposing )
	{
		// components owns the context menus and the image list created in InitializeComponent; it
		// is disposed only on an explicit Dispose, not from a finalizer.
		if ( disposing && ( components != null ) )
		{
			components.Dispose();
		}
		base.Dispose( disposing );
	}
	#endregion

	#region コンポーネント デザイナで生成されたコード
	/// <summary>
	/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
	/// コード エディタで変更しないでください。
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( WordListForm ) );
		this._View = new System.Windows.Forms.Panel();
		this._ExportListView = new EntryListView();
		this._ExportToolStrip = new System.Windows.Forms.ToolStrip();
		this._ExportToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
		this._NewExportButton = new System.Windows.Forms.ToolStripButton();
		this._UpdateExportButton = new System.Windows.Forms.ToolStripButton();
		this._DeleteExportButton = new System.Windows.Forms.ToolStripButton();
		this._ExportSeparator = new System.Windows.Forms.ToolStripSeparator();
		this._UpExportButton = new System.Windows.Forms.ToolStripButton();
		this._DownExportButton = new System.Windows.Forms.ToolStripButton();
		this._ExportNavPanel = new FontPreview();
		this._Detail = new System.Windows.Forms.Panel();
		this._DetailPanel = new System.Windows.Forms.Panel();
		this._ImportListView = new EntryListView();
		this._ImportToolStrip = new System.Windows.Forms.ToolStrip();
		this._ImportToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
		this._NewImportButton = new System.Windows.Forms.ToolStripButton();
		this._UpdateImportButton = new System.Windows.Forms.ToolStripButton();
		this._DeleteImportButton = new System.Windows.Forms.ToolStripButton();
		this._ImportSeparator = new System.Windows.Forms.ToolStripSeparator();
		this._UpImportButton = new System.Windows.Forms.ToolStripButton();
		this._DownImportButton = new System.Windows.Forms.ToolStripButton();
		this._FileSeparator = new System.Windows.Forms.ToolStripSeparator();
		this._ImportFromButton = new System.Windows.Forms.ToolStripButton();
		this._ExportToButton = new System.Windows.Forms.ToolStripButton();
		this._ImportNavPanel = new FontPreview();
		this._Splitter = new System.Windows.Forms.Splitter();
		this._ExportContextMenuStrip = new System.Windows.Forms.ContextMenuStrip( this.components );
		this._NewExportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this._UpdateExportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this._DeleteExportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this._ExportMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
		this._UpExportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this._DownExportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this._ImportContextMenuStrip = new System.Windows.Forms.ContextMenuStrip( this.components );
		this._NewImportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this._UpdateImportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this._DeleteImportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this._ImportMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
		this._UpImportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this._DownImportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this._ImageList = new System.Windows.Forms.ImageList( this.components );
		this._View.SuspendLayout();
		this._ExportToolStrip.SuspendLayout();
		this._Detail.SuspendLayout();
		this._DetailPanel.SuspendLayout();
		this._ImportToolStrip.SuspendLayout();
		this._ExportContextMenuStrip.SuspendLayout();
		this._ImportContextMenuStrip.SuspendLayout();
		this.SuspendLayout();
		// 
		// _HelpButton
		// 
		this._HelpButton.Location = new System.Drawing.Point( 506, 396 );
		this._HelpButton.TabIndex = 3;
		// 
		// _OkButton
		// 
		this._OkButton.Location = new System.Drawing.Point( 8, 396 );
		this._OkButton.TabIndex = 2;
		// 
		// _Bottomline
		// 
		this._Bottomline.Location = new System.Drawing.Point( 4, 388 );
		this._Bottomline.Size = new System.Drawing.Size( 586, 2 );
		this._Bottomline.TabIndex = 1;
		// 
		// _View
		// 
		this._View.Controls.Add( this._ExportListView );
		this._View.Controls.Add( this._ExportToolStrip );
		this._View.Controls.Add( this._ExportNavPanel );
		this._View.Dock = System.Windows.Forms.DockStyle.Left;
		this._View.Location = new System.Drawing.Point( 0, 0 );
		this._View.Name = "_View";
		this._View.Size = new System.Drawing.Size( 148, 372 );
		this._View.TabIndex = 0;
		// 
		// _ExportListView
		// 
		this._ExportListView.FullRowSelect = true;
		this._ExportListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		this._ExportListView.HideSelection = false;
		this._ExportListView.Location = new System.Drawing.Point( 0, 68 );
		this._ExportListView.MinimumColumnWidth = 70;
		this._ExportListView.MultiSelect = false;
		this._ExportListView.Name = "_ExportListView";
		this._ExportListView.Size = new System.Drawing.Size( 136, 108 );
		this._ExportListView.TabIndex = 1;
		this._ExportListView.UseCompatibleStateImageBehavior = false;
		this._ExportListView.View = System.Windows.Forms.View.Details;
		// 
		// _ExportToolStrip
		// 
		this._ExportToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		this._ExportToolStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
        this._ExportToolStripSeparator,
        this._NewExportButton,
        this._UpdateExportButton,
        this._DeleteExportButton,
        this._ExportSeparator,
        this._UpExportButton,
        this._DownExportButton} );
		this._ExportToolStrip.Location = new System.Drawing.Point( 0, 24 );
		this._ExportToolStrip.Name = "_ExportToolStrip";
		this._ExportToolStrip.Size = new System.Drawing.Size( 148, 25 );
		this._ExportToolStrip.TabIndex = 0;
		this._ExportToolStrip.Text = TextMarkerResources.ParameterSetting;
		// 
		// _ExportToolStripSeparator
		// 
		this._ExportToolStripSeparator.Name = "_ExportToolStripSeparator";
		this._ExportToolStripSeparator.Size = new System.Drawing.Size( 6, 25 );
		// 
		// _NewExportButton
		// 
		this._NewExportButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this._NewExportButton.Image = ( ( System.Drawing.Image )( resources.GetObject( "_NewExportButton.Image" ) ) );
		this._NewExportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		this._NewExportButton.Name = "_NewExportButton";
		this._NewExportButton.Size = new System.Drawing.Size( 23, 22 );
		this._NewExportButton.Text = TextMarkerResources.New;
		// 
		// _UpdateExportButton
		// 
		this._UpdateExportButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this._UpdateExportButton.Image = ( ( System.Drawing.Image )( resources.GetObject( "_UpdateExportButton.Image" ) ) );
		this._UpdateExportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		this._UpdateExportButton.Name = "_UpdateExportButton";
		this._UpdateExportButton.Size = new System.Drawing.Size( 23, 22 );
		this._UpdateExportButton.Text = TextMarkerResources.Add;
		// 
		// _DeleteExportButton
		// 
		this._DeleteExportButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this._DeleteExportButton.Image = ( ( System.Drawing.Image )( resources.GetObject( "_DeleteExportButton.Image" ) ) );
		this._DeleteExportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		this._DeleteExportButton.Name = "_DeleteExportButton";
		this._DeleteExportButton.Size = new System.Drawing.Size( 23, 22 );
		this._DeleteExportButton.Text = TextMarkerResources.ModifyProperty;
		// 
		// _ExportSeparator
		// 
		this._ExportSeparator.Name = "_ExportSeparator";
		this._ExportSeparator.Size = new System.Drawing.Size( 6, 25 );
		// 
		// _UpExportButton
		// 
		this._UpExportButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this._UpExportButton.Image = ( ( System.Drawing.Image )( resources.GetObject( "_UpExportButton.Image" ) ) );
		this._UpExportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		this._UpExportButton.Name = "_UpExportButton";
		this._UpExportButton.Size = new System.Drawing.Size( 23, 22 );
		this._UpExportButton.Text = TextMarkerResources.MoveUp;
		// 
		// _DownExportButton
		// 
		this._DownExportButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this._DownExportButton.Image = ( ( System.Drawing.Image )( resources.GetObject( "_DownExportButton.Image" ) ) );
		this._DownExportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		this._DownExportButton.Name = "_DownExportButton";
		this._DownExportButton.Size = new System.Drawing.Size( 23, 22 );
		this._DownExportButton.Text = TextMarkerResources.MoveDown;
		// 
		// _ExportNavPanel
		// 
		this._ExportNavPanel.Dock = System.Windows.Forms.DockStyle.Top;
		this._ExportNavPanel.GradientStartColor = System.Drawing.Color.LightSlateGray;
		this._ExportNavPanel.ForeColor = System.Drawing.Color.White;
		this._ExportNavPanel.Location = new System.Drawing.Point( 0, 0 );
		this._ExportNavPanel.Name = TextMarkerResources.ExportListLabel;
		this._ExportNavPanel.Size = new System.Drawing.Size( 148, 24 );
		this._ExportNavPanel.GradientEndColor = System.Drawing.Color.FromArgb( 6, 79, 106 );
		this._ExportNavPanel.TabIndex = 2;
		this._ExportNavPanel.Caption = TextMarkerResources.ExportListLabel;
		// 
		// _Detail
		// 
		this._Detail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
					| System.Windows.Forms.AnchorStyles.Left
					| System.Windows.Forms.AnchorStyles.Right;
		this._Detail.Controls.Add( this._DetailPanel );
		this._Detail.Controls.Add( this._Splitter );
		this._Detail.Controls.Add( this._View );
		this._Detail.Location = new System.Drawing.Point( 8, 8 );
		this._Detail.Name = "_Detail";
		this._Detail.Size = new System.Drawing.Size( 576, 372 );
		this._Detail.TabIndex = 0;
		// 
		// _DetailPanel
		// 
		this._DetailPanel.Controls.Add( this._ImportListView );
		this._DetailPanel.Controls.Add( this._ImportToolStrip );
		this._DetailPanel.Controls.Add( this._ImportNavPanel );
		this._DetailPanel.Location = new System.Drawing.Point( 160, 8 );
		this._DetailPanel.Name = "_DetailPanel";
		this._DetailPanel.Size = new System.Drawing.Size( 244, 184 );
		this._DetailPanel.TabIndex = 2;
		// 
		// _ImportListView
		// 
		this._ImportListView.FullRowSelect = true;
		this._ImportListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		this._ImportListView.HideSelection = false;
		this._ImportListView.Location = new System.Drawing.Point( 4, 56 );
		this._ImportListView.MinimumColumnWidth = 70;
		this._ImportListView.MultiSelect = false;
		this._ImportListView.Name = "_ImportListView";
		this._ImportListView.Size = new System.Drawing.Size( 136, 108 );
		this._ImportListView.TabIndex = 1;
		this._ImportListView.UseCompatibleStateImageBehavior = false;
		this._ImportListView.View = System.Windows.Forms.View.Details;
		// 
		// _ImportToolStrip
		// 
		this._ImportToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		this._ImportToolStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
        this._ImportToolStripSeparator,
        this._NewImportButton,
        this._UpdateImportButton,
        this._DeleteImportButton,
        this._ImportSeparator,
        this._UpImportButton,
        this._DownImportButton,
        this._FileSeparator,
        this._ImportFromButton,
        this._ExportToButton} );
		this._ImportToolStrip.Location = new System.Drawing.Point( 0, 24 );
		this._ImportToolStrip.Name = "_ImportToolStrip";
		this._ImportToolStrip.Size = new System.Drawing.Size( 244, 25 );
		this._ImportToolStrip.TabIndex = 0;
		this._ImportToolStrip.Text = TextMarkerResources.ParameterSetting;
		// 
		// _ImportToolStripSeparator
		// 
		this._ImportToolStripSeparator.Name = "_ImportToolStripSeparator";
		this._ImportToolStripSeparator.Size = new System.Drawing.Size( 6, 25 );
		// 
		// _NewImportButton
		// 
		this._NewImportButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this._NewImportButton.Image = ( ( System.Drawing.Image )( resources.GetObject( "_NewImportButton.Image" ) ) );
		this._NewImportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		this._NewImportButton.Name = "_NewImportButton";
		this._NewImportButton.Size = new System.Drawing.Size( 23, 22 );
		this._NewImportButton.Text = TextMarkerResources.New;
		// 
		// _UpdateImportButton
		// 
		this._UpdateImportButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this._UpdateImportButton.Image = ( ( System.Drawing.Image )( resources.GetObject( "_UpdateImportButton.Image" ) ) );
		this._UpdateImportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		this._UpdateImportButton.Name = "_UpdateImportButton";
		this._UpdateImportButton.Size = new System.Drawing.Size( 23, 22 );
		this._UpdateImportButton.Text = TextMarkerResources.Add;
		// 
		// _DeleteImportButton
		// 
		this._DeleteImportButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this._DeleteImportButton.Image = ( ( System.Drawing.Image )( resources.GetObject( "_DeleteImportButton.Image" ) ) );
		this._DeleteImportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		this._DeleteImportButton.Name = "_DeleteImportButton";
		this._DeleteImportButton.Size = new System.Drawing.Size( 23, 22 );
		this._DeleteImportButton.Text = TextMarkerResources.ModifyProperty;
		// 
		// _ImportSeparator
		// 
		this._ImportSeparator.Name = "_ImportSeparator";
		this._ImportSeparator.Size = new System.Drawing.Size( 6, 25 );
		// 
		// _UpImportButton
		// 
		this._UpImportButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this._UpImportButton.Image = ( ( System.Drawing.Image )( resources.GetObject( "_UpImportButton.Image" ) ) );
		this._UpImportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		this._UpImportButton.Name = "_UpImportButton";
		this._UpImportButton.Size = new System.Drawing.Size( 23, 22 );
		this._UpImportButton.Text = TextMarkerResources.MoveUp;
		// 
		// _DownImportButton
		// 
		this._DownImportButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this._DownImportButton.Image = ( ( System.Drawing.Image )( resources.GetObject( "_DownImportButton.Image" ) ) );
		this._DownImportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		this._DownImportButton.Name = "_DownImportButton";
		this._DownImportButton.Size = new System.Drawing.Size( 23, 22 );
		this._DownImportButton.Text = TextMarkerResources.MoveDown;
		// 
		// _FileSeparator
		// 
		this._FileSeparator.Name = "_FileSeparator";
		this._FileSeparator.Size = new System.Drawing.Size( 6, 25 );
		// 
		// _ImportFromButton
		// 
		this._ImportFromButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this._ImportFromButton.Image = ( ( System.Drawing.Image )( resources.GetObject( "_ImportFromButton.Image" ) ) );
		this._ImportFromButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		this._ImportFromButton.Name = "_ImportFromButton";
		this._ImportFromButton.Size = new System.Drawing.Size( 23, 22 );
		this._ImportFromButton.Text = TextMarkerResources.ImportFrom;
		// 
		// _ExportToButton
		// 
		this._ExportToButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this._ExportToButton.Image = ( ( System.Drawing.Image )( resources.GetObject( "_ExportToButton.Image" ) ) );
		this._ExportToButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		this._ExportToButton.Name = "_ExportToButton";
		this._ExportToButton.Size = new System.Drawing.Size( 23, 22 );
		this._ExportToButton.Text = TextMarkerResources.ExportTo;
		// 
		// _ImportNavPanel
		// 
		this._ImportNavPanel.Dock = System.Windows.Forms.DockStyle.Top;
		this._ImportNavPanel.GradientStartColor = System.Drawing.Color.LightSlateGray;
		this._ImportNavPanel.ForeColor = System.Drawing.Color.White;
		this._ImportNavPanel.Location = new System.Drawing.Point( 0, 0 );
		this._ImportNavPanel.Name = TextMarkerResources.ImportListLabel;
		this._ImportNavPanel.Size = new System.Drawing.Size( 244, 24 );
		this._ImportNavPanel.GradientEndColor = System.Drawing.Color.FromArgb( 6, 79, 106 );
		this._ImportNavPanel.TabIndex = 4;
		this._ImportNavPanel.Caption = TextMarkerResources.ImportListLabel;
		// 
		// _Splitter
		// 
		this._Splitter.Location = new System.Drawing.Point( 148, 0 );
		this._Splitter.Name = "_Splitter";
		this._Splitter.Size = new System.Drawing.Size( 3, 372 );
		this._Splitter.TabIndex = 1;
		this._Splitter.TabStop = false;
		// 
		// _ExportContextMenuStrip
		// 
		this._ExportContextMenuStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
        this._NewExportMenuItem,
        this._UpdateExportMenuItem,
        this._DeleteExportMenuItem,
        this._ExportMenuSeparator,
        this._UpExportMenuItem,
        this._DownExportMenuItem} );
		this._ExportContextMenuStrip.Name = "_ExportContextMenuStrip";
		this._ExportContextMenuStrip.Size = new System.Drawing.Size( 191, 120 );
		// 
		// _NewExportMenuItem
		// 
		this._NewExportMenuItem.Name = "_NewExportMenuItem";
		this._NewExportMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
		this._NewExportMenuItem.Size = new System.Drawing.Size( 190, 22 );
		this._NewExportMenuItem.Text = TextMarkerResources.NewExport;
		// 
		// _UpdateExportMenuItem
		// 
		this._UpdateExportMenuItem.Name = "_UpdateExportMenuItem";
		this._UpdateExportMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R;
		this._UpdateExportMenuItem.Size = new System.Drawing.Size( 190, 22 );
		this._UpdateExportMenuItem.Text = TextMarkerResources.AddItemToExport;
		// 
		// _DeleteExportMenuItem
		// 
		this._DeleteExportMenuItem.Name = "_DeleteExportMenuItem";
		this._DeleteExportMenuItem.ShortcutKeyDisplayString = "F2";
		this._DeleteExportMenuItem.Size = new System.Drawing.Size( 190, 22 );
		this._DeleteExportMenuItem.Text = TextMarkerResources.Update;
		// 
		// _ExportMenuSeparator
		// 
		this._ExportMenuSeparator.Name = "_ExportMenuSeparator";
		this._ExportMenuSeparator.Size = new System.Drawing.Size( 187, 6 );
		// 
		// _UpExportMenuItem
		// 
		this._UpExportMenuItem.Name = "_UpExportMenuItem";
		this._UpExportMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Up;
		this._UpExportMenuItem.Size = new System.Drawing.Size( 190, 22 );
		this._UpExportMenuItem.Text = TextMarkerResources.MoveUp;
		// 
		// _DownExportMenuItem
		// 
		this._DownExportMenuItem.Name = "_DownExportMenuItem";
		this._DownExportMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Down;
		this._DownExportMenuItem.Size = new System.Drawing.Size( 190, 22 );
		this._DownExportMenuItem.Text = TextMarkerResources.MoveDown;
		// 
		// _ImportContextMenuStrip
		// 
		this._ImportContextMenuStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
        this._NewImportMenuItem,
        this._UpdateImportMenuItem,
        this._DeleteImportMenuItem,
        this._ImportMenuSeparator,
        this._UpImportMenuItem,
        this._DownImportMenuItem} );
		this._ImportContextMenuStrip.Name = "_ExportContextMenuStrip";
		this._ImportContextMenuStrip.Size = new System.Drawing.Size( 191, 120 );
		// 
		// _NewImportMenuItem
		// 
		this._NewImportMenuItem.Name = "_NewImportMenuItem";
		this._NewImportMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
		this._NewImportMenuItem.Size = new System.Drawing.Size( 190, 22 );
		this._NewImportMenuItem.Text = TextMarkerResources.NewExport;
		// 
		// _UpdateImportMenuItem
		// 
		this._UpdateImportMenuItem.Name = "_UpdateImportMenuItem";
		this._UpdateImportMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R;
		this._UpdateImportMenuItem.Size = new System.Drawing.Size( 190, 22 );
		this._UpdateImportMenuItem.Text = TextMarkerResources.AddItemToExport;
		// 
		// _DeleteImportMenuItem
		// 
		this._DeleteImportMenuItem.Name = "_DeleteImportMenuItem";
		this._DeleteImportMenuItem.ShortcutKeyDisplayString = "F2";
		this._DeleteImportMenuItem.Size = new System.Drawing.Size( 190, 22 );
		this._DeleteImportMenuItem.Text = TextMarkerResources.Update;
		// 
		// _ImportMenuSeparator
		// 
		this._ImportMenuSeparator.Name = "_ImportMenuSeparator";
		this._ImportMenuSeparator.Size = new System.Drawing.Size( 187, 6 );
		// 
		// _UpImportMenuItem
		// 
		this._UpImportMenuItem.Name = "_UpImportMenuItem";
		this._UpImportMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Up;
		this._UpImportMenuItem.Size = new System.Drawing.Size( 190, 22 );
		this._UpImportMenuItem.Text = TextMarkerResources.MoveUp;
		// 
		// _DownImportMenuItem
		// 
		this._DownImportMenuItem.Name = "_DownImportMenuItem";
		this._DownImportMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Down;
		this._DownImportMenuItem.Size = new System.Drawing.Size( 190, 22 );
		this._DownImportMenuItem.Text = TextMarkerResources.MoveDown;
		// 
		// _ImageList
		// 
		this._ImageList.ImageStream = ( ( System.Windows.Forms.ImageListStreamer )( resources.GetObject( "_ImageList.ImageStream" ) ) );
		this._ImageList.TransparentColor = System.Drawing.Color.Transparent;
		this._ImageList.Images.SetKeyName( 0, "NEW" );
		this._ImageList.Images.SetKeyName( 1, "ADD" );
		this._ImageList.Images.SetKeyName( 2, "UPDATE" );
		this._ImageList.Images.SetKeyName( 3, "UP" );
		this._ImageList.Images.SetKeyName( 4, "DOWN" );
		this._ImageList.Images.SetKeyName( 5, "ITEM" );
		this._ImageList.Images.SetKeyName( 6, "PHRASE" );
		this._ImageList.Images.SetKeyName( 7, "BOLD" );
		this._ImageList.Images.SetKeyName( 8, "OPEN" );
		this._ImageList.Images.SetKeyName( 9, "EXPORT" );
		// 
		// WordListForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size( 594, 432 );
		this.Controls.Add( this._Detail );
		HelpProvider.SetHelpNavigator( this, System.Windows.Forms.HelpNavigator.TableOfContents );
		this.Name = TextMarkerResources.Parameter;
		HelpProvider.SetShowHelp( this, true );
		this.Text = TextMarkerResources.Parameter;
		this.Controls.SetChildIndex( this._OkButton, 0 );
		this.Controls.SetChildIndex( this._HelpButton, 0 );
		this.Controls.SetChildIndex( this._Bottomline, 0 );
		this.Controls.SetChildIndex( this._Detail, 0 );
		this._View.ResumeLayout( false );
		this._View.PerformLayout();
		this._ExportToolStrip.ResumeLayout( false );
		this._ExportToolStrip.PerformLayout();
		this._Detail.ResumeLayout( false );
		this._DetailPanel.ResumeLayout( false );
		this._DetailPanel.PerformLayout();
		this._ImportToolStrip.ResumeLayout( false );
		this._ImportToolStrip.PerformLayout();
		this._ExportContextMenuStrip.ResumeLayout( false );
		this._ImportContextMenuStrip.ResumeLayout( false );
		this.ResumeLayout( false );

	}
	#endregion
}
#endregion
