/*
 * Bindable data-contract model whose setters raise PropertyChanged so a bound view refreshes. The
 * Image getter puts App.ImageServerPath in front of the stored name.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using Xamarin.Forms.Internals;

namespace CyroVel.Models.About
{
    [Preserve(AllMembers = true)]
    [DataContract]
    public class AboutUsModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private string employeeName;
        [DataMember(Name = "employeeName")]
        public string EmployeeName { get { return employeeName; } set { employeeName = value; OnPropertyChanged("EmployeeName"); } }
        private string designation;
        [DataMember(Name = "designation")]
        public string Designation { get { return designation; } set { designation = value; OnPropertyChanged("Designation"); } }
        private string image;
        /// <summary>
        /// The setter expects a bare name. With prefix P and name "a.png" the getter yields P +
        /// "a.png", and a null name yields just P; assigning that result back adds P a second time.
        /// </summary>
        [DataMember(Name = "image")]
        public string Image { get { return App.ImageServerPath + image; } set { image = value; OnPropertyChanged("Image"); } }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
