// Stand-in for Syncfusion.Core.XForms (not served here): SfBorder, SfEffectsView, SfTextInputLayout,
// SfGradientView and OnPlatformOrientationThickness built on Xamarin.Forms views, with the members the app uses.
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syncfusion.XForms.Border
{
    /// <summary>
    /// Nothing is drawn in this stub: the border color, width, corner radius and shadow are only
    /// stored, while the library's SfBorder paints them around its content.
    /// </summary>
    public class SfBorder : ContentView
    {
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(SfBorder), Color.Default);
        public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(SfBorder), 1d);
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(Thickness), typeof(SfBorder), default(Thickness));
        public static readonly BindableProperty HasShadowProperty = BindableProperty.Create(nameof(HasShadow), typeof(bool), typeof(SfBorder), false);

        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }
        public double BorderWidth { get => (double)GetValue(BorderWidthProperty); set => SetValue(BorderWidthProperty, value); }
        public Thickness CornerRadius { get => (Thickness)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
        public bool HasShadow { get => (bool)GetValue(HasShadowProperty); set => SetValue(HasShadowProperty, value); }
    }
}

namespace Syncfusion.XForms.EffectsView
{
    [Flags]
    public enum SfEffects { None = 0, Highlight = 1, Ripple = 2, Selection = 4, Scale = 8 }

    /// <summary>A touch surface: a tap on it runs TouchUpCommand with TouchUpCommandParameter.</summary>
    public class SfEffectsView : ContentView
    {
        public static readonly BindableProperty RippleColorProperty = BindableProperty.Create(nameof(RippleColor), typeof(Color), typeof(SfEffectsView), Color.Default);
        /// <summary>
        /// The touch-down effects and ripple color are stored but never shown here. The library's
        /// SfEffectsView draws the ripple, highlight, selection or scale effect.
        /// </summary>
        public static readonly BindableProperty TouchDownEffectsProperty = BindableProperty.Create(nameof(TouchDownEffects), typeof(SfEffects), typeof(SfEffectsView), SfEffects.Ripple);
        public static readonly BindableProperty TouchUpCommandProperty = BindableProperty.Create(nameof(TouchUpCommand), typeof(ICommand), typeof(SfEffectsView));
        public static readonly BindableProperty TouchUpCommandParameterProperty = BindableProperty.Create(nameof(TouchUpCommandParameter), typeof(object), typeof(SfEffectsView));

        public Color RippleColor { get => (Color)GetValue(RippleColorProperty); set => SetValue(RippleColorProperty, value); }
        public SfEffects TouchDownEffects { get => (SfEffects)GetValue(TouchDownEffectsProperty); set => SetValue(TouchDownEffectsProperty, value); }
        public ICommand TouchUpCommand { get => (ICommand)GetValue(TouchUpCommandProperty); set => SetValue(TouchUpCommandProperty, value); }
        public object TouchUpCommandParameter { get => GetValue(TouchUpCommandParameterProperty); set => SetValue(TouchUpCommandParameterProperty, value); }

        public event EventHandler TouchUp;

        /// <summary>What the platform's touch handler calls when the finger is lifted.</summary>
        public void SendTouchUp()
        {
            TouchUp?.Invoke(this, EventArgs.Empty);
            if (TouchUpCommand?.CanExecute(TouchUpCommandParameter) == true)
                TouchUpCommand.Execute(TouchUpCommandParameter);
        }
    }
}

namespace Syncfusion.XForms.TextInputLayout
{
    public enum ContainerType { Filled, Outlined, None }

    [ContentProperty(nameof(InputView))]
    public class SfTextInputLayout : ContentView
    {
        /// <summary>
        /// Setting InputView only makes it the Content. The hint, container type, colors and stroke
        /// values below are stored but never rendered, unlike the library, which draws the hint
        /// label and the filled or outlined container.
        /// </summary>
        public static readonly BindableProperty InputViewProperty = BindableProperty.Create(nameof(InputView), typeof(View), typeof(SfTextInputLayout), propertyChanged: (b, o, n) => ((SfTextInputLayout)b).Content = (View)n);
        public static readonly BindableProperty HintProperty = BindableProperty.Create(nameof(Hint), typeof(string), typeof(SfTextInputLayout));
        public static readonly BindableProperty ContainerTypeProperty = BindableProperty.Create(nameof(ContainerType), typeof(ContainerType), typeof(SfTextInputLayout), ContainerType.Filled);
        public static readonly BindableProperty ContainerBackgroundColorProperty = BindableProperty.Create("ContainerBackgroundColor", typeof(Color), typeof(SfTextInputLayout), Color.Default);
        public Color ContainerBackgroundColor { get => (Color)GetValue(ContainerBackgroundColorProperty); set => SetValue(ContainerBackgroundColorProperty, value); }
        public static readonly BindableProperty FocusedColorProperty = BindableProperty.Create("FocusedColor", typeof(Color), typeof(SfTextInputLayout), Color.Default);
        public Color FocusedColor { get => (Color)GetValue(FocusedColorProperty); set => SetValue(FocusedColorProperty, value); }
        public static readonly BindableProperty UnfocusedColorProperty = BindableProperty.Create("UnfocusedColor", typeof(Color), typeof(SfTextInputLayout), Color.Default);
        public Color UnfocusedColor { get => (Color)GetValue(UnfocusedColorProperty); set => SetValue(UnfocusedColorProperty, value); }
        public static readonly BindableProperty OutlineCornerRadiusProperty = BindableProperty.Create("OutlineCornerRadius", typeof(double), typeof(SfTextInputLayout), 0d);
        public double OutlineCornerRadius { get => (double)GetValue(OutlineCornerRadiusProperty); set => SetValue(OutlineCornerRadiusProperty, value); }
        public static readonly BindableProperty FocusedStrokeWidthProperty = BindableProperty.Create("FocusedStrokeWidth", typeof(double), typeof(SfTextInputLayout), 0d);
        public double FocusedStrokeWidth { get => (double)GetValue(FocusedStrokeWidthProperty); set => SetValue(FocusedStrokeWidthProperty, value); }
        public static readonly BindableProperty ReserveSpaceForAssistiveLabelsProperty = BindableProperty.Create("ReserveSpaceForAssistiveLabels", typeof(bool), typeof(SfTextInputLayout), true);
        public bool ReserveSpaceForAssistiveLabels { get => (bool)GetValue(ReserveSpaceForAssistiveLabelsProperty); set => SetValue(ReserveSpaceForAssistiveLabelsProperty, value); }
        public static readonly BindableProperty InputViewPaddingProperty = BindableProperty.Create("InputViewPadding", typeof(Thickness), typeof(SfTextInputLayout), default(Thickness));
        public Thickness InputViewPadding { get => (Thickness)GetValue(InputViewPaddingProperty); set => SetValue(InputViewPaddingProperty, value); }

