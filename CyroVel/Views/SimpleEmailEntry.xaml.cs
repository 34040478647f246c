using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CyroVel.Views {
    [global::Xamarin.Forms.Internals.PreserveAttribute(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SimpleEmailEntry : global::Xamarin.Forms.ContentView {
        public SimpleEmailEntry() {
            InitializeComponent();
        }
    }
}
