using System.Windows;

namespace GalraZo
{
    public partial class App : Application
    {
    }
}
