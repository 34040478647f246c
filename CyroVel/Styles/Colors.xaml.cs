/*
 * Builds a resource dictionary that first loads its XAML-declared content and then adds named
 * colors from code, so pages can look them up by string key. Each color is made in a local
 * variable and registered afterwards under a key. Lookups match the keys, not the variable names,
 * and several keys come in pairs named as a gradient's start and end.
 */
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;

namespace CyroVel.Styles
{
    public partial class Colors : ResourceDictionary
    {
        public Colors()
        {
            // This runs before the code-added entries, so the dictionary already holds whatever
            // the XAML declares, and a later Add whose key is already present would throw rather
            // than override.
            InitializeComponent();
            // FromRgba takes channels from 0 to 255, so this is white with alpha 160, about
            // 160/255 ≈ 0.63 opacity.
            Color deeppurple = Color.FromRgba(255, 255, 255, 160);
            // This constructor takes red, green, blue and alpha as fractions from 0 to 1 rather
            // than bytes, and an alpha of 1 is fully opaque.
            Color blue = new Color(0.003921568859368563, 0.18039216101169586, 0.545098066329956, 1);
            Color darkred = new Color(0.24705882370471954, 0.0, 0.2549019753932953, 1);
            Color violet = new Color(0.4431372582912445, 0.239215686917305, 0.45490196347236633, 1);
            Color navy = new Color(0.13333334028720856, 0.11764705926179886, 0.3764705955982208, 1);
            Color twitterBlue = new Color(0.3333333432674408, 0.6745098233222961, 0.9333333373069763, 1);
            Color red = new Color(0.8627451062202454, 0.30588236451148987, 0.2549019753932953, 1);
            Color fbBlue = new Color(0.25882354378700256, 0.40392157435417175, 0.6980392336845398, 1);
            Color lightGreen = new Color(0.2078431397676468, 0.7764706015586853, 0.3490196168422699, 1);
            Color facebookLogin = new Color(0.23137255012989044, 0.3490196168422699, 0.5960784554481506, 1); // #3B5998
            Color colortransparency = Color.Transparent;
            Color link = new Color(0.33725491166114807, 0.48627451062202454, 0.843137264251709, 1);
            Color steel = new Color(0.47058823704719543, 0.5137255191802979, 0.5882353186607361, 1);
            Color gold = new Color(0.9882352948188782, 0.7372549176216125, 0.05882352963089943, 1);
            Color dullred = new Color(0.7529411911964417, 0.2823529541492462, 0.2823529541492462, 1);
            Color dullpurple = new Color(0.2823529541492462, 0.0, 0.2823529541492462, 1);
            Color green = new Color(0.4941176474094391, 0.8274509906768799, 0.12941177189350128, 1);
            Color liliac = new Color(0.8313725590705872, 0.5137255191802979, 0.9882352948188782, 1);
            Color purpleish = new Color(0.364705890417099, 0.2980392277240753, 0.9686274528503418, 1);
            Color brightcyan = new Color(0.23529411852359772, 0.8705882430076599, 1.0, 1);
            Color lemonlime = new Color(0.7411764860153198, 1.0, 0.15294118225574493, 1);
            Color violetGradientStart = new Color(0.21568627655506134, 0.21176470816135406, 0.40784314274787903, 1);
            Color violetGradientEnd = new Color(0.1411764770746231, 0.1411764770746231, 0.23137255012989044, 1);
            Color pinkGradientStart = new Color(0.8352941274642944, 0.26274511218070984, 0.5058823823928833, 1);
            Color pinkGradientEnd = new Color(0.4627451002597809, 0.2666666805744171, 0.6784313917160034, 1);


            // Registration order does not affect lookup, but each key must be unique in the
            // dictionary, and adding the same key twice throws.
            Add("EntryPlaceholderColor", deeppurple);
            Add("GradientStartColor", blue);
            Add("GradientEndColor", darkred);
            Add("GradientStart", violet);
            Add("GradientEnd", navy);
            Add("TwitterBlue", twitterBlue);
            Add("Red", red);
            Add("FacebookBlue", fbBlue);
            Add("LightGreen", lightGreen);
            Add("FacebookLogin", facebookLogin);
            Add("Transparent", colortransparency);
            Add("Link", link);

            Add("Steel", steel);
            Add("Gold", gold);
            // Hyphenated keys such as Dull-Red must be spelled exactly this way wherever they are
            // looked up.
            Add("Dull-Red", dullred);
            // Deep-Purple gets the dullpurple value, not the deeppurple variable used for
            // EntryPlaceholderColor.
            Add("Deep-Purple", dullpurple);
            Add("Green", green);
            Add("Liliac", liliac);
            Add("Purpleish-Blue", purpleish);
            Add("Bright-Cyan", brightcyan);
            Add("Lemon-Lime", lemonlime);

            Add("VioletGradientStart", violetGradientStart);
            Add("VioletGradientEnd", violetGradientEnd);
            Add("PinkGradientStart", pinkGradientStart);
            Add("PinkGradientEnd", pinkGradientEnd);
        }
    }
}
