using Syncfusion.ListView.XForms;
using CyroVel.Controls;
using CyroVel.Exceptions;
using CyroVel.Properties;
using CyroVel.Services;
using CyroVel.Views.Templates;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CyroVel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public partial class SimpleLoginPage : ContentPage
    {
        public SimpleLoginPage()
        {
            InitializeComponent();
        }
    }
}
