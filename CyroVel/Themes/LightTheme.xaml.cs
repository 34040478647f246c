using Xamarin.Forms;

namespace CyroVel.Themes
{
    /// <summary>
    /// The app's colours, glyphs and styles, merged into App's resources.
    /// </summary>
    public partial class LightTheme : ResourceDictionary
    {
        public LightTheme()
        {
            InitializeComponent();
        }
    }
}
