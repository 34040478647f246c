// Stand-in for Syncfusion.SfPicker.XForms (not served here): a pop-up date picker. Opening it sets IsOpen;
// OK sets Date and raises OkButtonClicked with the old and new dates.
using System;
using Xamarin.Forms;

namespace Syncfusion.XForms.Pickers
{
    public class DateChangedEventArgs : EventArgs
    {
        public DateChangedEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; }
        public object NewValue { get; }
    }

    public class SfDatePicker : View
    {
        public static readonly BindableProperty DateProperty = BindableProperty.Create(nameof(Date), typeof(DateTime), typeof(SfDatePicker), DateTime.Today, BindingMode.TwoWay);
        public static readonly BindableProperty MinimumDateProperty = BindableProperty.Create(nameof(MinimumDate), typeof(DateTime), typeof(SfDatePicker), DateTime.MinValue);
        public static readonly BindableProperty MaximumDateProperty = BindableProperty.Create(nameof(MaximumDate), typeof(DateTime), typeof(SfDatePicker), DateTime.MaxValue);
        public static readonly BindableProperty IsOpenProperty = BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(SfDatePicker), false, BindingMode.TwoWay);
        public static readonly BindableProperty HeaderTextProperty = BindableProperty.Create(nameof(HeaderText), typeof(string), typeof(SfDatePicker));

        public DateTime Date { get => (DateTime)GetValue(DateProperty); set => SetValue(DateProperty, value); }
        public DateTime MinimumDate { get => (DateTime)GetValue(MinimumDateProperty); set => SetValue(MinimumDateProperty, value); }
        public DateTime MaximumDate { get => (DateTime)GetValue(MaximumDateProperty); set => SetValue(MaximumDateProperty, value); }
        public bool IsOpen { get => (bool)GetValue(IsOpenProperty); set => SetValue(IsOpenProperty, value); }
        public string HeaderText { get => (string)GetValue(HeaderTextProperty); set => SetValue(HeaderTextProperty, value); }

        public event EventHandler<DateChangedEventArgs> OkButtonClicked;

        /// <summary>What the pop-up does when OK is tapped on a chosen date: the date is kept within
        /// MinimumDate and MaximumDate, and the pop-up closes.</summary>
        public void SendOkButtonClicked(DateTime chosen)
        {
            var old = Date;
            Date = chosen < MinimumDate ? MinimumDate : chosen > MaximumDate ? MaximumDate : chosen;
            IsOpen = false;
            OkButtonClicked?.Invoke(this, new DateChangedEventArgs(old, Date));
        }
    }
}
