/*
 * Defines custom Xamarin.Forms views that react to their bindable properties through
 * propertyChanged callbacks. BorderlessEntry and BorderlessEditor add no members, and
 * CustomShadowFrame only stores border and shadow values. TitleView keeps a label in the middle of
 * a three-column grid and moves the leading and trailing views in and out of the outer columns as
 * they change. SearchableRestaurantPage turns each change of SearchText into a filter on its
 * DataSource. SVGImage loads an SKSvg from an embedded resource whenever Source changes.
 */
using System.IO;
using System.Linq;
using CyroVel.Models;
using SkiaSharp.Extended.Svg;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace CyroVel.Controls
{
    /// <summary>
    /// Entry without the platform's underline; the border comes from the SfBorder around it.
    /// </summary>
    public class BorderlessEntry : Entry
    {
    }

    public class BorderlessEditor : Editor
    {
    }

    /// <summary>
    /// Frame with a border width and shadow settings.
    /// </summary>
    public class CustomShadowFrame : Frame
    {
        /// <summary>
        /// All five default to 0f. The last three are registered under string literals rather than
        /// nameof, so each literal must stay equal to its property name below, including the
        /// capital S in ShadowOffSetHeight.
        /// </summary>
        public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(nameof(BorderWidth), typeof(float), typeof(CustomShadowFrame), 0f);
        public static readonly BindableProperty RadiusProperty = BindableProperty.Create(nameof(Radius), typeof(float), typeof(CustomShadowFrame), 0f);
        public static readonly BindableProperty ShadowOffsetWidthProperty = BindableProperty.Create("ShadowOffsetWidth", typeof(float), typeof(CustomShadowFrame), 0f);
        public static readonly BindableProperty ShadowOffSetHeightProperty = BindableProperty.Create("ShadowOffSetHeight", typeof(float), typeof(CustomShadowFrame), 0f);
        public static readonly BindableProperty ShadowOpacityProperty = BindableProperty.Create("ShadowOpacity", typeof(float), typeof(CustomShadowFrame), 0f);

        public float BorderWidth { get => (float)GetValue(BorderWidthProperty); set => SetValue(BorderWidthProperty, value); }
        public float Radius { get => (float)GetValue(RadiusProperty); set => SetValue(RadiusProperty, value); }
        public float ShadowOffsetWidth { get => (float)GetValue(ShadowOffsetWidthProperty); set => SetValue(ShadowOffsetWidthProperty, value); }
        public float ShadowOffSetHeight { get => (float)GetValue(ShadowOffSetHeightProperty); set => SetValue(ShadowOffSetHeightProperty, value); }
        public float ShadowOpacity { get => (float)GetValue(ShadowOpacityProperty); set => SetValue(ShadowOpacityProperty, value); }
    }

    /// <summary>
    /// Title bar of a page: a leading view, the title and trailing views, in one row.
    /// </summary>
    public class TitleView : ContentView
    {
        /// <summary>
        /// The title is pushed straight into titleLabel, which exists before any callback can run
        /// because field initialisers run before the constructor; with no default value the label
        /// starts empty.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(TitleView), propertyChanged: (b, o, n) => ((TitleView)b).titleLabel.Text = (string)n);
        /// <summary>
        /// Each callback passes both the old and the new view, so Place can remove the one being
        /// replaced. For example, changing LeadingView from A to B removes A and adds B in column
        /// 0, and setting it to null only removes A.
        /// </summary>
        public static readonly BindableProperty LeadingViewProperty = BindableProperty.Create(nameof(LeadingView), typeof(View), typeof(TitleView), propertyChanged: (b, o, n) => ((TitleView)b).Place((View)o, (View)n, 0));
        public static readonly BindableProperty TrailingViewProperty = BindableProperty.Create(nameof(TrailingView), typeof(View), typeof(TitleView), propertyChanged: (b, o, n) => ((TitleView)b).Place((View)o, (View)n, 2));

        /// <summary>
        /// The outer Auto columns size to the leading and trailing views, and the middle column
        /// keeps the default star width, so the title takes whatever width is left.
        /// </summary>
        readonly Grid grid = new Grid { ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition(), new ColumnDefinition { Width = GridLength.Auto } } };
        readonly Label titleLabel = new Label { VerticalTextAlignment = TextAlignment.Center };

        public TitleView()
        {
            // The style is looked up by key at run time and is applied again if that resource
            // changes later.
            titleLabel.SetDynamicResource(StyleProperty, "TitleLabelStyle");
            grid.Children.Add(titleLabel, 1, 0);
            Content = grid;
        }

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public View LeadingView { get => (View)GetValue(LeadingViewProperty); set => SetValue(LeadingViewProperty, value); }
        public View TrailingView { get => (View)GetValue(TrailingViewProperty); set => SetValue(TrailingViewProperty, value); }

        void Place(View oldView, View newView, int column)
        {
            if (oldView != null)
                grid.Children.Remove(oldView);
            if (newView != null)
                grid.Children.Add(newView, column, 0);
        }
    }

    /// <summary>
    /// List of prizes that shows only those whose name or description holds SearchText.
    /// </summary>
    public class SearchableRestaurantPage : SfListView
    {
        /// <summary>
        /// TwoWay lets the list write SearchText back to its source, and every change, including
        /// back to null, runs Search.
        /// </summary>
        public static readonly BindableProperty SearchTextProperty = BindableProperty.Create(nameof(SearchText), typeof(string), typeof(SearchableRestaurantPage), null, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((SearchableRestaurantPage)b).Search());

        public string SearchText { get => (string)GetValue(SearchTextProperty); set => SetValue(SearchTextProperty, value); }

        void Search()
        {
            // Example: "  Pizza " becomes "pizza". Null, empty or blank text ends up null or
            // empty, which removes the filter entirely.
            var text = SearchText?.Trim().ToLowerInvariant();
            // Only Restaurant items can match, so any other item is hidden while a filter is set.
            // A null Name or Description counts as empty, and both sides are lowercased, so
            // "pizza" matches a Name of "Pizza Roma".
            DataSource.Filter = string.IsNullOrEmpty(text) ? null : new System.Predicate<object>(item =>
                item is Restaurant restaurant && ((restaurant.Name ?? "").ToLowerInvariant().Contains(text) || (restaurant.Description ?? "").ToLowerInvariant().Contains(text)));
            // This re-evaluates the rows against the predicate that was just assigned.
            DataSource.RefreshFilter();
        }
    }

    /// <summary>
    /// Image from an SVG file shipped inside the app (Source is the name of the embedded resource).
    /// </summary>
    public class SVGImage : ContentView
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(string), typeof(SVGImage), propertyChanged: (b, o, n) => ((SVGImage)b).Load());

        public string Source { get => (string)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }

        public SKSvg Svg { get; private set; }

        void Load()
        {
            var assembly = typeof(SVGImage).Assembly;
            // A resource matches when its full name ends with "." plus Source, so "logo.svg"
            // matches a name like "CyroVel.Images.logo.svg". If several names match, the first one
            // in the list wins. A null Source makes the suffix just ".".
            var name = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith("." + Source));
            // Svg is cleared before the lookup so that a Source with no matching resource leaves
            // no picture from the previous Source.
            Svg = null;
            if (name == null)
                return;
            // The using block disposes the stream once Svg.Load returns.
            using (Stream stream = assembly.GetManifestResourceStream(name))
            {
                Svg = new SKSvg();
                Svg.Load(stream);
            }
        }
    }
}
