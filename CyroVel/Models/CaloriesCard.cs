/*
 * Selectable card model for data binding in which only IsSelected raises PropertyChanged, so
 * changing Session, Icon or ID after binding does not refresh a bound view.
 */
using System.ComponentModel;
using Xamarin.Forms.Internals;

namespace CyroVel.Models
{
    [Preserve(AllMembers = true)]
    public class CaloriesCard : INotifyPropertyChanged
    {
        private bool isSelected;
        public event PropertyChangedEventHandler PropertyChanged;
        public string Session { get; set; }
        public string Icon { get; set; }
        public int ID { get; set; }
        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                this.isSelected = value;
                // Fires on every assignment, even when the new value equals the old one.
                this.OnPropertyChanged("IsSelected");
            }
        }

        protected void OnPropertyChanged(string property)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }
    }
}
