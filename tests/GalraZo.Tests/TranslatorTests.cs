/*
 * Tests Translator's language switching: SetLanguage changes the texts Get returns and raises
 * LanguageChanged once per successful switch, an unknown language leaves everything as it was, an
 * unknown key comes back unchanged, and every literal key MainWindow's code-behind passes to
 * _translator.Get has a text in both English and Russian.
 */
using System.Linq;
using System.Text.RegularExpressions;
using GalraZo.Models;
using Xunit;

namespace GalraZo.Tests
{
    public class TranslatorTests
    {
        [Fact]
        public void SetLanguage_SwitchesTextsAndRaisesLanguageChanged()
        {
            var translator = new Translator();
            int raised = 0;
            translator.LanguageChanged += () => raised++;

            translator.SetLanguage("ru");
            Assert.Equal("Папки", translator.Get("folders"));
            Assert.Equal(1, raised);

            translator.SetLanguage("en");
            Assert.Equal("Folders", translator.Get("folders"));
            Assert.Equal(2, raised);
        }

        [Fact]
        public void SetLanguage_OfAMissingLanguage_ChangesNothing()
        {
            var translator = new Translator();
            translator.SetLanguage("ru");
            int raised = 0;
            // Subscribing after the switch to ru means only events raised by the call with de are
            // counted.
            translator.LanguageChanged += () => raised++;

            translator.SetLanguage("de");

            Assert.Equal("ru", translator.CurrentLang);
            Assert.Equal("Папки", translator.Get("folders"));
            Assert.Equal(0, raised);
        }

        [Fact]
        public void Get_OfAnUnknownKey_ReturnsTheKey()
        {
            Assert.Equal("no_such_key", new Translator().Get("no_such_key"));
        }

        [Fact]
        public void EveryKeyMainWindowReads_HasATextInBothLanguages()
        {
            var keys = Regex.Matches(SourceFiles.Read("MainWindow.xaml.cs"), @"_translator\.Get\(""([^""]+)""\)")
                .Select(m => m.Groups[1].Value)
                .Distinct()
                .ToList();
            Assert.NotEmpty(keys);

            var translator = new Translator();
            foreach (var lang in new[] { "en", "ru" })
            {
                translator.SetLanguage(lang);
                // Get returns the key itself when no text exists, so a result equal to the key
                // marks a missing text; a real text spelled the same as its key would also fail
                // here.
                Assert.DoesNotContain(keys, key => translator.Get(key) == key);
            }
        }
    }
}
