/*
 * Drives WordListForm through its private buttons and modal dialogs to test editing word lists and
 * their rules. Each test gets a fresh profile and form, with the rule table as the left source and
 * the version table as the right source. The export list view shows the lists, and the import list
 * view shows the rules of the selected list. Helpers create lists and fill rule dialogs, read list
 * and row contents, and call the private import and export methods by reflection so that no file
 * dialog is needed.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

public class WordListTests : IDisposable
{
	/// <summary>
	/// xUnit creates a new instance for every test, so no state carries over between tests.
	/// </summary>
	private readonly DataSet profile = WindowSettingsSchema.CreateSettingsSet();
	private readonly WordListForm form = new WordListForm();

	public WordListTests() {
		form.SetLeftSource(profile.Tables[FileDialogs.RuleTable]);
		form.SetRightSource(profile.Tables[FileDialogs.VersionTable]);
		form.Show();
	}

	public void Dispose() {
		form.Dispose();
	}

	private EntryListView Lists {
		get { return (EntryListView)Modal.Field(form, "_ExportListView"); }
	}

	private EntryListView Rules {
		get { return (EntryListView)Modal.Field(form, "_ImportListView"); }
	}

	/// <summary>
	/// This is the form's working copy of the rules of every list, not just the shown ones; the
	/// export test sees 6 rows here but only 3 items in the view.
	/// </summary>
	private DataTable RuleRows {
		get { return (DataTable)Modal.Field(form, "_ImportDataCopy"); }
	}

	private void NewList(string name, int mode) {
		Modal.Run(delegate { Modal.Click(form, "_NewExportButton"); }, delegate(Form dialog) {
			EntryEditDialog entry = (EntryEditDialog)dialog;
			entry.SetFileName(name);
			entry.SetWriteMode(mode);
			Modal.Click(entry, "_OkButton");
		});
	}

	private void Select(EntryListView list, int index) {
		list.Items[index].Selected = true;
	}

	/// <summary>
	/// Returns a handler for the rule dialog. A null fore color skips both color setters, leaving
	/// the dialog's own defaults, which the export test expects to come back as system colors.
	/// </summary>
	private static Action<Form> Rule(int type, string name, string phrase, string tag, string fore, string back, bool bold) {
		return delegate(Form dialog) {
			RuleEditDialog rule = (RuleEditDialog)dialog;
			rule.SetElemCategory(type);
			rule.SetElemName(name);
			rule.SetNamePhrase(phrase);
			rule.SetTag(tag);
			if (fore != null) {
				rule.SetForeColorText(fore);
				rule.SetBackColorText(back);
			}
			rule.SetIsBold(bold);
			Modal.Click(rule, "_OkButton");
		};
	}

	private static string[] Texts(ListViewItem item) {
		string[] texts = new string[item.SubItems.Count];
		for (int i = 0; i < texts.Length; i++) {
			texts[i] = item.SubItems[i].Text;
		}
		return texts;
	}

	[Fact]
	public void ListsAreMadeRenamedMovedDeletedAndCommitted() {
		NewList("Erste", 0);
		NewList("Zweite", 1);
		Assert.Equal(2, Lists.Items.Count);
		// Each new list must get its own key in NameColumn, since rules are tied to their list by
		// that key.
		string first = ((DataRow)Lists.Items[0].Tag)[WindowSettingsSchema.NameColumn].ToString();
		string second = ((DataRow)Lists.Items[1].Tag)[WindowSettingsSchema.NameColumn].ToString();
		Assert.NotEqual(first, second);

		Select(Lists, 1);
		Modal.Run(delegate { Modal.Click(form, "_UpdateExportButton"); }, delegate(Form dialog) {
			EntryEditDialog entry = (EntryEditDialog)dialog;
			Assert.Equal("Zweite", entry.GetFileName());
			Assert.Equal(1, entry.GetWriteMode());
			entry.SetFileName("Dritte");
			Modal.Click(entry, "_OkButton");
		});
		// After the rename, moving item 1 up puts "Dritte" at index 0 and keeps it selected.
		Modal.Click(form, "_UpExportButton");
		Assert.Equal("Dritte", Lists.Items[0].Text);
		Assert.True(Lists.Items[0].Selected);

		Select(Lists, 1);
		Modal.Run(delegate { Modal.Click(form, "_DeleteExportButton"); }, Modal.Answer(DialogResult.No));
		Assert.Equal(2, Lists.Items.Count);
		Modal.Run(delegate { Modal.Click(form, "_DeleteExportButton"); }, Modal.Answer(DialogResult.Yes));
		Assert.Single(Lists.Items);
		// Deletions stay in the form's copy, so the profile's table is still empty before OK
		// commits.
		Assert.Equal(0, profile.Tables[FileDialogs.RuleTable].Rows.Count);

		Modal.Click(form, "_OkButton");
		DataTable lists = form.GetLeftSource();
		Assert.Single(lists.Rows);
		// The committed row keeps the list name in CategoryColumn, the write mode as the string
		// "1" in NoteColumn, and order 0 after the move.
		Assert.Equal("Dritte", lists.Rows[0][WindowSettingsSchema.CategoryColumn]);
		Assert.Equal("1", lists.Rows[0][WindowSettingsSchema.NoteColumn]);
		Assert.Equal(0, lists.Rows[0][WindowSettingsSchema.OrderColumn]);
	}

	[Fact]
	public void MainWindowPutsTheCommittedListsIntoTheProfile() {
		using (MainForm main = new MainForm(profile, Path.GetTempFileName())) {
			// The menu item opens the word list dialog, and the inner Run handles the entry dialog
			// opened from within it.
			Modal.Run(delegate { Modal.Click(main, "textMarkerItem"); }, delegate(Form dialog) {
				Modal.Run(delegate { Modal.Click(dialog, "_NewExportButton"); }, delegate(Form entry) {
					((EntryEditDialog)entry).SetFileName("Liste");
					Modal.Click(entry, "_OkButton");
				});
				Modal.Click(dialog, "_OkButton");
			});
		}
		// Pressing OK in that dialog wrote the new list into the profile handed to MainForm.
		Assert.Equal("Liste", profile.Tables[FileDialogs.RuleTable].Rows[0][WindowSettingsSchema.CategoryColumn]);
	}

	[Fact]
	public void RulesOfTheSelectedListAreAddedEditedMovedAndDeleted() {
		NewList("Liste", 0);
		Modal.Run(delegate { Modal.Click(form, "_NewImportButton"); }, Rule(1, "Wort", "", "", "FFFF0000", "FF00FF00", true));
		Modal.Run(delegate { Modal.Click(form, "_NewImportButton"); }, Rule(3, "", "abc", "def", "FF000000", "FFFFFF00", false));
		// Category 1 shows "Phrase" with the name; category 3 shows "Range regex" with phrase and
		// tag joined as "abc [ def".
		Assert.Equal(new[] { "Phrase", "Wort", "Sample", "Sample" }, Texts(Rules.Items[0]));
		Assert.Equal(new[] { "Range regex", "abc [ def", "Sample", "Sample" }, Texts(Rules.Items[1]));
		// Bold rules get the "BOLD" image, and the fore color is applied to the first color sample
		// column.
		Assert.Equal("BOLD", Rules.Items[0].ImageKey);
		Assert.Equal(System.Drawing.Color.Red.ToArgb(), Rules.Items[0].SubItems[2].ForeColor.ToArgb());

		Select(Rules, 1);
		Modal.Run(delegate { Modal.Click(form, "_UpdateImportButton"); }, delegate(Form dialog) {
			RuleEditDialog rule = (RuleEditDialog)dialog;
			Assert.Equal(3, rule.GetElemCategory());
			Assert.Equal("def", rule.GetTag());
			rule.SetElemCategory(2);
			Modal.Click(rule, "_OkButton");
		});
		// Changing the category rebuilds the text column in that category's format.
		Assert.Equal("abc :: ", Rules.Items[1].SubItems[1].Text);
		Modal.Click(form, "_UpImportButton");
		DataRow moved = (DataRow)Rules.Items[0].Tag;
		// The moved row keeps its new category 2 and now has order 0.
		Assert.Equal(2, moved[WindowSettingsSchema.RevisionColumn]);
		Assert.Equal(0, moved[WindowSettingsSchema.OrderColumn]);

		// A new list becomes the selected one and shows no rules; selecting the first list again
		// brings back its two.
		NewList("Andere", 0);
		Assert.Empty(Rules.Items);
		Select(Lists, 0);
		Assert.Equal(2, Rules.Items.Count);

		Select(Rules, 1);
		Modal.Run(delegate { Modal.Click(form, "_DeleteImportButton"); }, Modal.Answer(DialogResult.Yes));
		Assert.Single(RuleRows.Rows);
		// After the move, item 1 is the "Wort" rule, so only the "abc" rule is left, with its
		// phrase in AuthorColumn.
		Assert.Equal("abc", RuleRows.Rows[0][WindowSettingsSchema.AuthorColumn]);
	}

	[Fact]
	public void ExportedRulesImportBackWithEveryField() {
		NewList("Quelle", 0);
		Modal.Run(delegate { Modal.Click(form, "_ExportToButton"); }, Modal.Answer(DialogResult.OK));
		Modal.Run(delegate { Modal.Click(form, "_NewImportButton"); }, Rule(1, "日本語", "", "", "FFFF0000", "FF00FF00", true));
		Modal.Run(delegate { Modal.Click(form, "_NewImportButton"); }, Rule(3, "", "von", "bis", "FF000000", "FFFFFF00", false));
		Modal.Run(delegate { Modal.Click(form, "_NewImportButton"); }, Rule(2, "", "a+b", "T1", null, null, false));
		string path = Path.GetTempFileName();
		Invoke("ExportTo", path);

		NewList("Ziel", 0);
		// The second import adds nothing: 3 rows from the first list plus 3 imported rows make 6,
		// and the view still shows 3.
		Invoke("ImportFromFile", path);
		Invoke("ImportFromFile", path);
		Assert.Equal(6, RuleRows.Rows.Count);
		Assert.Equal(3, Rules.Items.Count);
		DataRow phrase = (DataRow)Rules.Items[0].Tag;
		DataRow range = (DataRow)Rules.Items[1].Tag;
		// Imported rules belong to the selected list "Ziel" through its NameColumn key.
		Assert.Equal(((DataRow)Lists.Items[1].Tag)[WindowSettingsSchema.NameColumn], phrase[WindowSettingsSchema.NameColumn]);
		// A phrase rule with an empty phrase stores its name in AuthorColumn as well.
		Assert.Equal(new object[] { 1, "日本語", "日本語", "", "FFFF0000", "FF00FF00", true }, Fields(phrase));
		Assert.Equal(new object[] { 3, "", "von", "bis", "FF000000", "FFFFFF00", false }, Fields(range));
		// A rule exported without colors is imported with the system WindowText and Window colors
		// as 8-digit hex, and the view shows the no-color text.
		Assert.Equal(new object[] { 2, "", "a+b", "T1", SystemColors.WindowText.ToArgb().ToString("X8"), SystemColors.Window.ToArgb().ToString("X8"), false }, Fields((DataRow)Rules.Items[2].Tag));
		Assert.Equal(TextMarkerResources.NoColor, Rules.Items[2].SubItems[3].Text);
		File.Delete(path);
	}

	[Fact]
	public void ImportSkipsLinesThatDoNotMakeARule() {
		NewList("Liste", 0);
		string path = Path.GetTempFileName();
		// Only the first line is a complete rule; the others have too few fields, type 4, a
		// non-numeric type, a bad or empty color, a category 1 rule without a name, a category 3
		// rule without a tag, or nothing at all. The file is written in code page 932.
		File.WriteAllText(path, string.Join("\r\n", new[] {
			"2\tgut\t\tFF000000\tFF000000\t1",
			"2\tkurz\t\tFF000000",
			"4\tTyp\t\tFF000000\tFF000000\t0",
			"x\tTyp\t\tFF000000\tFF000000\t0",
			"2\tFarbe\t\tzz\tFF000000\t0",
			"2\tleer\t\t\tFF000000\t0",
			"1\t\t\tFF000000\tFF000000\t0",
			"3\tohne Tag\t\tFF000000\tFF000000\t0",
			"",
		}), Encoding.GetEncoding(932));
		Invoke("ImportFromFile", path);
		Assert.Single(Rules.Items);
		// For category 2, the text field is stored in AuthorColumn with an empty TitleColumn, and
		// the final 1 is read as true.
		Assert.Equal(new object[] { 2, "", "gut", "", "FF000000", "FF000000", true }, Fields((DataRow)Rules.Items[0].Tag));
		File.Delete(path);
	}

	/// <summary>
	/// Calls a private instance method that takes a file path, so the test needs no file dialog.
	/// </summary>
	private void Invoke(string method, string path) {
		typeof(WordListForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { path });
	}

	/// <summary>
	/// Collects the seven stored rule fields in the order the assertions compare them.
	/// </summary>
	private static object[] Fields(DataRow row) {
		return new object[] {
			row[WindowSettingsSchema.RevisionColumn], row[WindowSettingsSchema.TitleColumn], row[WindowSettingsSchema.AuthorColumn],
			row[WindowSettingsSchema.SourceColumn], row[WindowSettingsSchema.TagColumn], row[WindowSettingsSchema.LinkColumn],
			row[WindowSettingsSchema.EnabledColumn]
		};
	}
}
