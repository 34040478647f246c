/*
 * Supplies a XAML-defined resource dictionary for segmented control styles, compiled at build time
 * and filled from its markup when constructed.
 */
namespace CyroVel.Styles {
    /// <summary>
    /// SegmentedControlStyles
    /// </summary>
    [Xamarin.Forms.Internals.PreserveAttribute(AllMembers=true)]
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class SegmentedControlStyles : global::Xamarin.Forms.ResourceDictionary {
        
        public SegmentedControlStyles() {
            // Loads the resources declared in the paired XAML; without this call the dictionary
            // stays empty.
            this.InitializeComponent();
        }
    }
}
