/*
 * Holds one catalogue product's display fields; only IsBookmarked raises PropertyChanged, so a
 * bound view updates when the bookmark is toggled but not when the other properties are set after
 * binding.
 */
using System.ComponentModel;
using Xamarin.Forms.Internals;

namespace CyroVel.Models
{
    /// <summary>
    /// One row of the catalogue's product list (ArticleListTemplate).
    /// </summary>
    [Preserve(AllMembers = true)]
    public class Story : INotifyPropertyChanged
    {
        private bool isBookmarked;

        public event PropertyChangedEventHandler PropertyChanged;

        public string ImagePath { get; set; }
        public string Name { get; set; }
        public string Author { get; set; }
        public string Date { get; set; }
        public string AverageReadingTime { get; set; }

        public bool IsBookmarked
        {
            get { return isBookmarked; }
            // The event fires on every set, even when the value does not change.
            set { isBookmarked = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsBookmarked))); }
        }
    }
}
