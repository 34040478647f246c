/*
 * Backs the About page by setting its title and exposing a command that opens a fixed web page in
 * the device browser.
 */
using System;
using System.Windows.Input;

using Xamarin.Essentials;
using Xamarin.Forms;

namespace CyroVel.ViewModels
{
    public class AboutViewModel : BaseViewModel
    {
        public AboutViewModel()
        {
            Title = "About";
            OpenWebCommand = new Command(async () => await Browser.OpenAsync("https://aka.ms/xamarin-quickstart"));
        }

        public ICommand OpenWebCommand { get; }
    }
}
