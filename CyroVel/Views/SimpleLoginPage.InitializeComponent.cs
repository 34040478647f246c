/*
 * Builds the login page's visual tree in code: a scrolling form whose email and password entries,
 * validation labels and buttons bind to a new LoginPageViewModel. Styles and converters come from
 * FindResource, which checks page resources first, then application resources.
 */
namespace CyroVel.Views {
    using System.Collections.Generic;
    using CyroVel.Behaviors;
    using CyroVel.Controls;
    using CyroVel.Converters;
    using CyroVel.ViewModels;
    using Syncfusion.XForms.Border;
    using Syncfusion.XForms.Buttons;
    using Syncfusion.XForms.Core;
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;
    using Xamarin.Forms.Xaml;
    using Xamarin.Forms.Xaml.Internals;

    public partial class SimpleLoginPage : ContentPage {

        /// <summary>
        /// The converters must be added to Resources before the FindResource calls that use them.
        /// </summary>
        private void InitializeComponent() {
            INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);

            var rootGrid = new Grid();
            var scrollView = new ScrollView();
            var contentLayout = new StackLayout();
            var formGrid = new Grid();
            var logo = new Image();
            var emailLayout = new StackLayout();
            var emailBorder = new SfBorder();
            var emailGrid = new Grid();
            var emailErrorIcon = new Label();
            var passwordLayout = new StackLayout();
            var passwordBorder = new SfBorder();
            var passwordGrid = new Grid();
            var passwordErrorIcon = new Label();
            var loginButton = new SfButton();
            var signUpLayout = new StackLayout();
            var signUpLabel = new Label();
            var signUpButton = new SfButton();
            var closeButton = new SfButton();

            EmailEntry = new BorderlessEntry();
            EmailValidationLabel = new Label();
            PasswordEntry = new BorderlessEntry();
            PasswordValidationLabel = new Label();
            ForgotPasswordButton = new SfButton();

            RegisterName(nameScope, "EmailEntry", EmailEntry);
            RegisterName(nameScope, "EmailValidationLabel", EmailValidationLabel);
            RegisterName(nameScope, "PasswordEntry", PasswordEntry);
            RegisterName(nameScope, "PasswordValidationLabel", PasswordValidationLabel);
            RegisterName(nameScope, "ForgotPasswordButton", ForgotPasswordButton);

            var resources = new ResourceDictionary();
            Resources = resources;
            resources.Add("ColorConverter", new BooleanToColorConverter());
            resources.Add("InverseBoolConverter", new InverseBoolConverter());
            resources.Add("FirstValidationErrorConverter", new NameValidationConverter());

            SetDynamicResource(BackgroundColorProperty, "Gray-200");
            Shell.SetNavBarIsVisible(this, false);
            NavigationPage.SetHasNavigationBar(this, false);
            BindingContext = new LoginPageViewModel();

            scrollView.HorizontalOptions = LayoutOptions.Center;
            scrollView.VerticalOptions = new OnIdiom<LayoutOptions> {
                Default = LayoutOptions.CenterAndExpand,
                Phone = LayoutOptions.FillAndExpand
            };

            var contentMargin = new OnPlatformOrientationThickness {
                PhonePortrait = new Thickness(20, 32),
                PhoneLandscape = new Thickness(150, 32),
                TabletPortrait = new Thickness(200, 50),
                TabletLandscape = new Thickness(300, 50),
                Desktop = new Thickness(30)
            };
            var marginProvider = new XamlServiceProvider();
            marginProvider.Add(typeof(IProvideValueTarget), new SimpleValueTargetProvider(new object[] { contentLayout, scrollView, rootGrid, this }, View.MarginProperty, nameScope));
            contentLayout.Margin = (Thickness)((IMarkupExtension)contentMargin).ProvideValue(marginProvider);
            contentLayout.Spacing = 0;
            contentLayout.VerticalOptions = LayoutOptions.FillAndExpand;
            contentLayout.WidthRequest = Device.RuntimePlatform == Device.UWP ? 350 : -1;

