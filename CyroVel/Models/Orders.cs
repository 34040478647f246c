/*
 * An order entry for lists, serialized under lowercase keys such as "productimage" and "orderid",
 * with both a string OrderID and a numeric ID.
 */
using System.Runtime.Serialization;
using Xamarin.Forms.Internals;

namespace CyroVel.Models
{
    /// <summary>
    /// Orders Description: Orders List.
    /// </summary>
    [Preserve(AllMembers = true), DataContract]
    public class Orders
    {
        private string productImage;

        #region Properties

        /// <summary>
        /// This is an auto-property, so the image path comes back exactly as stored, with no server
        /// prefix added as in Category or NavigationModel.
        /// </summary>
        [DataMember(Name = "productimage")]
        public string ProductImage { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "status")]
        public string Status { get; set; }

        [DataMember(Name = "orderid")]
        public string OrderID { get; set; }

        [DataMember(Name = "id")]
        public long ID { get; set; }

        #endregion Properties
    }
}
