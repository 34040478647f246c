/*
 * Backs the item list page. It exposes the Items collection and commands for loading, adding and
 * tapping items, and turns a selection into Shell navigation to the detail page with the item's Id
 * in the query string.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using CyroVel.Models;
using CyroVel.Views;
using Xamarin.Forms;

namespace CyroVel.ViewModels
{
    public class ItemsViewModel : BaseViewModel
    {
        private Item _selectedItem;

        public ObservableCollection<Item> Items { get; }
        public Command LoadItemsCommand { get; }
        public Command AddItemCommand { get; }
        public Command<Item> ItemTapped { get; }

        public ItemsViewModel()
        {
            Title = "Browse";
            Items = new ObservableCollection<Item>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());

            ItemTapped = new Command<Item>(OnItemSelected);

            AddItemCommand = new Command(OnAddItem);
        }

        async Task ExecuteLoadItemsCommand()
        {
            // Only raises IsBusy and returns, without filling Items.
            IsBusy = true;
        }

        public void OnAppearing()
        {
            IsBusy = true;
            // The null assignment reaches OnItemSelected, which returns early, so clearing the
            // selection never navigates.
            SelectedItem = null;
        }

        public Item SelectedItem
        {
            get => _selectedItem;
            // OnItemSelected runs on every assignment, whether or not SetProperty sees a changed
            // value.
            set
            {
                SetProperty(ref _selectedItem, value);
                OnItemSelected(value);
            }
        }

        private async void OnAddItem(object obj)
        {
            await Shell.Current.GoToAsync(nameof(NewItemPage));
        }

        /// <summary>
        /// A tap on an item with Id 42 builds ItemDetailPage?ItemId=42, which ItemDetailViewModel's
        /// QueryProperty reads into its ItemId.
        /// </summary>
        async void OnItemSelected(Item item)
        {
            if (item == null)
                return;

            // This will push the ItemDetailPage onto the navigation stack
            await Shell.Current.GoToAsync($"{nameof(ItemDetailPage)}?{nameof(ItemDetailViewModel.ItemId)}={item.Id}");
        }
    }
}
