/*
 * Checks that every style key MainWindow's code-behind passes to FindResource is declared as the
 * x:Key of a Style somewhere in App.xaml, comparing both files as source text.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace GalraZo.Tests
{
    public class StylesTests
    {
        [Fact]
        public void EveryStyleMainWindowLooksUp_IsInAppResources()
        {
            XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
            var styles = XDocument.Parse(SourceFiles.Read("App.xaml"))
                .Descendants()
                .Where(e => e.Name.LocalName == "Style")
                .Select(e => (string?)e.Attribute(x + "Key"))
                .ToHashSet();
            // Only string-literal arguments match this pattern, so a key built at runtime is never
            // checked.
            var keys = Regex.Matches(SourceFiles.Read("MainWindow.xaml.cs"), @"FindResource\(""([^""]+)""\)")
                .Select(m => m.Groups[1].Value)
                .Distinct()
                .ToList();

            Assert.NotEmpty(keys);
            Assert.DoesNotContain(keys, key => !styles.Contains(key));
        }
    }
}
