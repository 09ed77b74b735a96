/*
 * Exercises WindowSettingsSchema from several sides. A freshly created settings DataSet validates,
 * while profiles missing a table or column, holding a null cell, having a column of the wrong
 * type, or with an emptied table are refused. MergeWithDefaults must repair such a profile in
 * place and keep the values already stored. Separate tests check that MainForm completes an edited
 * profile and saves it to disk, and that NameInputForm's help button raises HelpRequested.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Xunit;

public class SchemaTests
{
	[Fact]
	public void NewSetIsValid() {
		Assert.True(WindowSettingsSchema.ValidateSettings(WindowSettingsSchema.CreateSettingsSet()));
	}

	[Fact]
	public void ProfilesLackingPartsOrOfOtherTypesAreRefused() {
		DataSet profile = WindowSettingsSchema.CreateSettingsSet();
		profile.Tables.Remove(FileDialogs.VersionTable);
		Assert.False(WindowSettingsSchema.ValidateSettings(profile));

		profile = WindowSettingsSchema.CreateSettingsSet();
		profile.Tables[FileDialogs.CategoryTable].Columns.Remove(WindowSettingsSchema.ValueColumn);
		Assert.False(WindowSettingsSchema.ValidateSettings(profile));

		profile = WindowSettingsSchema.CreateSettingsSet();
		// Nulling one cell of the first parameter row is enough to make validation fail.
		profile.Tables[FileDialogs.PrmTable].Rows[0][3] = DBNull.Value;
		Assert.False(WindowSettingsSchema.ValidateSettings(profile));

		profile = WindowSettingsSchema.CreateSettingsSet();
		DataTable rules = profile.Tables[FileDialogs.RuleTable];
		rules.Columns.Remove(WindowSettingsSchema.OrderColumn);
		// The column keeps its name but now holds strings, so validation has to compare column
		// types and not only names.
		rules.Columns.Add(WindowSettingsSchema.OrderColumn, typeof(string));
		Assert.False(WindowSettingsSchema.ValidateSettings(profile));

		profile = WindowSettingsSchema.CreateSettingsSet();
		profile.Tables[FileDialogs.GrammarTable].Rows.Clear();
		Assert.False(WindowSettingsSchema.ValidateSettings(profile));
	}

	[Fact]
	public void MergeAddsWhatIsMissingAndKeepsStoredValues() {
		DataSet profile = WindowSettingsSchema.CreateSettingsSet();
		profile.Tables.Remove(FileDialogs.VersionTable);
		DataTable prm = profile.Tables[FileDialogs.PrmTable];
		// Four kinds of damage are made at once: a missing table, a missing last column, a nulled
		// cell and an emptied table. The stored 1024 must survive the merge, while the nulled cell
		// must come back as the default value.
		prm.Columns.RemoveAt(prm.Columns.Count - 1);
		prm.Rows[0][0] = 1024;
		prm.Rows[0][1] = DBNull.Value;
		profile.Tables[FileDialogs.GrammarTable].Rows.Clear();

		DataSet merged = WindowSettingsSchema.MergeWithDefaults(profile);

		// Assert.Same shows the merge repairs the DataSet it was given instead of returning a new
		// one.
		Assert.Same(profile, merged);
		Assert.True(WindowSettingsSchema.ValidateSettings(merged));
		Assert.Equal(1024, prm.Rows[0][0]);
		Assert.Equal(WindowSettingsSchema.CreateSettingsSet().Tables[FileDialogs.PrmTable].Rows[0][1], prm.Rows[0][1]);
	}

	[Fact]
	public void StartReadsCompletesAndWritesBackTheProfile() {
		// The path sits in a directory that does not exist yet; the Directory.Delete at the end
		// shows the folder was created along the way.
		string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "profile.xml");
		DataSet profile = MainForm.LoadProfile(path);
		Assert.True(WindowSettingsSchema.ValidateSettings(profile));
		profile.Tables.Remove(FileDialogs.VersionTable);
		profile.Tables[FileDialogs.PrmTable].Rows[0][2] = DBNull.Value;
		profile.Tables[FileDialogs.CategoryTable].Rows.Add("Name", "/pfad", 0);
		using (MainForm main = new MainForm(profile, path)) {
			main.Show();
			main.Close();
		}

		// Rereading from disk shows that closing the form saved both the repaired schema and the
		// category row added in memory.
		DataSet reread = MainForm.LoadProfile(path);
		Assert.True(WindowSettingsSchema.ValidateSettings(reread));
		Assert.Equal("/pfad", reread.Tables[FileDialogs.CategoryTable].Rows[0][WindowSettingsSchema.ValueColumn]);
		Directory.Delete(Path.GetDirectoryName(path), true);
	}

	[Fact]
	public void HelpButtonAsksForHelpAsF1Does() {
		using (NameInputForm dialog = new NameInputForm()) {
			bool asked = false;
			dialog.HelpRequested += delegate { asked = true; };
			dialog.Show();
			// The private button is clicked by name, and the flag shows that the click raises the
			// same HelpRequested event that F1 raises.
			Modal.Click(dialog, "_HelpButton");
			Assert.True(asked);
		}
	}
}
