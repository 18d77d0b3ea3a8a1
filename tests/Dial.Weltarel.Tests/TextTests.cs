/*
 * Checks how MarketingInfo reads and writes its texts by TranslationType and language, without a
 * database.
 */
using Dial.Weltarel.Data.Model.Culture;
using Dial.Weltarel.Data.Model.Marketing;
using Xunit;

namespace Dial.Weltarel.Tests
{
    public class TextTests
    {
        [Fact]
        public void TextsByNameReadTheDefaultAndTranslationsFallBackToIt()
        {
            var info = new MarketingInfo("A-1", "Film", "Clear film");
            info.SetLdi("Folie", 1031, TranslationType.Name);

            Assert.Equal("Film", info.GetLdi(name: TranslationType.Name));
            Assert.Equal("Folie", info.GetLdi(1031, TranslationType.Name));
            // Language 1036 has no name, so the default is returned. Passing false turns that
            // fallback off and gives null.
            Assert.Equal("Film", info.GetLdi(1036, TranslationType.Name));
            Assert.Null(info.GetLdi(1036, TranslationType.Name, false));

            // Without a language, SetLdi replaces only the default name.
            info.SetLdi("Window film", name: TranslationType.Name);
            Assert.Equal("Window film", info.DefaultArticleName);
            Assert.Equal("Folie", info.GetLdi(1031, TranslationType.Name));
            Assert.Equal("A-1", info.DefaultArticleNumber);
        }
    }
}
