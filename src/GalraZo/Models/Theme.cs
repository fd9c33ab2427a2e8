/*
 * Holds one hex color string per UI role, such as background, panel, button states, borders and
 * inputs; each starts with a default value and stays settable.
 */
namespace GalraZo.Models
{
    public class Theme
    {
        public string Bg { get; set; } = "#1e1e2e";
        public string Panel { get; set; } = "#252536";
        public string Button { get; set; } = "#3498db";
        public string ButtonHover { get; set; } = "#2980b9";
        public string ButtonPressed { get; set; } = "#1c6ea4";
        public string Text { get; set; } = "#ffffff";
        public string Border { get; set; } = "#444466";
        public string InputBg { get; set; } = "#2a2a3a";
        public string InputText { get; set; } = "#ffffff";
    }
}