        public View InputView { get => (View)GetValue(InputViewProperty); set => SetValue(InputViewProperty, value); }
        public string Hint { get => (string)GetValue(HintProperty); set => SetValue(HintProperty, value); }
        public ContainerType ContainerType { get => (ContainerType)GetValue(ContainerTypeProperty); set => SetValue(ContainerTypeProperty, value); }
    }
}

namespace Syncfusion.XForms.Graphics
{
    public class SfGradientStop : BindableObject
    {
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(SfGradientStop), Color.Default);
        public static readonly BindableProperty OffsetProperty = BindableProperty.Create(nameof(Offset), typeof(double), typeof(SfGradientStop), 0d);

        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
        public double Offset { get => (double)GetValue(OffsetProperty); set => SetValue(OffsetProperty, value); }
    }

    public abstract class SfGradientBrush : BindableObject
    {
        public ObservableCollection<SfGradientStop> GradientStops { get; } = new ObservableCollection<SfGradientStop>();
    }

    [ContentProperty(nameof(GradientStops))]
    public class SfLinearGradientBrush : SfGradientBrush
    {
        public Point StartPoint { get; set; }
        public Point EndPoint { get; set; } = new Point(1, 0);
    }

    public class SfGradientView : ContentView
    {
        /// <summary>
        /// No gradient is painted in this stub: the brush and its stops are only held, while the
        /// library's SfGradientView fills its area with the brush.
        /// </summary>
        public static readonly BindableProperty BackgroundBrushProperty = BindableProperty.Create(nameof(BackgroundBrush), typeof(SfGradientBrush), typeof(SfGradientView));

        public SfGradientBrush BackgroundBrush { get => (SfGradientBrush)GetValue(BackgroundBrushProperty); set => SetValue(BackgroundBrushProperty, value); }
    }
}

namespace Syncfusion.XForms.Core
{
    /// <summary>A thickness per device kind and orientation; an unset one falls back to Default.</summary>
    public class OnPlatformOrientationThickness : IMarkupExtension<Thickness>
    {
        Thickness? phonePortrait, phoneLandscape, tabletPortrait, tabletLandscape, desktop;

        public Thickness Default { get; set; }
        public Thickness PhonePortrait { get => phonePortrait ?? Default; set => phonePortrait = value; }
        public Thickness PhoneLandscape { get => phoneLandscape ?? Default; set => phoneLandscape = value; }
        public Thickness TabletPortrait { get => tabletPortrait ?? Default; set => tabletPortrait = value; }
        public Thickness TabletLandscape { get => tabletLandscape ?? Default; set => tabletLandscape = value; }
        public Thickness Desktop { get => desktop ?? Default; set => desktop = value; }

        public Thickness ProvideValue(IServiceProvider serviceProvider)
        {
            switch (Device.Idiom)
            {
                // Phones and tablets always get their portrait value, and both landscape values
                // are never read. The library also picks by the current orientation.
                case TargetIdiom.Phone: return PhonePortrait;
                case TargetIdiom.Tablet: return TabletPortrait;
                case TargetIdiom.Desktop: return Desktop;
                default: return Default;
            }
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }
}

namespace Syncfusion.XForms.Core
{
    /// <summary>A size per platform, device kind and orientation; this machine is neither Android nor iOS, so Default.</summary>
    public class OnPlatformOrientationDouble : IMarkupExtension<double>
    {
        public double Default { get; set; }
        public double AndroidPhonePortrait { get; set; }
        public double AndroidPhoneLandscape { get; set; }
        public double iOSPhonePortrait { get; set; }
        public double iOSPhoneLandscape { get; set; }

        public double ProvideValue(IServiceProvider serviceProvider)
        {
            // Only Android and iOS phones get a specific value, and always the portrait one.
            // Tablets, desktops and both landscape values fall to Default or are never read.
            if (Device.Idiom == TargetIdiom.Phone && Device.RuntimePlatform == Device.Android) return AndroidPhonePortrait;
            if (Device.Idiom == TargetIdiom.Phone && Device.RuntimePlatform == Device.iOS) return iOSPhonePortrait;
            return Default;
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }
}
