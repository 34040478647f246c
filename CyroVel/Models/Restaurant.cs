/*
 * Data-contract shape for a restaurant entry. RestaurantImage is serialized as itemImage and
 * returns App.ImageServerPath followed by the stored name.
 */
using System.Runtime.Serialization;
using Xamarin.Forms.Internals;

namespace CyroVel.Models
{
    [Preserve(AllMembers = true)]
    [DataContract]
    public class Restaurant
    {
        string restaurantImage;
        [DataMember(Name = "itemImage")]
        public string RestaurantImage { get { return App.ImageServerPath + restaurantImage; } set { restaurantImage = value; } }
        [DataMember(Name = "name")]
        public string Name { get; set; }
        [DataMember(Name = "description")]
        public string Description { get; set; }
        [DataMember(Name = "offer")]
        public string Offer { get; set; }
        [DataMember(Name = "itemRating")]
        public decimal ItemRating { get; set; }
        /// <summary>
        /// It has no DataMember, so data-contract serialization leaves ID out.
        /// </summary>
        public int ID { get; set; }
    }
}
