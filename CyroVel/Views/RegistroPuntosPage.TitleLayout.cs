/*
 * Builds the page's title area in code: a stack holding a TitleView, with a back button on the
 * leading side and a submit icon button on the trailing side, followed by a ContentPresenter. Both
 * buttons take their commands from the BindingContext of the element named "RegistroPuntosForm".
 * Their styles and text come from FindResource.
 */
using CyroVel.Controls;
using CyroVel.ViewModels;
using Syncfusion.XForms.Buttons;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CyroVel.Views
{
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public partial class RegistroPuntosPage : ContentPage
    {
        private void OpenRegistroPuntos(object sender, EventArgs e)
        {
        }

        private View CreateTitleLayout()
        {
            var titleLayout = new StackLayout
            {
                Spacing = 0,
                StyleId = "titleLayout"
            };

            var titleView = new TitleView();
            titleView.SetValue(TitleView.TitleProperty, "Registro de Puntos");

            var backButton = new SfButton
            {
                StyleId = "backButton"
            };
            // The binding source is the named form element, so the path starts at BindingContext
            // to reach that element's view model rather than the button's own context.
            backButton.SetBinding(SfButton.CommandProperty, new Binding("BindingContext.BackButtonCommand", source: FindByName("RegistroPuntosForm")));
            // The back button passes itself as the command parameter.
            backButton.SetValue(SfButton.CommandParameterProperty, backButton);
            backButton.Style = (Style)FindResource("IconButtonStyle");
            backButton.Text = (string)FindResource("Back");
            titleView.SetValue(TitleView.LeadingViewProperty, backButton);

            var trailingLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.End,
                Orientation = StackOrientation.Horizontal
            };

            var submitButton = new SfButton();
            submitButton.SetBinding(SfButton.CommandProperty, new Binding("BindingContext.SubmitCommand", source: FindByName("RegistroPuntosForm")));
            submitButton.Style = (Style)FindResource("IconButtonStyle");
            // The d suffix makes the value a double, matching the font size property's type.
            submitButton.SetValue(SfButton.FontSizeProperty, 25d);
            submitButton.SetValue(SfButton.FontFamilyProperty, "FontIcons2");
            submitButton.SetValue(SfButton.TextProperty, "\uDB81\uDC8A");
            trailingLayout.Children.Add(submitButton);
            titleView.SetValue(TitleView.TrailingViewProperty, trailingLayout);

            titleLayout.Children.Add(titleView);
            // The ContentPresenter sits directly under the title view because the stack's spacing
            // is zero.
            titleLayout.Children.Add(new ContentPresenter());
            return titleLayout;
        }

        /// <summary>
        /// Page-level resources are checked before application resources, so a page key hides an
        /// application key of the same name. When neither holds the key, the result is null, and
        /// the callers' casts then set null.
        /// </summary>
        private object FindResource(string key)
        {
            object value;
            if (Resources != null && Resources.TryGetValue(key, out value))
                return value;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
