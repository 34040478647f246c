// Stand-in for Syncfusion.SfComboBox.XForms (not served here): a drop-down list over DataSource whose
// chosen item is SelectedItem, shown through DisplayMemberPath.
using System;
using System.Collections;
using Xamarin.Forms;

namespace Syncfusion.XForms.ComboBox
{
    public class SelectionChangedEventArgs : EventArgs
    {
        public object Value { get; internal set; }
    }

    /// <summary>
    /// This stub draws nothing and opens no drop-down. The look properties below are typed object
    /// with no default, so any value is stored unchecked, while the library gives them real types
    /// such as double for sizes and Color for colors and renders them.
    /// </summary>
    public class SfComboBox : View
    {
        static BindableProperty Look(string name) => BindableProperty.Create(name, typeof(object), typeof(SfComboBox));

        public static readonly BindableProperty DataSourceProperty = BindableProperty.Create(nameof(DataSource), typeof(IEnumerable), typeof(SfComboBox));
        public static readonly BindableProperty DisplayMemberPathProperty = BindableProperty.Create(nameof(DisplayMemberPath), typeof(string), typeof(SfComboBox));
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfComboBox), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfComboBox)b).SelectionChanged?.Invoke(b, new SelectionChangedEventArgs { Value = n }));
        public static readonly BindableProperty WatermarkProperty = BindableProperty.Create(nameof(Watermark), typeof(string), typeof(SfComboBox));
        public static readonly BindableProperty TextSizeProperty = Look("TextSize");
        public object TextSize { get => (object)GetValue(TextSizeProperty); set => SetValue(TextSizeProperty, value); }
        public static readonly BindableProperty TextColorProperty = Look("TextColor");
        public object TextColor { get => (object)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public static readonly BindableProperty FontFamilyProperty = Look("FontFamily");
        public object FontFamily { get => (object)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public static readonly BindableProperty ShowBorderProperty = Look("ShowBorder");
        public object ShowBorder { get => (object)GetValue(ShowBorderProperty); set => SetValue(ShowBorderProperty, value); }
        public static readonly BindableProperty WatermarkColorProperty = Look("WatermarkColor");
        public object WatermarkColor { get => (object)GetValue(WatermarkColorProperty); set => SetValue(WatermarkColorProperty, value); }
        public static readonly BindableProperty DropDownTextSizeProperty = Look("DropDownTextSize");
        public object DropDownTextSize { get => (object)GetValue(DropDownTextSizeProperty); set => SetValue(DropDownTextSizeProperty, value); }
        public static readonly BindableProperty DropDownTextColorProperty = Look("DropDownTextColor");
        public object DropDownTextColor { get => (object)GetValue(DropDownTextColorProperty); set => SetValue(DropDownTextColorProperty, value); }
        public static readonly BindableProperty DropDownItemFontFamilyProperty = Look("DropDownItemFontFamily");
        public object DropDownItemFontFamily { get => (object)GetValue(DropDownItemFontFamilyProperty); set => SetValue(DropDownItemFontFamilyProperty, value); }
        public static readonly BindableProperty DropDownBorderColorProperty = Look("DropDownBorderColor");
        public object DropDownBorderColor { get => (object)GetValue(DropDownBorderColorProperty); set => SetValue(DropDownBorderColorProperty, value); }
        public static readonly BindableProperty DropDownBackgroundColorProperty = Look("DropDownBackgroundColor");
        public object DropDownBackgroundColor { get => (object)GetValue(DropDownBackgroundColorProperty); set => SetValue(DropDownBackgroundColorProperty, value); }
        public static readonly BindableProperty SelectedDropDownItemColorProperty = Look("SelectedDropDownItemColor");
        public object SelectedDropDownItemColor { get => (object)GetValue(SelectedDropDownItemColorProperty); set => SetValue(SelectedDropDownItemColorProperty, value); }

        public IEnumerable DataSource { get => (IEnumerable)GetValue(DataSourceProperty); set => SetValue(DataSourceProperty, value); }
        public string DisplayMemberPath { get => (string)GetValue(DisplayMemberPathProperty); set => SetValue(DisplayMemberPathProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public string Watermark { get => (string)GetValue(WatermarkProperty); set => SetValue(WatermarkProperty, value); }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        /// <summary>The text shown for an item: its DisplayMemberPath property, else the item itself.</summary>
        public string DisplayText(object item)
        {
            var property = item == null || string.IsNullOrEmpty(DisplayMemberPath) ? null : item.GetType().GetProperty(DisplayMemberPath);
            return property != null ? property.GetValue(item)?.ToString() : item?.ToString();
        }
    }
}
