using System.Linq;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;

namespace CyroVel.Behaviors
{
    /// <summary>
    /// Shows an entry's text in the error colour while its bound value is not valid.
    /// </summary>
    public class EntryLineValidationBehaviour : Behavior<Entry>
    {
        public static readonly BindableProperty IsValidProperty = BindableProperty.Create(nameof(IsValid), typeof(bool), typeof(EntryLineValidationBehaviour), true, propertyChanged: (b, o, n) => ((EntryLineValidationBehaviour)b).Paint());

        Entry entry;

        public bool IsValid { get => (bool)GetValue(IsValidProperty); set => SetValue(IsValidProperty, value); }

        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            entry = bindable;
            bindable.BindingContextChanged += (s, e) => BindingContext = bindable.BindingContext;
            BindingContext = bindable.BindingContext;
        }

        void Paint()
        {
            if (entry != null)
                entry.TextColor = IsValid ? Color.Default : (Color)Converters.BooleanToColorConverter.Resource("Red");
        }
    }

    /// <summary>
    /// The search button of a list page: "expand" hides the title and shows the search field,
    /// "shrink" clears the search and shows the title again.
    /// </summary>
    public class SearchBarAnimationBehavior : Behavior<SfButton>
    {
        public string AnimationType { get; set; }

        protected override void OnAttachedTo(SfButton bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.Clicked += (s, e) => Toggle(bindable);
        }

        void Toggle(SfButton button)
        {
            Element page = button;
            while (!(page is Page) && page != null)
                page = page.Parent;
            if (page == null)
                return;
            bool expand = AnimationType == "expand";
            ((View)page.FindByName("TitleLayout")).IsVisible = !expand;
            ((View)page.FindByName("SearchButton")).IsVisible = !expand;
            ((View)page.FindByName("Search")).IsVisible = expand;
            if (!expand)
                ((Entry)page.FindByName("SearchEntry")).Text = string.Empty;
        }
    }

    /// <summary>
    /// Makes a list inside a scroll view as tall as its rows.
    /// </summary>
    public class SfListViewExtendHeightBehavior : Behavior<SfListView>
    {
        protected override void OnAttachedTo(SfListView bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(SfListView.ItemsSource))
                    bindable.HeightRequest = bindable.ItemSize * (bindable.ItemsSource?.Cast<object>().Count() ?? 0);
            };
        }
    }
}
