/*
 * Builds, in code, the visual tree for one product row: a shadowed frame holding a bordered
 * horizontal stack with a colored strip and a two-row grid of title, descriptions, total and a
 * delete button. LoadDataTemplate is the entry point. Its two local functions look up styles and
 * named elements by walking parentValues from first to last; style lookup then falls back to the
 * application's resources. Bindings resolve against whatever binding context the returned frame
 * receives, while the button's command comes from the element named RegistroPuntosForm.
 * parentValues must be assigned before LoadDataTemplate runs, since the lookups iterate it with
 * foreach and a null array would throw.
 */
namespace CyroVel.Views {
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;
    using Syncfusion.XForms.Border;
    using Syncfusion.XForms.Buttons;
    using CyroVel.Controls;

    public partial class RegistroPuntosPage : ContentPage {

        /// <summary>
        /// Nested row factory whose only state is the parent chain used for resource and name
        /// lookups.
        /// </summary>
        private sealed class ProductoTemplate {

            /// <summary>
            /// Searched in order, so when several entries define the same key or name, the earliest
            /// one wins.
            /// </summary>
            internal object[] parentValues;

            internal object LoadDataTemplate() {
                // Entries that are not VisualElements, or that have no Resources, are passed over.
                // A missing key returns null, so the Style casts below yield null and the control
                // keeps its default style.
                object FindResource(string key) {
                    foreach (var parent in parentValues) {
                        if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value)) {
                            return value;
                        }
                    }
                    if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue)) {
                        return appValue;
                    }
                    return null;
                }

                // Only BindableObjects with a name scope take part, because the ?. leaves found
                // null for entries without one. Null is returned if no scope knows the name.
                object FindReference(string name) {
                    foreach (var parent in parentValues) {
                        if (parent is BindableObject bindable) {
                            var scope = NameScope.GetNameScope(bindable);
                            var found = scope?.FindByName(name);
                            if (found != null) {
                                return found;
                            }
                        }
                    }
                    return null;
                }

                var colorBox = new BoxView();
                var titleLabel = new Label();
                var totalLabel = new Label();
                var botonBorrar = new SfButton();
                var totalStack = new StackLayout();
                var descriptionLabel = new Label();
                var description2Label = new Label();
                var descriptionStack = new StackLayout();
                var grid = new Grid();
                var stack = new StackLayout();
                var border = new SfBorder();
                var frame = new CustomShadowFrame();

                // A fresh scope per call gives each generated row its own "botonBorrar"
                // registration, so repeated rows never register the same name twice in one scope.
                var nameScope = new NameScope();
                NameScope.SetNameScope(frame, nameScope);
                ((INameScope)nameScope).RegisterName("botonBorrar", botonBorrar);
                // An existing StyleId is kept; the name is only a default.
                if (botonBorrar.StyleId == null) {
                    botonBorrar.StyleId = "botonBorrar";
                }

                frame.Opacity = 0.85;
                frame.Margin = new Thickness(0, 8, 0, 0);
                frame.Padding = new Thickness(0);
                // The frame and the side strip both bind Color, so the row's tint and its strip
                // follow the same item value.
                frame.SetBinding(VisualElement.BackgroundColorProperty, new Binding("Color"));
                frame.SetValue(CustomShadowFrame.BorderWidthProperty, 0);
                frame.CornerRadius = 4f;
                frame.HasShadow = true;
                frame.SetValue(CustomShadowFrame.RadiusProperty, 4f);

                border.BorderColor = Color.Transparent;
                border.BorderWidth = 0d;
                border.CornerRadius = new Thickness(4);

                stack.Orientation = StackOrientation.Horizontal;
                stack.Spacing = 0;

                colorBox.SetBinding(VisualElement.BackgroundColorProperty, new Binding("Color"));
                // The order is top-left, top-right, bottom-left, bottom-right, so only the left
                // corners are rounded, matching the frame's 4-unit radius on that side.
                colorBox.CornerRadius = new CornerRadius(4, 0, 4, 0);
                colorBox.HorizontalOptions = LayoutOptions.Start;
                colorBox.WidthRequest = 8;
                stack.Children.Add(colorBox);

                grid.Padding = new Thickness(8);
                grid.HorizontalOptions = LayoutOptions.FillAndExpand;
                grid.RowDefinitions = new RowDefinitionCollection {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                };
                // Star weights split the width left after padding and spacing 60/40, e.g. 200
                // units become 120 for column 0 and 80 for column 1.
                grid.ColumnDefinitions = new ColumnDefinitionCollection {
                    new ColumnDefinition { Width = new GridLength(0.6, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.4, GridUnitType.Star) }
                };
                grid.RowSpacing = 4;
                grid.VerticalOptions = LayoutOptions.Center;

                // Column is left at its default of 0, putting the title top-left.
                Grid.SetRow(titleLabel, 0);
                titleLabel.FontSize = 14;
                titleLabel.LineBreakMode = LineBreakMode.TailTruncation;
                titleLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
                // A value set directly on the label outranks any TextColor setter in the style
                // assigned afterwards.
                titleLabel.SetDynamicResource(Label.TextColorProperty, "Gray-100");
                titleLabel.Style = (Style)FindResource("TitleLabelStyle");
                titleLabel.SetBinding(Label.TextProperty, new Binding("Titulo"));
                grid.Children.Add(titleLabel);

                // The total and the delete button occupy the right column across both rows.
                Grid.SetRowSpan(totalStack, 2);
                Grid.SetColumn(totalStack, 1);
                totalStack.Orientation = StackOrientation.Horizontal;

                totalLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
                totalLabel.Style = (Style)FindResource("TitleLabelStyle");
                totalLabel.SetBinding(Label.TextProperty, new Binding("TotalValor"));
                totalLabel.SetDynamicResource(Label.TextColorProperty, "Gray-100");
                totalLabel.VerticalOptions = LayoutOptions.Center;
                totalStack.Children.Add(totalLabel);

                // The command is read from the BindingContext of the element named
                // RegistroPuntosForm, not from this row's own context.
                botonBorrar.SetBinding(SfButton.CommandProperty, new Binding("BindingContext.BorrarCommand", source: FindReference("RegistroPuntosForm")));
                // "." passes the row's whole bound item as the command parameter, so the command
                // knows which entry to delete.
                botonBorrar.SetBinding(SfButton.CommandParameterProperty, new Binding("."));
                botonBorrar.Style = (Style)FindResource("IconButtonStyle");
                botonBorrar.SetValue(SfButton.FontSizeProperty, 25d);
                botonBorrar.SetDynamicResource(SfButton.TextColorProperty, "Gray-100");
                botonBorrar.SetValue(SfButton.FontFamilyProperty, "FontIcons2");
                // The glyph only renders as intended with the FontIcons2 family set just above.
                botonBorrar.SetValue(SfButton.TextProperty, "\uDB82\uDE79");
                totalStack.Children.Add(botonBorrar);
                grid.Children.Add(totalStack);

                descriptionStack.Orientation = StackOrientation.Horizontal;
                // Row 1 and the default column 0 place both descriptions under the title.
                Grid.SetRow(descriptionStack, 1);

                descriptionLabel.FontSize = 12;
                descriptionLabel.HorizontalOptions = LayoutOptions.Start;
                descriptionLabel.SetDynamicResource(Label.TextColorProperty, "Gray-100");
                descriptionLabel.Style = (Style)FindResource("DescriptionLabelStyle");
                descriptionLabel.SetBinding(Label.TextProperty, new Binding("Descripcion"));
                descriptionStack.Children.Add(descriptionLabel);

                description2Label.FontSize = 12;
                description2Label.HorizontalOptions = LayoutOptions.Start;
                description2Label.SetDynamicResource(Label.TextColorProperty, "Gray-100");
                description2Label.Style = (Style)FindResource("DescriptionLabelStyle");
                description2Label.SetBinding(Label.TextProperty, new Binding("Descripcion2"));
                descriptionStack.Children.Add(description2Label);
                grid.Children.Add(descriptionStack);

                // Nesting order is strip then grid inside the stack, the stack inside the border,
                // the border inside the frame; the frame, as the root, is what the caller
                // receives.
                stack.Children.Add(grid);
                border.Content = stack;
                frame.Content = border;
                return frame;
            }
        }
    }
}
