/*
 * Builds the page's title bar as a Xamarin.Forms ControlTemplate: a back button and a submit
 * button whose commands are bound through the element named UsuarioForm, placed in a TitleView
 * stacked above a ContentPresenter. Styles and the back-button text are looked up with
 * FindResource, which searches page resources before application resources.
 */
using CyroVel.Controls;
using CyroVel.Models;
using CyroVel.ViewModels;
using Syncfusion.XForms.Buttons;
using System.ComponentModel.DataAnnotations;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CyroVel.Views
{
    public partial class UsuarioPage : ContentPage
    {
        // Plantilla con la barra de título del formulario de usuario
        private ControlTemplate CreateTitleTemplate()
        {
            return new ControlTemplate(() =>
            {
                // Both command bindings use this element as their source, so the path
                // BindingContext.X resolves against the form's binding context rather than the
                // template's.
                var form = this.FindByName<Element>("UsuarioForm");

                var backButton = new SfButton
                {
                    StyleId = "backButton",
                    Style = (Style)FindResource("IconButtonStyle"),
                    Text = (string)FindResource("Back")
                };
                backButton.SetBinding(SfButton.CommandProperty, new Binding("BindingContext.BackButtonCommand", source: form));
                // The button passes itself as the parameter, so BackButtonCommand receives the
                // tapped SfButton.
                backButton.CommandParameter = backButton;

                var submitButton = new SfButton
                {
                    Style = (Style)FindResource("IconButtonStyle"),
                    FontSize = 25d,
                    FontFamily = "FontIcons2",
                    Text = "\uDB80\uDD93"
                };
                submitButton.SetBinding(SfButton.CommandProperty, new Binding("BindingContext.SubmitCommand", source: form));

                var trailingLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.End,
                    Orientation = StackOrientation.Horizontal
                };
                trailingLayout.Children.Add(submitButton);

                var titleView = new TitleView
                {
                    Title = "Registro de Usuario",
                    LeadingView = backButton,
                    TrailingView = trailingLayout
                };

                var titleLayout = new StackLayout
                {
                    StyleId = "titleLayout",
                    Spacing = 0d
                };
                titleLayout.Children.Add(titleView);
                // The page's own content is shown here, directly below the title, with Spacing 0
                // leaving no gap.
                titleLayout.Children.Add(new ContentPresenter());

                return titleLayout;
            });
        }

        private object FindResource(string key)
        {
            // Checking page resources first lets a page-level key override an application key with
            // the same name.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            return null;
        }
    }
}
