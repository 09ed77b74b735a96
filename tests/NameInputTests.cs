/*
 * Checks that the name dialog from the main window refuses an empty name with a message, then
 * accepts one. The accepted name must reach the print setup's document name and header text. A
 * unique temporary path is used and deleted at the end.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

public class NameInputTests
{
	[Fact]
	public void EmptyNameIsRefusedAndTheNameReachesThePrintedDocument() {
		string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
		using (MainForm main = new MainForm(WindowSettingsSchema.CreateSettingsSet(), path)) {
			main.Show();
			bool refused = false;
			Modal.Run(delegate { Modal.Click(main, "nameItem"); }, delegate(Form form) {
				// Pressing OK with the box still empty must open a message window, and the name
				// dialog must stay visible after it is answered.
				Modal.Run(delegate { Modal.Click(form, "_OkButton"); }, delegate(Form message) {
					refused = true;
					message.DialogResult = DialogResult.OK;
				});
				Assert.True(form.Visible);
				((TextBox)Modal.Field(form, "txt")).Text = "Bericht";
				Modal.Click(form, "_OkButton");
			});
			Assert.True(refused);
			PrintSetupComponent print = (PrintSetupComponent)Modal.Field(main, "printSetup");
			Assert.Equal("Bericht", print.GetDocumentName());
			Assert.Equal("Bericht", print.GetHeaderText());
		}
		File.Delete(path);
	}
}
