using System.Windows.Forms;
using Xunit;

public class NameInputTests
{
	[Fact]
	public void EmptyNameIsRefusedAndTheDialogStaysOpen() {
		using (NameInputForm dialog = new NameInputForm()) {
			bool refused = false;
			DialogResult result = DialogResult.None;
			Modal.Run(delegate { result = dialog.ShowDialog(); }, delegate(Form form) {
				Modal.Run(delegate { Modal.Click(form, "_OkButton"); }, delegate(Form message) {
					refused = true;
					message.DialogResult = DialogResult.OK;
				});
				Assert.True(form.Visible);
				((TextBox)Modal.Field(form, "txt")).Text = "Bericht";
				Modal.Click(form, "_OkButton");
			});
			Assert.True(refused);
			Assert.Equal(DialogResult.OK, result);
			Assert.Equal("Bericht", dialog.GetText());
		}
	}
}
