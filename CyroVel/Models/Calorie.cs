/*
 * Plain record of a quantity with nutrient and indicator text; Preserve keeps every member through
 * linking.
 */
using Xamarin.Forms.Internals;

namespace CyroVel.Models
{
    [Preserve(AllMembers = true)]
    public class Calorie
    {
        public int ID { get; set; }
        public double Quantity { get; set; }
        public string Nutrient { get; set; }
        public string Indicator { get; set; }
    }
}
