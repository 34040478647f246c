/*
 * A serializable navigation entry with a name, a description, a rating and an image path that gets
 * the server prefix when read.
 */
using System.Runtime.Serialization;
using Xamarin.Forms.Internals;

namespace CyroVel.Models
{
    /// <summary>
    /// Navigation model.
    /// </summary>
    [Preserve(AllMembers = true), DataContract]
    public class NavigationModel
    {
        #region Properties

        private string itemImage;

        [DataMember(Name = "itemName")]
        public string ItemName { get; set; }

        [DataMember(Name = "itemDescription")]
        public string ItemDescription { get; set; }

        /// <summary>
        /// The value returned is App.ImageServerPath joined to the stored path, and serialization
        /// reads it through this getter, so its output includes the prefix.
        /// </summary>
        [DataMember(Name = "itemImage")]
        public string ItemImage { get => App.ImageServerPath + itemImage; set => itemImage = value; }

        [DataMember(Name = "itemRating")]
        public double ItemRating { get; set; }

        #endregion Properties
    }
}
