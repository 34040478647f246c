/*
 * Drives a form that sends a query to the web API. The constructor loads the query types for a
 * picker. The user then chooses TipoConsulta and types DescripcionConsulta, and SubmitCommand
 * validates the input, posts it and stores the server's reply locally. A single Consulta object is
 * created per view model and refilled on each submit. IsBusy blocks a second submission while one
 * is running, and every exit from the handler resets it.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using CyroVel.Models;
using Acr.UserDialogs;
using System.Collections.ObjectModel;
using CyroVel.Enum;

namespace CyroVel.ViewModels
{
    public class ConsultaPageViewModel : BaseViewModel
    {
        private Consulta Consulta;
        private TipoConsulta tipoConsulta;
        private string descripcionConsulta;
        private ObservableCollection<TipoConsulta> tipoConsultas;

        public string DescripcionConsulta
        {
            get => descripcionConsulta;
            set
            {
                if (descripcionConsulta == value)
                    return;

                SetProperty(ref descripcionConsulta, value);
            }
        }
        public TipoConsulta TipoConsulta
        {
            get => tipoConsulta;
            set
            {
                if (tipoConsulta == value)
                    return;

                SetProperty(ref tipoConsulta, value);
            }
        }
        public ObservableCollection<TipoConsulta> TipoConsultas { get => tipoConsultas; private set => SetProperty(ref tipoConsultas, value); }
        public Command SubmitCommand { get; set; }

        /// <summary>
        /// Consulta must exist before any submit. CargaInicial is async void, so the query types
        /// arrive after the constructor has returned.
        /// </summary>
        public ConsultaPageViewModel()
        {
            Consulta = new Consulta();
            CargaInicial();
            SubmitCommand = new Command(SubmitButtonClicked);
        }

        private async void CargaInicial()
        {
            // Wrapping the list in a new ObservableCollection and assigning it through the setter
            // raises PropertyChanged, so the picker refreshes.
            List<TipoConsulta> _TipoConsultas = await App.TipoConsultaDataStore.GetItemAsync(false);
            TipoConsultas = new ObservableCollection<TipoConsulta>(_TipoConsultas);

        }

        private async void SubmitButtonClicked(object obj)
        {
            // Ignores taps that arrive while a previous submission is still running.
            if (IsBusy)
                return;
            IsBusy = true;

            Toast toast = new Toast();
            // The query type is checked first, then the text. Each failure shows a red toast,
            // clears IsBusy and returns before the loading dialog appears.
            if (TipoConsulta == null)
            {
                toast.mensaje = "Debe seleccionar un tipo de consulta";
                toast.color = Color.IndianRed;
                mensajeToast(toast);
                IsBusy = false;
                return;
            }

            if (string.IsNullOrWhiteSpace(DescripcionConsulta))
            {
                toast.mensaje = "Debe escribir su consulta";
                toast.color = Color.IndianRed;
                mensajeToast(toast);
                IsBusy = false;
                return;
            }

            // The loading dialog is hidden in the finally block whether the request succeeds,
            // fails or throws.
            var dialog = UserDialogs.Instance.Loading("Enviando tu consulta...");
            try
            {
                // A fresh payload on each submit means a Consulta from an earlier attempt is not
                // sent again.
                dataJson = new DataJson();

                Consulta.IdTipoConsulta = TipoConsulta.IdTipoConsulta;
                Consulta.DescripcionConsulta = DescripcionConsulta;
                // The user id comes from the logged-in user held by the running App instance.
                Consulta.IdUsuario = ((App)Application.Current).UsuarioLog.IdUsuario;

                dataJson.Consulta.Add(Consulta);

                // The request is sent as a POST to the "Consulta" endpoint, with
                // TipoTiempo.Minutos passed along.
                respuestaWebApi = await App.Conexion.ServicioAsync("Consulta", TipoEnvio.POST, dataJson, TipoTiempo.Minutos);

                // Only code 200 counts as success. In that case the Consulta returned by the
                // server, not the one sent, is added to the local store before the app navigates
                // to the absolute SettingsPage route.
                if (respuestaWebApi.code == 200)
                {
                    await App.ConsultaDataStore.AddItemAsync(respuestaWebApi.data.Consulta);
                    // The success toast keeps the default colour of a new Toast.
                    toast.mensaje = "Tu consulta ha sido registrada!";
                    mensajeToast(toast);
                    await Shell.Current.GoToAsync("//SettingsPage");
                }
                else
                {
                    // For any other code, the server's message is shown in orange-red.
                    toast.mensaje = respuestaWebApi.message;
                    toast.color = Color.OrangeRed;
                    mensajeToast(toast);
                }
            }
            catch (Exception ex)
            {
                toast.mensaje = ex.Message;
                toast.color = Color.IndianRed;
                mensajeToast(toast);
            }
            finally
            {
                // Runs on every path after the dialog has opened, so the form becomes usable again
                // even after an exception.
                dialog.Hide();
                IsBusy = false;
            }
        }

    }

    
}
