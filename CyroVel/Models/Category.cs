/*
 * A serializable category holding a name, its subcategory names and an icon whose getter adds a
 * server prefix; Preserve keeps its members from being stripped by the linker.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Xamarin.Forms.Internals;

namespace CyroVel.Models
{
    /// <summary>
    /// Category Description: Categories.
    /// </summary>
    [Preserve(AllMembers = true), DataContract]
    public class Category
    {
        #region Properties

        private string icon;

        [DataMember(Name = "icon")]
        public string Icon { get => App.ImageServerPath + icon; set => icon = value; }

        public bool IsSelected { get => isSelected; set => isSelected = value; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "subcategories")]
        public List<string> SubCategories { get; set; }

        private bool isSelected;

        #endregion Properties
    }
}
