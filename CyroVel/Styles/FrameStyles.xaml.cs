/*
 * Holds one keyed style that gives CustomShadowFrame panels a grey shadow, corners rounded to 12,
 * no padding and full width.
 */
namespace CyroVel.Styles {
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    [global::Xamarin.Forms.Internals.Preserve(AllMembers=true)]
    public partial class FrameStyles : global::Xamarin.Forms.ResourceDictionary {
        
        public FrameStyles() {
            // Loads the style; its grey colour resolves later through the GrayShadowColor dynamic
            // resource.
            this.InitializeComponent();
        }
    }
}
