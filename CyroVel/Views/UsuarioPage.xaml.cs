using System;
using CyroVel.Controls;
using CyroVel.ViewModels;
using Syncfusion.XForms.Pickers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CyroVel.Views
{
    /// <summary>
    /// Page to display a user details form.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UsuarioPage : ContentPage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UsuarioPage()
        {
            InitializeComponent();
            ControlTemplate = CreateTitleTemplate();
            string myRoute = Shell.Current.CurrentItem.CurrentItem.Route;
            if (((App)App.Current).UsuarioLog != null)
            {
                //en caso de que el usuario este registrado y se este editando el perfil,
                // se desabilita la edición del email y las contraseñas
                Correo.IsEnabled = false;
                Clave.IsVisible = false;
                ConfirmarClave.IsVisible = false;

            }
            
            if (myRoute.Contains("SettingsPage"))
            {
                // assigning view model to binding context.

                BindingContext = new UsuarioPageViewModel(true);
            }
            else
            {
                // assigning view model to binding context.

                BindingContext = new UsuarioPageViewModel();
            }
        }

        /// <summary>
        /// Handles the clicked event for the date picker.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event Arguments.</param>
        private void DatePicker_Clicked(object sender, EventArgs e)
        {
            // open date picker
            datePicker.IsOpen = true;
        }

        /// <summary>
        /// Handles the ok button of the date picker.
        /// </summary>
        /// <param name="sender">The object.</param>
        /// <param name="e">Event args for DateChanged.</param>
        private void DatePicker_OkButtonClicked(object sender, Syncfusion.XForms.Pickers.DateChangedEventArgs e)
        {
            
        }
    }
}
