/*
 * Loads one item for the detail page. Shell passes the ItemId query parameter into the ItemId
 * property, whose setter fetches the item from DataStore and copies its fields into bindable
 * properties.
 */
using System;

using CyroVel.Models;
using Xamarin.Forms;

namespace CyroVel.ViewModels
{
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class ItemDetailViewModel : BaseViewModel
    {
        private string itemId;
        private string text;
        private string description;
        /// <summary>
        /// A plain property, so unlike Text and Description, setting it raises no change
        /// notification.
        /// </summary>
        public string Id { get; set; }

        public string Text
        {
            get => text;
            set => SetProperty(ref text, value);
        }

        public string Description
        {
            get => description;
            set => SetProperty(ref description, value);
        }

        public string ItemId
        {
            get
            {
                return itemId;
            }
            set
            {
                itemId = value;
                // Loading starts from the setter, so each navigation with a new id triggers a
                // reload.
                LoadItemId(value);
            }
        }

        public async void LoadItemId(string itemId)
        {
            try
            {
                var item = await DataStore.GetItemAsync(itemId);
                Id = item.Id;
                Text = item.Text;
                Description = item.Description;
            }
            catch (Exception ex)
            {
                // A failed lookup, including a null item whose Id access throws, shows a toast and
                // leaves the earlier values in place.
                mensajeToast(new Toast { mensaje = ex.Message, color = Color.IndianRed });
            }
        }
    }
}
