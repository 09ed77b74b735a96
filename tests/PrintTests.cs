/*
 * Checks that PrintSetupComponent keeps pages per sheet between 2 and 16, and that printing in
 * file mode writes a non-empty output file.
 */
using System;
using System.IO;
using Xunit;

public class PrintTests
{
	[Fact]
	public void PagesPerSheetStaysWithinTwoToSixteen() {
		PrintSetupComponent print = new PrintSetupComponent();
		print.SetPagesPerSheet(2);
		print.SetPagesPerSheet(16);
		// Out-of-range values throw ArgumentException and must leave the stored value alone, so
		// the last accepted 16 is still there for the final assertion.
		Assert.Throws<ArgumentException>(delegate { print.SetPagesPerSheet(1); });
		Assert.Throws<ArgumentException>(delegate { print.SetPagesPerSheet(17); });
		Assert.Equal(16, print.GetPagesPerSheet());
	}

	[Fact]
	public void PrintNowWritesTheOutputFileInFileMode() {
		// A fresh GUID file name keeps concurrent runs from sharing one output file.
		string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ps");
		PrintSetupComponent print = new PrintSetupComponent();
		print.SetOutputMode(OutputMode.File);
		print.SetOutputFile(path);
		print.SetHeaderText("Kopf");
		print.SetNote("Notiz");
		print.SetFooterText("Fuß");
		print.PrintNow();
		Assert.True(new FileInfo(path).Length > 0);
		File.Delete(path);
	}
}
