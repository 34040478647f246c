using Xamarin.Forms;

namespace CyroVel.Models
{
    public partial class Toast
    {
        public Color color { get; set; }
    }
}
