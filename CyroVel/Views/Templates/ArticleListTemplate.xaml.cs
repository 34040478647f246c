/*
 * A Grid-based view whose children come from its compiled XAML and which exposes three
 * object-typed bindable properties, so the page that hosts it can bind in an outside binding
 * context and two element references.
 */
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace CyroVel.Views.Templates
{
    [Preserve(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ArticleListTemplate : Grid
    {
        public ArticleListTemplate()
        {
            // Builds the children declared in the paired XAML, so any named child is null until
            // this has run.
            InitializeComponent();
        }

        public object ParentBindingContext
        {
            get { return GetValue(ParentBindingContextProperty); }
            set { SetValue(ParentBindingContextProperty, value); }
        }
        /// <summary>
        /// Defaults to null; TwoWay lets a value set on this view flow back to the bound source.
        /// </summary>
        public static readonly BindableProperty ParentBindingContextProperty = BindableProperty.Create("ParentBindingContext", typeof(object), typeof(ArticleListTemplate), null, BindingMode.TwoWay);
        public object ParentElement
        {
            get { return GetValue(ParentElementProperty); }
            set { SetValue(ParentElementProperty, value); }
        }
        public static readonly BindableProperty ParentElementProperty = BindableProperty.Create("ParentElement", typeof(object), typeof(ArticleListTemplate), null, BindingMode.TwoWay);
        public object ChildElement
        {
            get { return GetValue(ChildElementProperty); }
            set { SetValue(ChildElementProperty, value); }
        }
        public static readonly BindableProperty ChildElementProperty = BindableProperty.Create("ChildElement", typeof(object), typeof(ArticleListTemplate), null, BindingMode.TwoWay);
    }
}
