/*
 * Tests that drive the font and entry-list dialogs through Modal, pressing buttons and menu items
 * the way a user would. The first test edits a FontItemsForm against a fresh settings set: it
 * checks the font preview, adds, renames, reorders and deletes entries, then checks what OK writes
 * to the tables. The second test opens the font dialog from the main window and checks the size
 * that lands in the profile. The last test checks that FontFamilyComparer sorts families by name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

public class FontItemsTests
{
	/// <summary>
	/// Builds a handler for the picker opened by ts1_neu or ts1_edit; it fills the name and path,
	/// then presses OK.
	/// </summary>
	private static Action<Form> Folder(string name, string path) {
		return delegate(Form dialog) {
			FolderPickerForm picker = (FolderPickerForm)dialog;
			picker.NameText = name;
			picker.PathText = path;
			Modal.Click(picker, "_OkButton");
		};
	}

	[Fact]
	public void FontAndEntriesAreEditedAndStoredInOrder() {
		DataSet profile = WindowSettingsSchema.CreateSettingsSet();
		using (FontItemsForm form = new FontItemsForm()) {
			form.SetSourceTable(profile.Tables[FileDialogs.CategoryTable]);
			form.SetSettingsTable(profile.Tables[FileDialogs.GrammarTable]);
			form.Show();
			FontPicker picker = (FontPicker)Modal.Field(form, "fontPicker");
			FontPreview preview = (FontPreview)Modal.Field(form, "fontPreview");
			// The fresh settings set already holds a font row, and the picker must start on that
			// stored font.
			Font stored = (Font)new FontConverter().ConvertFromString(profile.Tables[FileDialogs.GrammarTable].Rows[0][WindowSettingsSchema.FontColumn].ToString());
			Assert.Equal(stored.Name, picker.GetSelectedFont().Name);

			List<FontFamily> families = new List<FontFamily>(FontFamily.Families);
			string family = families[families.Count - 1].Name;
			// The last installed family is used, and the preview must follow both the family
			// change and the size change.
			picker.SetFamilyName(family);
			picker.SetFontSize(14f);
			Assert.Equal(family, preview.Font.Name);
			Assert.Equal(14f, preview.Font.Size);

			EntryListView list = (EntryListView)Modal.Field(form, "entryList");
			Modal.Run(delegate { Modal.Click(form, "ts1_neu"); }, Folder("Eins", "/eins"));
			Modal.Run(delegate { Modal.Click(form, "ts1_neu"); }, Folder("Zwei", "/zwei"));
			Modal.Run(delegate { Modal.Click(form, "ts1_neu"); }, Folder("Drei", "/drei"));
			list.Items[1].Selected = true;
			// With item 1 selected, the edit renames Zwei to Zwo, leaving Eins, Zwo, Drei.
			Modal.Run(delegate { Modal.Click(form, "ts1_edit"); }, Folder("Zwo", "/zwo"));
			Modal.Click(form, "ts1_absteigend");
			// After ts1_absteigend the selected entry is expected at index 0, giving Zwo, Eins,
			// Drei.
			Assert.True(list.Items[0].Selected);
			list.Items[2].Selected = true;
			// Deleting index 2 removes Drei once the confirmation is answered Yes.
			Modal.Run(delegate { Modal.Click(form, "ts1_löschen"); }, Modal.Answer(DialogResult.Yes));
			// The profile table is still empty here, so nothing is written to it before OK.
			Assert.Empty(profile.Tables[FileDialogs.CategoryTable].Rows);

			Modal.Click(form, "_OkButton");
			// Sorted by the order column, the rows are expected to be Zwo then Eins, matching the
			// list after the move and the delete.
			DataRow[] rows = form.GetSourceTable().Select(string.Empty, WindowSettingsSchema.OrderColumn);
			Assert.Equal(2, rows.Length);
			Assert.Equal("Zwo", rows[0][WindowSettingsSchema.CategoryColumn]);
			Assert.Equal("/zwo", rows[0][WindowSettingsSchema.ValueColumn]);
			Assert.Equal("Eins", rows[1][WindowSettingsSchema.CategoryColumn]);
			Assert.Equal(new FontConverter().ConvertToString(new Font(family, 14f)), form.GetSettingsTable().Rows[0][WindowSettingsSchema.FontColumn]);
		}
	}

	[Fact]
	public void MainWindowPutsTheChosenFontIntoTheProfile() {
		DataSet profile = WindowSettingsSchema.CreateSettingsSet();
		// The main form is never shown; clicking fontItem alone must open the font dialog.
		using (MainForm main = new MainForm(profile, System.IO.Path.GetTempFileName())) {
			Modal.Run(delegate { Modal.Click(main, "fontItem"); }, delegate(Form dialog) {
				((FontPicker)Modal.Field(dialog, "fontPicker")).SetFontSize(20f);
				Modal.Click(dialog, "_OkButton");
			});
		}
		// The profile belongs to the test, so its font row can be read after the main form is
		// disposed.
		Font font = (Font)new FontConverter().ConvertFromString(profile.Tables[FileDialogs.GrammarTable].Rows[0][WindowSettingsSchema.FontColumn].ToString());
		Assert.Equal(20f, font.Size);
	}

	[Fact]
	public void FamiliesAreOfferedInNameOrder() {
		FontFamily[] families = FontFamily.Families;
		Array.Sort(families, new FontFamilyComparer());
		for (int i = 1; i < families.Length; i++) {
			// Each neighbour must be in CompareTo order, so equal names are allowed next to each
			// other.
			Assert.True(families[i - 1].Name.CompareTo(families[i].Name) <= 0);
		}
		// Requires at least two installed families whose names differ.
		Assert.True(new FontFamilyComparer().Compare(families[families.Length - 1], families[0]) > 0);
	}
}
