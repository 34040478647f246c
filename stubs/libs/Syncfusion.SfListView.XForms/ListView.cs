// Stand-in for Syncfusion.SfListView.XForms (not served here): a list that makes one view per item from
// ItemTemplate, keeps SelectedItem, raises ItemTapped and filters through DataSource.Filter.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.ListView.XForms
{
    public enum AutoFitMode { None, Height, DynamicHeight }
    public enum SelectionMode { None, Single, SingleDeselect, Multiple }
    public enum StickyFooterPosition { Body, Fixed }

    public abstract class LayoutBase : BindableObject
    {
    }

    public class LinearLayout : LayoutBase
    {
    }

    public class GridLayout : LayoutBase
    {
        public static readonly BindableProperty SpanCountProperty = BindableProperty.Create(nameof(SpanCount), typeof(int), typeof(GridLayout), 2);

        public int SpanCount { get => (int)GetValue(SpanCountProperty); set => SetValue(SpanCountProperty, value); }
    }

    public class ItemTappedEventArgs : EventArgs
    {
        public object ItemData { get; internal set; }
    }

    /// <summary>The items in view: the source less those that Filter turns away.</summary>
    public class DataSource
    {
        internal Action Refresh;

        public Predicate<object> Filter { get; set; }

        public void RefreshFilter() => Refresh?.Invoke();
    }

    public class SfListView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfListView), propertyChanged: OnItemsSourceChanged);
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfListView), propertyChanged: (b, o, n) => ((SfListView)b).Rebuild());
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfListView), null, BindingMode.TwoWay);
        public static readonly BindableProperty SelectionModeProperty = BindableProperty.Create(nameof(SelectionMode), typeof(SelectionMode), typeof(SfListView), SelectionMode.Single);
        public static readonly BindableProperty AutoFitModeProperty = BindableProperty.Create(nameof(AutoFitMode), typeof(AutoFitMode), typeof(SfListView), AutoFitMode.None);
        public static readonly BindableProperty ItemSizeProperty = BindableProperty.Create(nameof(ItemSize), typeof(double), typeof(SfListView), 48d);
        public static readonly BindableProperty ItemSpacingProperty = BindableProperty.Create(nameof(ItemSpacing), typeof(Thickness), typeof(SfListView), default(Thickness));
        public static readonly BindableProperty IsScrollBarVisibleProperty = BindableProperty.Create(nameof(IsScrollBarVisible), typeof(bool), typeof(SfListView), true);
        public static readonly BindableProperty SelectionBackgroundColorProperty = BindableProperty.Create(nameof(SelectionBackgroundColor), typeof(Color), typeof(SfListView), Color.Default);
        public static readonly BindableProperty FocusBorderThicknessProperty = BindableProperty.Create("FocusBorderThickness", typeof(Thickness), typeof(SfListView), default(Thickness));
        public Thickness FocusBorderThickness { get => (Thickness)GetValue(FocusBorderThicknessProperty); set => SetValue(FocusBorderThicknessProperty, value); }
        public static readonly BindableProperty StickyFooterPositionProperty = BindableProperty.Create(nameof(StickyFooterPosition), typeof(StickyFooterPosition), typeof(SfListView), StickyFooterPosition.Body);
        public static readonly BindableProperty LayoutManagerProperty = BindableProperty.Create(nameof(LayoutManager), typeof(LayoutBase), typeof(SfListView), propertyChanged: (b, o, n) => { if (n != null) SetInheritedBindingContext((BindableObject)n, ((SfListView)b).BindingContext); });

        /// <summary>
        /// Every item is stacked in one plain StackLayout with no scrolling or virtualization.
        /// ItemSize, AutoFitMode, ItemSpacing and the layout manager are stored but ignored, so a
        /// GridLayout's SpanCount still gives one column here, unlike the library, which lays items
        /// out in a grid.
        /// </summary>
        readonly StackLayout itemsLayout = new StackLayout { Spacing = 0 };

        public SfListView()
        {
            DataSource = new DataSource { Refresh = Rebuild };
            Content = itemsLayout;
        }

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public SelectionMode SelectionMode { get => (SelectionMode)GetValue(SelectionModeProperty); set => SetValue(SelectionModeProperty, value); }
        public AutoFitMode AutoFitMode { get => (AutoFitMode)GetValue(AutoFitModeProperty); set => SetValue(AutoFitModeProperty, value); }
        public double ItemSize { get => (double)GetValue(ItemSizeProperty); set => SetValue(ItemSizeProperty, value); }
        public Thickness ItemSpacing { get => (Thickness)GetValue(ItemSpacingProperty); set => SetValue(ItemSpacingProperty, value); }
        public bool IsScrollBarVisible { get => (bool)GetValue(IsScrollBarVisibleProperty); set => SetValue(IsScrollBarVisibleProperty, value); }
        public Color SelectionBackgroundColor { get => (Color)GetValue(SelectionBackgroundColorProperty); set => SetValue(SelectionBackgroundColorProperty, value); }
        public StickyFooterPosition StickyFooterPosition { get => (StickyFooterPosition)GetValue(StickyFooterPositionProperty); set => SetValue(StickyFooterPositionProperty, value); }
        public LayoutBase LayoutManager { get => (LayoutBase)GetValue(LayoutManagerProperty); set => SetValue(LayoutManagerProperty, value); }
        public DataSource DataSource { get; }

        /// <summary>The items shown, in order, each with the view made for it.</summary>
        public IList<KeyValuePair<object, View>> ItemViews { get; } = new List<KeyValuePair<object, View>>();

        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        /// <summary>What the platform calls when a finger taps a row: selects it and raises ItemTapped.</summary>
        public void SendItemTapped(object item)
        {
            // Multiple mode sets only SelectedItem here, replacing the earlier choice, and
            // SingleDeselect does not clear it on a second tap.
            if (SelectionMode != SelectionMode.None)
                SelectedItem = item;
            ItemTapped?.Invoke(this, new ItemTappedEventArgs { ItemData = item });
        }

        static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var list = (SfListView)bindable;
            if (oldValue is INotifyCollectionChanged oldItems)
                oldItems.CollectionChanged -= list.OnCollectionChanged;
            if (newValue is INotifyCollectionChanged newItems)
                newItems.CollectionChanged += list.OnCollectionChanged;
            list.Rebuild();
        }

        /// <summary>
        /// Any change to the source throws away and recreates every item view, where the library
        /// updates only the rows affected.
        /// </summary>
        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => Device.BeginInvokeOnMainThread(Rebuild);

        void Rebuild()
        {
            itemsLayout.Children.Clear();
            ItemViews.Clear();
            if (ItemsSource == null || ItemTemplate == null)
                return;
            foreach (var item in ItemsSource.Cast<object>().Where(i => DataSource.Filter == null || DataSource.Filter(i)).ToList())
            {
                var template = ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : ItemTemplate;
                var content = template.CreateContent();
                var view = content is ViewCell cell ? cell.View : (View)content;
                view.BindingContext = item;
                itemsLayout.Children.Add(view);
                ItemViews.Add(new KeyValuePair<object, View>(item, view));
            }
        }
    }
}
