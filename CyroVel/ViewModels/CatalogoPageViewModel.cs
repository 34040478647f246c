/*
 * Fills a catalogue detail page from the local data stores. Shell navigation sets ItemId through
 * the QueryProperty attribute, and that setter starts cargaInicial. cargaInicial loads the
 * catalogue, its country and its detail rows, then looks up the product and product type for each
 * row. The results go into bindable string properties and into RelatedStories, one Story per
 * product, and any exception is shown as a red toast. The DataContract and DataMember attributes
 * let the static BindingContext property build an instance from an embedded JSON resource instead.
 * The favourite and bookmark commands toggle flags on whatever object is passed as the command
 * parameter.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using CyroVel.Models;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace CyroVel.ViewModels
{
    /// <summary>
    /// Maps the ItemId query parameter of the navigation route onto the ItemId property.
    /// </summary>
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    [Preserve(AllMembers = true)]
    [DataContract]

    public class CatalogoPageViewModel : BaseViewModel
    {

        #region Private Properties

        int _itemId;
        /// <summary>
        /// Shared by all instances and overwritten every time BindingContext is read.
        /// </summary>
        static CatalogoPageViewModel articleDetailPageViewModel;
        private string articleName;
        private string articleImage;
        private string articleSubImage;
        private string articleAuthor;
        private string articleDate;
        string articleContent;
        private string articleReadingTime;
        private bool isFavourite;
        private bool isBookmarked;
        private ObservableCollection<Story> relatedStories;
        private ObservableCollection<Story> contentList;
        private string subTitle1;
        private string subTitle2;
        private Command favouriteCommand;
        private Command bookmarkCommand;
        private Command itemSelectedCommand;

        #endregion

        #region constructor
        /// <summary>
        /// Nothing is loaded here; data arrive when navigation sets ItemId.
        /// </summary>
        public CatalogoPageViewModel()
        {
            
        }
        #endregion
        /// <summary>
        /// Declared async void because a property setter cannot await it. The loads therefore
        /// finish after the ItemId setter has returned, and exceptions have to be caught inside the
        /// method.
        /// </summary>
        private async void cargaInicial(int IdCatalogo)
        {
            try
            {
                // The stores look items up by string key, so numeric ids are converted to strings.
                var _Catalogo = await App.CatalogoDataStore.GetItemAsync(IdCatalogo.ToString());
                Pais _Pais = await App.PaisDataStore.GetItemAsync(_Catalogo.IdPais.ToString());

                ArticleName = _Catalogo.NombreCatalogo;
                ArticleAuthor = _Pais.DescripcionPais;
                // A FechaFin in year 9999 marks a catalogue with no end. For that case the text
                // shows only "A partir de " plus the start date. Otherwise it shows "Del start al
                // end", both dates formatted as dd/MM/yyyy.
                if (_Catalogo.FechaFin.Year != 9999)
                    ArticleReadingTime = "Del " + _Catalogo.FechaInicio.ToString("dd/MM/yyyy") + " al " + _Catalogo.FechaFin.ToString("dd/MM/yyyy");
                else
                    ArticleReadingTime = "A partir de " + _Catalogo.FechaInicio.ToString("dd/MM/yyyy");
                // Only the year of creation is displayed.
                ArticleDate = _Catalogo.Creado.ToString("yyyy");
                ArticleContent = _Catalogo.DescripcionCatalogo;

                // Both flags are set to true on every load, whatever the catalogue data are.
                IsFavourite = true;
                IsBookmarked = true;
                // The detail rows come back as one list and are filtered in memory to those
                // belonging to this catalogue.
                var _CatalogosDetalle = (await App.CatalogoDetalleDataStore.GetItemAsync(false)).Where(x => x.IdCatalogo == _Catalogo.IdCatalogo).ToList();
            
                SubTitle2 = "PRODUCTOS PARTICIPANTES";

                // A fresh collection replaces any earlier one, so products from a previous load
                // disappear. Items added after this assignment reach the view through
                // collection-change notifications.
                RelatedStories = new ObservableCollection<Story>();

                foreach (CatalogoDetalle _CatalogoDetalle in _CatalogosDetalle)
                {
                    // Each product needs two lookups, awaited one after another, so load time
                    // grows with the number of detail rows.
                    Producto _Producto = await App.ProductoDataStore.GetItemAsync(_CatalogoDetalle.IdProducto.ToString());
                    TipoProducto _TipoProducto = await App.TipoProductoDataStore.GetItemAsync(_Producto.IdTipoProducto.ToString());

                    // Story fields are reused for product data. Name holds the description, Author
                    // the product name, Date the product type name, and AverageReadingTime the
                    // points in N2 format; for example, 1500 becomes "1,500.00" under an en-US
                    // culture.
                    RelatedStories.Add(new Story()
                    {
                        ImagePath = _Producto.ImagenProduto,
                        Name = _Producto.DescripcionProducto,
                        Author = _Producto.NombreProducto,
                        Date = _TipoProducto.NombreTipoProducto,
                        AverageReadingTime = _CatalogoDetalle.PuntosCatalagoDetalle.ToString("N2")
                    });
                }
            }
            catch (Exception ex)
            {
                // Properties assigned before the failure keep their values; only the message is
                // shown.
                mensajeToast(new Toast { mensaje = ex.Message, color = Color.IndianRed });
            }
        }
        #region Property 

        /// <summary>
        /// ItemId raises no change notification of its own.
        /// </summary>
        public int ItemId
        {
            get { 
                return _itemId; 
            }
            set { 
                _itemId = value;
                // Every assignment triggers a full reload, even when the same id is set again.
                cargaInicial(_itemId);
            }
        }
        /// <summary>
        /// Each read deserializes detail.json again and returns a new instance, not the one bound
        /// to the page.
        /// </summary>
        public static CatalogoPageViewModel BindingContext
        {
            get
            {
                articleDetailPageViewModel = PopulateData<CatalogoPageViewModel>("detail.json");
                return articleDetailPageViewModel;
            }
        }

        [DataMember(Name = "articleName")]
        public string ArticleName
        {
            get
            {
                return articleName;
            }

            set
            {
                // This check repeats the equality test that SetProperty already performs.
                if (articleName != value)
                {
                    SetProperty(ref articleName, value);
                }
            }
        }
        [DataMember(Name = "articleImage")]
        public string ArticleImage
        {
            get
            {
                // The stored name is prefixed with the server path on every read. A null name
                // yields just the path, because string concatenation treats null as empty.
                return App.ImageServerPath + articleImage;
            }
            set
            {
                if (articleImage != value)
                {
                    SetProperty(ref articleImage, value);
                }
            }
        }
        [DataMember(Name = "articleSubImage")]
        public string ArticleSubImage
        {
            get
            {
                // Built the same way as ArticleImage: the server path plus the stored name.
                return App.ImageServerPath + articleSubImage;
            }
            set
            {
                if (articleSubImage != value)
                {
                    SetProperty(ref articleSubImage, value);
                }
            }
        }
        [DataMember(Name = "articleAuthor")]
        public string ArticleAuthor
        {
            get
            {
                return articleAuthor;
            }
            set
            {
                if (articleAuthor != value)
                {
                    SetProperty(ref articleAuthor, value);
                }
            }
        }
        [DataMember(Name = "articleReadingTime")]
        public string ArticleReadingTime
        {
            get
            {
                return articleReadingTime;
            }
            set
            {
                if (articleReadingTime != value)
                {
                    SetProperty(ref articleReadingTime, value);
                }
            }
        }
        [DataMember(Name = "articleDate")]
        public string ArticleDate
        {
            get
            {
                return articleDate;
            }
            set
            {
                if (articleDate != value)
                {
                    SetProperty(ref articleDate, value);
                }
            }
        }
        [DataMember(Name = "articleContent")]

        public string ArticleContent
        {
            get
            {
                return articleContent;
            }
            set
            {
                if (articleContent != value)
                {
                    SetProperty(ref articleContent, value);
                }
            }
        }

        /// <summary>
        /// Unlike the string properties, this flag has no DataMember attribute, so it is never
        /// filled from JSON.
        /// </summary>
        public bool IsFavourite
        {
            get
            {
                return isFavourite;
            }

            set
            {
                SetProperty(ref isFavourite, value);
            }
        }
        public bool IsBookmarked
        {
            get
            {
                return isBookmarked;
            }

            set
            {
                SetProperty(ref isBookmarked, value);
            }
        }

        [DataMember(Name = "relatedStories")]
        public ObservableCollection<Story> RelatedStories
        {
            get
            {
                return relatedStories;

            }
            set
            {
                // ObservableCollection does not overload ==, so this compares references:
                // assigning a different collection with the same items still notifies.
                if (relatedStories == value)
                    return;
                else
                    SetProperty(ref relatedStories, value);
            }
        }

        [DataMember(Name = "contentList")]
        public ObservableCollection<Story> ContentList
        {
            get
            {
                return contentList;
            }
            set
            {
                if (contentList == value)
                    return;
                else
                    SetProperty(ref contentList, value);
            }
        }
        [DataMember(Name = "subTitle1")]
        public string SubTitle1
        {
            get
            {
                return subTitle1;
            }
            set
            {
                if (subTitle1 == value)
                    return;
                else
                    SetProperty(ref subTitle1, value);
            }
        }

        [DataMember(Name = "subTitle2")]
        public string SubTitle2
        {
            get
            {
                return subTitle2;
            }
            set
            {
                if (subTitle2 == value)
                    return;
                else
                    SetProperty(ref subTitle2, value);
            }
        }
        #endregion

        #region Public Commands
        public Command FavouriteCommand
        {
            get
            {
                // The command is created on first use and reused for the lifetime of the view
                // model.
                return favouriteCommand ?? (favouriteCommand = new Command(FavouriteButtonClicked));
            }
        }
        public Command BookmarkCommand
        {
            get
            {
                return bookmarkCommand ?? (bookmarkCommand = new Command(BookmarkButtonClicked));
            }
        }
        public Command ItemSelectedCommand
        {
            get
            {
                return itemSelectedCommand ?? (itemSelectedCommand = new Command(ItemClicked));
            }
        }


        #endregion

        #region CallBackHandlers
        /// <summary>
        /// Reads the data from an embedded JSON resource and returns it as the given model
        /// </summary>
        static T PopulateData<T>(string fileName)
        {
            // The name must match the embedded resource, including the namespace and folder, e.g.
            // "CyroVel.Data.detail.json".
            string resource = "CyroVel.Data." + fileName;
            var assembly = IntrospectionExtensions.GetTypeInfo(typeof(App)).Assembly;
            T returnType;

            using (Stream stream = assembly.GetManifestResourceStream(resource))
            {
                var deserializer = new DataContractJsonSerializer(typeof(T));
                returnType = (T)deserializer.ReadObject(stream);
            }

            return returnType;
        }

        private void FavouriteButtonClicked(object obj)
        {
            // The flag changes only when the command parameter is a CatalogoPageViewModel; any
            // other parameter is ignored.
            if (obj != null && obj is CatalogoPageViewModel)
            {
                (obj as CatalogoPageViewModel).IsFavourite = !(obj as CatalogoPageViewModel).IsFavourite;
            }
        }
        private void ItemClicked(object obj)
        {
        }


        /// <summary>
        /// The parameter can be a Story, whose own bookmark flag is toggled, or the view model
        /// itself; anything else does nothing.
        /// </summary>
        private void BookmarkButtonClicked(object obj)
        {
            if (obj != null && obj is Story)
            {
                (obj as Story).IsBookmarked = !(obj as Story).IsBookmarked;
            }
            else if (obj != null && obj is CatalogoPageViewModel)
            {
                (obj as CatalogoPageViewModel).IsBookmarked = !(obj as CatalogoPageViewModel).IsBookmarked;
            }
        }
        #endregion
    }
}
