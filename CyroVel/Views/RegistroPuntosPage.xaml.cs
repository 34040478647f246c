/*
 * Builds a page with a custom title template, a view model binding, a product list and a date
 * picker whose confirmed value is written into a text field as day/month/year.
 */
using CyroVel.ViewModels;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CyroVel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistroPuntosPage : ContentPage
    {
        public RegistroPuntosPage()
        {
            InitializeComponent();
            ControlTemplate = new ControlTemplate(CreateTitleLayout);
            BindingContext = new RegistroPuntosPageViewModel();
            // Each list item is made from a new ProductoTemplate that receives this page as its
            // parent value.
            ProductosList.ItemTemplate = new DataTemplate(() => new ProductoTemplate { parentValues = new object[] { this } }.LoadDataTemplate());
        }

        private void DatePicker_Clicked(object sender, EventArgs e)
        {
            datePicker.IsOpen = true;
        }

        private void DatePicker_OkButtonClicked(object sender, Syncfusion.XForms.Pickers.DateChangedEventArgs e)
        {
            // Day and month are zero-padded, so the fifth day of the third month shows as 05/03
            // followed by the four-digit year.
            fechaDocumento.Text = string.Format("{0:dd/MM/yyyy}", e.NewValue);
        }
    }
}
