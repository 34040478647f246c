/*
 * Toast settings used with Acr.UserDialogs: a message, a duration, a position and a color.
 */
using Acr.UserDialogs;
using Xamarin.Forms;

namespace CyroVel.Models
{
    public class Toast
    {
        public string mensaje { get; set; }
        public int duracion { get; set; }
        public ToastPosition posicion { get; set; }
        public Color color { get; set; }

        /// <summary>
        /// Sets the defaults to a duration of 5000, the bottom position and a fixed hex color;
        /// mensaje stays null until set.
        /// </summary>
        public Toast()
        {
            this.duracion = 5000;
            this.posicion = ToastPosition.Bottom;
            this.color = Color.FromHex("#42ab49");
        }
    }
}
