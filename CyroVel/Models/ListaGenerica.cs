/*
 * A bindable list entry for custom controls, carrying a title, text, amounts and coordinates, and
 * exposing PropertyChanged for data binding.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms.Internals;

namespace CyroVel.Models
{
    /// <summary>
    /// Class Used for Custom controls.
    /// </summary>
    [Preserve(AllMembers = true)]
    public  class ListaGenerica : INotifyPropertyChanged
    {
        public long ID { get; set; }
        public int Correlativo { get; set; }
        public string Titulo { get; set; }
        public string TotalValor { get; set; }
        public decimal Total { get; set; }
        public decimal SubTotal { get; set; }
        public string Descripcion { get; set; }
        public string Descripcion2 { get; set; }
        public string Color { get; set; }
        public Double Latitud { get; set; }
        public Double Longitud { get; set; }
        public Double Distancia { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given name when a handler is attached, and does nothing
        /// otherwise. The auto-properties never call it, so setting them alone raises no event.
        /// </summary>
        protected void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }
    }
}
