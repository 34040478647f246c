/*
 * A Xamarin.Forms content view whose layout is defined entirely in its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CyroVel.Views {
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SimpleEmailEntry : ContentView {
        public SimpleEmailEntry() {
            // Builds the XAML-declared children; named elements stay null until this call returns.
            InitializeComponent();
        }
    }
}
