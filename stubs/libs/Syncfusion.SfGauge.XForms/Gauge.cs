// Stand-in for Syncfusion.SfGauge.XForms (not served here): a circular gauge that holds its scales,
// pointers and headers; nothing is drawn.
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Syncfusion.SfGauge.XForms
{
    public enum RangeCap { None, Start, End, Both }
    public enum ViewMode { Default }

    public class Pointer : BindableObject
    {
        /// <summary>
        /// Value is a plain property here, not a bindable one, so it cannot take a XAML binding. In
        /// the library, a pointer's Value is bindable.
        /// </summary>
        public double Value { get; set; }
        public double Offset { get; set; }
        public bool EnableAnimation { get; set; } = true;
        public Color Color { get; set; }
    }

    public class RangePointer : Pointer
    {
        public double RangeStart { get; set; }
        public double Thickness { get; set; }
        public RangeCap RangeCap { get; set; }
    }

    public class Header : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Header));
        public static readonly BindableProperty ForegroundColorProperty = BindableProperty.Create(nameof(ForegroundColor), typeof(Color), typeof(Header), Color.Default);
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public double TextSize { get; set; }
        public Color ForegroundColor { get => (Color)GetValue(ForegroundColorProperty); set => SetValue(ForegroundColorProperty, value); }
        public Point Position { get; set; }
    }

    public class Scale : View
    {
        public static readonly BindableProperty EndValueProperty = BindableProperty.Create(nameof(EndValue), typeof(double), typeof(Scale), 100d);
        public static readonly BindableProperty PointersProperty = BindableProperty.Create(nameof(Pointers), typeof(ObservableCollection<Pointer>), typeof(Scale), null);

        public double EndValue { get => (double)GetValue(EndValueProperty); set => SetValue(EndValueProperty, value); }
        public ObservableCollection<Pointer> Pointers { get => (ObservableCollection<Pointer>)GetValue(PointersProperty); set => SetValue(PointersProperty, value); }
        public double StartAngle { get; set; }
        public double SweepAngle { get; set; }
        public bool ShowLabels { get; set; } = true;
        public bool ShowRim { get; set; } = true;
        public bool ShowTicks { get; set; } = true;
    }

    public class SfCircularGauge : View
    {
        public ObservableCollection<Scale> Scales { get; } = new ObservableCollection<Scale>();
        public ObservableCollection<Header> Headers { get; } = new ObservableCollection<Header>();

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var scale in Scales)
                SetInheritedBindingContext(scale, BindingContext);
            foreach (var header in Headers)
                SetInheritedBindingContext(header, BindingContext);
        }
    }
}
