// Stand-in for Syncfusion.Buttons.XForms (not served here): SfButton on Xamarin.Forms' Button, and the
// check box, radio button and segmented control that the app's styles name.
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    /// <summary>A button whose face may be any view (Content) instead of its text.</summary>
    public class SfButton : Button
    {
        /// <summary>
        /// Content only gets this button as its parent. Button never lays it out or draws it, so
        /// the face still shows the text, unlike the library, which shows Content as the button.
        /// </summary>
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(SfButton), propertyChanged: (b, o, n) => { if (n is View v) v.Parent = (Element)b; });

        /// <summary>
        /// BackgroundGradient and the new CornerRadius are only stored and nothing draws them.
        /// Because the new CornerRadius hides Button's own, setting it leaves the corners square.
        /// </summary>
        public static readonly BindableProperty BackgroundGradientProperty = BindableProperty.Create(nameof(BackgroundGradient), typeof(Syncfusion.XForms.Graphics.SfGradientBrush), typeof(SfButton));

        public static readonly new BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(Thickness), typeof(SfButton), default(Thickness));

        public new Thickness CornerRadius { get => (Thickness)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public Syncfusion.XForms.Graphics.SfGradientBrush BackgroundGradient { get => (Syncfusion.XForms.Graphics.SfGradientBrush)GetValue(BackgroundGradientProperty); set => SetValue(BackgroundGradientProperty, value); }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (Content != null)
                SetInheritedBindingContext(Content, BindingContext);
        }
    }

    /// <summary>Shared look of the controls below: properties that only colour or size them.</summary>
    public abstract class SfStyledButtonBase : ContentView
    {
        /// <summary>
        /// Each look property is typed object, so XAML values stay unconverted strings and nothing
        /// draws them. The library types them as colours and sizes.
        /// </summary>
        protected static BindableProperty Look<T>(string name) => BindableProperty.Create(name, typeof(object), typeof(T));
    }

    /// <summary>
    /// No box is drawn and taps are not handled, so IsChecked changes only when code or a binding
    /// sets it.
    /// </summary>
    public class SfCheckBox : SfStyledButtonBase
    {
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(SfCheckBox), false, BindingMode.TwoWay);
        public static readonly BindableProperty CheckedColorProperty = Look<SfCheckBox>("CheckedColor");
        public object CheckedColor { get => (object)GetValue(CheckedColorProperty); set => SetValue(CheckedColorProperty, value); }
        public static readonly BindableProperty UncheckedColorProperty = Look<SfCheckBox>("UncheckedColor");
        public object UncheckedColor { get => (object)GetValue(UncheckedColorProperty); set => SetValue(UncheckedColorProperty, value); }

        public bool IsChecked { get => (bool)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }
    }

    public class SfRadioGroupKey
    {
    }

    /// <summary>
    /// No group ties these buttons together, so checking one leaves the others checked. The library
    /// unchecks the other radio buttons of the same group.
    /// </summary>
    public class SfRadioButton : SfCheckBox
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(SfRadioButton));
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public static readonly BindableProperty TextColorProperty = Look<SfRadioButton>("TextColor");
        public object TextColor { get => (object)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public static readonly BindableProperty FontSizeProperty = Look<SfRadioButton>("FontSize");
        public object FontSize { get => (object)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public static readonly BindableProperty FontFamilyProperty = Look<SfRadioButton>("FontFamily");
        public object FontFamily { get => (object)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public static readonly BindableProperty HorizontalTextAlignmentProperty = Look<SfRadioButton>("HorizontalTextAlignment");
        public object HorizontalTextAlignment { get => (object)GetValue(HorizontalTextAlignmentProperty); set => SetValue(HorizontalTextAlignmentProperty, value); }
    }

    public class SelectionIndicatorSettings : BindableObject
    {
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(SelectionIndicatorSettings), Color.Default);
        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
        public double CornerRadius { get; set; }
        public double StrokeThickness { get; set; }
    }

    /// <summary>
    /// Only look properties exist here. With no segments or selection, nothing is shown or chosen.
    /// </summary>
    public class SfSegmentedControl : SfStyledButtonBase
    {
        public static readonly BindableProperty SelectionIndicatorSettingsProperty = BindableProperty.Create("SelectionIndicatorSettings", typeof(SelectionIndicatorSettings), typeof(SfSegmentedControl));
        public SelectionIndicatorSettings SelectionIndicatorSettings { get => (SelectionIndicatorSettings)GetValue(SelectionIndicatorSettingsProperty); set => SetValue(SelectionIndicatorSettingsProperty, value); }
        public static readonly BindableProperty FontSizeProperty = Look<SfSegmentedControl>("FontSize");
        public object FontSize { get => (object)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public static readonly BindableProperty FontFamilyProperty = Look<SfSegmentedControl>("FontFamily");
        public object FontFamily { get => (object)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public static readonly BindableProperty FontColorProperty = Look<SfSegmentedControl>("FontColor");
        public object FontColor { get => (object)GetValue(FontColorProperty); set => SetValue(FontColorProperty, value); }
        public static readonly BindableProperty SelectionTextColorProperty = Look<SfSegmentedControl>("SelectionTextColor");
        public object SelectionTextColor { get => (object)GetValue(SelectionTextColorProperty); set => SetValue(SelectionTextColorProperty, value); }
        public static readonly BindableProperty BorderThicknessProperty = Look<SfSegmentedControl>("BorderThickness");
        public object BorderThickness { get => (object)GetValue(BorderThicknessProperty); set => SetValue(BorderThicknessProperty, value); }
        public static readonly BindableProperty SegmentBackgroundColorProperty = Look<SfSegmentedControl>("SegmentBackgroundColor");
        public object SegmentBackgroundColor { get => (object)GetValue(SegmentBackgroundColorProperty); set => SetValue(SegmentBackgroundColorProperty, value); }
        public static readonly BindableProperty SegmentBorderColorProperty = Look<SfSegmentedControl>("SegmentBorderColor");
        public object SegmentBorderColor { get => (object)GetValue(SegmentBorderColorProperty); set => SetValue(SegmentBorderColorProperty, value); }
        public static readonly BindableProperty SegmentBorderThicknessProperty = Look<SfSegmentedControl>("SegmentBorderThickness");
        public object SegmentBorderThickness { get => (object)GetValue(SegmentBorderThicknessProperty); set => SetValue(SegmentBorderThicknessProperty, value); }
        public static readonly BindableProperty SegmentCornerRadiusProperty = Look<SfSegmentedControl>("SegmentCornerRadius");
        public object SegmentCornerRadius { get => (object)GetValue(SegmentCornerRadiusProperty); set => SetValue(SegmentCornerRadiusProperty, value); }
        public static readonly BindableProperty SegmentHeightProperty = Look<SfSegmentedControl>("SegmentHeight");
        public object SegmentHeight { get => (object)GetValue(SegmentHeightProperty); set => SetValue(SegmentHeightProperty, value); }
        public static readonly BindableProperty SegmentWidthProperty = Look<SfSegmentedControl>("SegmentWidth");
        public object SegmentWidth { get => (object)GetValue(SegmentWidthProperty); set => SetValue(SegmentWidthProperty, value); }
        public static readonly BindableProperty SegmentPaddingProperty = Look<SfSegmentedControl>("SegmentPadding");
        public object SegmentPadding { get => (object)GetValue(SegmentPaddingProperty); set => SetValue(SegmentPaddingProperty, value); }
        public static readonly BindableProperty SelectionAnimationDurationProperty = Look<SfSegmentedControl>("SelectionAnimationDuration");
        public object SelectionAnimationDuration { get => (object)GetValue(SelectionAnimationDurationProperty); set => SetValue(SelectionAnimationDurationProperty, value); }
    }
}
