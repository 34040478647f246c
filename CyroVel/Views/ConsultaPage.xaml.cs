/*
 * Builds the page from its compiled XAML and binds it to a view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CyroVel.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ConsultaPage : ContentPage
	{
		public ConsultaPage()
		{
			InitializeComponent ();
			// Each page instance creates its own view model, so instances share no state.
			BindingContext = new ViewModels.ConsultaPageViewModel();
		}
	}
}
