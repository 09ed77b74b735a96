using Xunit;

public class SchemaTests
{
	[Fact]
	public void NewSetIsValid() {
		Assert.True(WindowSettingsSchema.ValidateSettings(WindowSettingsSchema.CreateSettingsSet()));
	}
}
