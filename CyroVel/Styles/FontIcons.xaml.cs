/*
 * Provides named one-character icon glyphs from an icon font, which pages look up as strings by
 * key.
 */
namespace CyroVel.Styles {
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    [global::Xamarin.Forms.Internals.Preserve(AllMembers=true)]
    public partial class FontIcons : global::Xamarin.Forms.ResourceDictionary {
        
        public FontIcons() {
            // Fills the dictionary with the keyed glyphs from the paired XAML.
            this.InitializeComponent();
        }
    }
}