            formGrid.RowDefinitions = (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto, Auto, Auto, Auto, Auto, Auto, Auto, Auto");
            formGrid.RowSpacing = 0;
            formGrid.VerticalOptions = LayoutOptions.CenterAndExpand;

            logo.Source = "nuevo_logo_completo";
            logo.Margin = new Thickness(0, -10);
            logo.HeightRequest = 200;
            logo.WidthRequest = 250;
            formGrid.Children.Add(logo);

            // E-mail field
            Grid.SetRow(emailLayout, 2);
            emailLayout.Padding = new Thickness(0, 24);

            emailBorder.CornerRadius = new Thickness(5);
            emailBorder.SetDynamicResource(SfBorder.BackgroundColorProperty, "Gray-Bg");
            emailBorder.SetBinding(SfBorder.BorderColorProperty, new Binding("IsFocused", converter: (IValueConverter)FindResource("ColorConverter"), converterParameter: "3", source: EmailEntry));
            emailBorder.Style = (Style)FindResource("LoginFormBorderlessEntryBorderStyle");

            emailGrid.ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("*, Auto");

            EmailEntry.Margin = new Thickness(15, 0);
            EmailEntry.HeightRequest = 40;
            EmailEntry.Keyboard = Keyboard.Email;
            EmailEntry.Placeholder = "Correo electrónico";
            EmailEntry.Style = (Style)FindResource("BorderlessEntryStyle");
            EmailEntry.ReturnType = ReturnType.Next;
            EmailEntry.SetBinding(Entry.TextProperty, "Email.Value");
            var emailValidation = new EntryLineValidationBehaviour();
            emailValidation.SetBinding(EntryLineValidationBehaviour.IsValidProperty, "Email.IsValid");
            EmailEntry.Behaviors.Add(emailValidation);
            emailGrid.Children.Add(EmailEntry);

            Grid.SetColumn(emailErrorIcon, 1);
            emailErrorIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisible", source: EmailValidationLabel));
            emailErrorIcon.Style = (Style)FindResource("ErrorIconLabelStyle");
            emailErrorIcon.Text = (string)FindResource("Error");
            emailGrid.Children.Add(emailErrorIcon);

            emailBorder.Content = emailGrid;
            emailLayout.Children.Add(emailBorder);

            EmailValidationLabel.Margin = new Thickness(15, -3, 0, 0);
            EmailValidationLabel.FontSize = 12;
            EmailValidationLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Email.IsValid", converter: (IValueConverter)FindResource("InverseBoolConverter")));
            EmailValidationLabel.Style = (Style)FindResource("SimpleLabelStyle");
            EmailValidationLabel.SetBinding(Label.TextProperty, new Binding("Email.Errors", converter: (IValueConverter)FindResource("FirstValidationErrorConverter")));
            EmailValidationLabel.SetDynamicResource(Label.TextColorProperty, "Red");
            EmailValidationLabel.VerticalOptions = LayoutOptions.FillAndExpand;
            emailLayout.Children.Add(EmailValidationLabel);
            formGrid.Children.Add(emailLayout);

            // Password field
            Grid.SetRow(passwordLayout, 3);

            passwordBorder.CornerRadius = new Thickness(5);
            passwordBorder.SetDynamicResource(SfBorder.BackgroundColorProperty, "Gray-Bg");
            passwordBorder.SetBinding(SfBorder.BorderColorProperty, new Binding("IsFocused", converter: (IValueConverter)FindResource("ColorConverter"), converterParameter: "3", source: PasswordEntry));
            passwordBorder.Style = (Style)FindResource("LoginFormBorderlessEntryBorderStyle");

            passwordGrid.ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("*, Auto");

            PasswordEntry.Margin = new Thickness(15, 0);
            PasswordEntry.HeightRequest = 40;
            PasswordEntry.IsPassword = true;
            PasswordEntry.Placeholder = "Contraseña";
            PasswordEntry.Style = (Style)FindResource("BorderlessEntryStyle");
            PasswordEntry.SetBinding(Entry.ReturnCommandProperty, "LoginCommand");
            PasswordEntry.SetBinding(Entry.TextProperty, "Password.Value");
            var passwordValidation = new EntryLineValidationBehaviour();
            passwordValidation.SetBinding(EntryLineValidationBehaviour.IsValidProperty, "Password.IsValid");
            PasswordEntry.Behaviors.Add(passwordValidation);
            passwordGrid.Children.Add(PasswordEntry);

            Grid.SetColumn(passwordErrorIcon, 1);
            passwordErrorIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisible", source: PasswordValidationLabel));
            passwordErrorIcon.Style = (Style)FindResource("ErrorIconLabelStyle");
            passwordErrorIcon.Text = (string)FindResource("Error");
            passwordGrid.Children.Add(passwordErrorIcon);

            passwordBorder.Content = passwordGrid;
            passwordLayout.Children.Add(passwordBorder);

            PasswordValidationLabel.Margin = new Thickness(15, -3, 0, 0);
            PasswordValidationLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Password.IsValid", converter: (IValueConverter)FindResource("InverseBoolConverter")));
            PasswordValidationLabel.Style = (Style)FindResource("SimpleLabelStyle");
            PasswordValidationLabel.SetBinding(Label.TextProperty, new Binding("Password.Errors", converter: (IValueConverter)FindResource("FirstValidationErrorConverter")));
            PasswordValidationLabel.SetDynamicResource(Label.TextColorProperty, "Red");
            PasswordValidationLabel.VerticalOptions = LayoutOptions.FillAndExpand;
            passwordLayout.Children.Add(PasswordValidationLabel);
            formGrid.Children.Add(passwordLayout);

            // Forgot password
            Grid.SetRow(ForgotPasswordButton, 4);
            ForgotPasswordButton.Margin = new Thickness(0, 16);
            ForgotPasswordButton.SetBinding(SfButton.CommandProperty, "ForgotPasswordCommand");
            ForgotPasswordButton.FontSize = 12;
            ForgotPasswordButton.HorizontalOptions = LayoutOptions.End;
            ForgotPasswordButton.Style = (Style)FindResource("TransparentButtonStyle");
            ForgotPasswordButton.Text = "OLVIDASTE LA CONTRASEÑA?";
            ForgotPasswordButton.SetDynamicResource(SfButton.TextColorProperty, "Gray-800");
            formGrid.Children.Add(ForgotPasswordButton);

            // Login
            Grid.SetRow(loginButton, 5);
            loginButton.Margin = new Thickness(0, 16, 0, 100);
            loginButton.SetBinding(SfButton.CommandProperty, "LoginCommand");
            loginButton.HorizontalOptions = LayoutOptions.Fill;
            loginButton.Style = (Style)FindResource("GradientButtonStyle");
            loginButton.Text = "ACCEDER";
            formGrid.Children.Add(loginButton);

            contentLayout.Children.Add(formGrid);

            // Sign up
            signUpLayout.HorizontalOptions = LayoutOptions.Center;
            signUpLayout.Orientation = StackOrientation.Horizontal;
            signUpLayout.Spacing = 1;
            signUpLayout.VerticalOptions = LayoutOptions.End;
            signUpLayout.Padding = Device.Idiom == TargetIdiom.Phone ? new Thickness(0) : new Thickness(0, 48, 0, 0);

            signUpLabel.Style = (Style)FindResource("DescriptionLabelStyle");
            signUpLabel.Text = "No tienes cuenta?";
            signUpLabel.SetDynamicResource(Label.TextColorProperty, "Gray-900");
            signUpLabel.VerticalTextAlignment = TextAlignment.Center;
            signUpLayout.Children.Add(signUpLabel);

            signUpButton.SetBinding(SfButton.CommandProperty, "SignUpCommand");
            signUpButton.Style = (Style)FindResource("TransparentButtonStyle");
            signUpButton.Text = "Regístrate!";
            signUpButton.SetDynamicResource(SfButton.TextColorProperty, "Secondary");
            signUpLayout.Children.Add(signUpButton);

            contentLayout.Children.Add(signUpLayout);
            scrollView.Content = contentLayout;
            rootGrid.Children.Add(scrollView);

            // Close
            closeButton.Margin = new Thickness(8);
            closeButton.SetBinding(SfButton.CommandProperty, "BackButtonCommand");
            closeButton.FontSize = 20;
            closeButton.HorizontalOptions = LayoutOptions.End;
            closeButton.Style = (Style)FindResource("IconButtonStyle");
            closeButton.Text = (string)FindResource("Close");
            closeButton.SetDynamicResource(SfButton.TextColorProperty, "Steel");
            closeButton.VerticalOptions = LayoutOptions.Start;
            rootGrid.Children.Add(closeButton);

            Content = rootGrid;
        }

        private static void RegisterName(INameScope nameScope, string name, Element element) {
            nameScope.RegisterName(name, element);
            // An existing StyleId is kept.
            if (element.StyleId == null) {
                element.StyleId = name;
            }
        }

        private object FindResource(string key) {
            if (Resources != null && Resources.TryGetValue(key, out object value)) {
                return value;
            }
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value)) {
                return value;
            }
            // A missing key throws instead of returning null.
            throw new KeyNotFoundException("StaticResource not found for key " + key);
        }
    }
}
