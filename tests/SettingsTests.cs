/*
 * Checks that EDICoreSettings gives back its three values when a fresh instance loads what another
 * instance saved. Also checks that Load returns false when a stored value is empty, even though
 * the Save call succeeded.
 */
namespace NorriDor.Settings.Tests
{
    using Xunit;

    public class SettingsTests
    {
        private static bool Save(string path, string evrinexCode, string ediCode)
        {
            return new EDICoreSettings { Path = path, SupplierEvrinexCode = evrinexCode, SupplierEdiCode = ediCode }.Save();
        }

        [Fact]
        public void LoadGivesBackWhatSaveStored()
        {
            // A new instance is used for loading, so the values must pass through storage rather
            // than through the saving object.
            Assert.True(Save("/srv/edi", "4607", "9864"));
            var settings = new EDICoreSettings();
            Assert.True(settings.Load());
            Assert.Equal("/srv/edi", settings.Path);
            Assert.Equal("4607", settings.SupplierEvrinexCode);
            Assert.Equal("9864", settings.SupplierEdiCode);
        }

        [Fact]
        public void LoadIsFalseWhenAValueIsEmpty()
        {
            Assert.True(Save("/srv/edi", "", "9864"));
            Assert.False(new EDICoreSettings().Load());
        }
    }
}
