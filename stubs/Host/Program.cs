// Stand-in for the phone: runs the real CyroVel App on this machine and lets a user drive its pages
// by typed commands (see Help below). Toasts, confirmations and alerts are printed as they come.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Threading;
using Acr.UserDialogs;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.ComboBox;
using Syncfusion.XForms.EffectsView;
using Syncfusion.XForms.Pickers;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace CyroVel.Host
{
    public static class Program
    {
        const string Help = "show | type <name> <text> | tap <name or text> | item <list> <n> | go <route> | back | ok | cancel | photo <file> | sheet <button> | deny <permission> | grant <permission> | quit";
        static string nextSheet;

        public static void Main()
        {
            FormsPlatform.Init();
            // Every alert is printed and answered with cancel (false), whereas on a device the
            // user chooses the answer.
            FormsPlatform.AlertAnswer = a => { Console.WriteLine($"[alert] {a.Title}: {a.Message} -> {a.Cancel}"); return false; };
            // An action sheet takes the button set by the last sheet command once, then falls back
            // to its cancel button.
            FormsPlatform.ActionSheetAnswer = a => { var pick = nextSheet ?? a.Cancel; nextSheet = null; Console.WriteLine($"[sheet] {a.Title}: {string.Join(" / ", a.Buttons)} -> {pick}"); return pick; };
            var app = new App();
            FormsPlatform.Attach(app);
            Console.WriteLine($"CyroVel on {CyroVel.App.baseUrl}\n{Help}");
            string line;
            while ((line = Prompt()) != null)
            {
                var parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0) continue;
                if (parts[0] == "quit") break;
                try { Run(parts); } catch (Exception ex) { Console.WriteLine("error: " + (ex.InnerException ?? ex)); }
                Thread.Sleep(600);
            }
        }

        static string Prompt() { Console.Write("> "); return Console.ReadLine(); }

        static Page Current
        {
            get
            {
                var section = Shell.Current.CurrentItem.CurrentItem;
                var content = ((IShellContentController)section.CurrentItem).GetOrCreateContent();
                return Shell.Current.Navigation.ModalStack.LastOrDefault() ?? (section.Stack.Count > 1 ? section.Stack.Last() : content);
            }
        }

        static void Run(string[] p)
        {
            string Arg(int i) => p.Length > i ? p[i] : throw new ArgumentException(Help);
            switch (p[0])
            {
                case "show": Show(Current, 0); break;
                case "type": Type(Find(Arg(1)), p.Length > 2 ? p[2] : ""); break;
                case "tap": Tap(Find(string.Join(' ', p.Skip(1)))); break;
                case "item":
                    var list = (SfListView)Find(Arg(1));
                    var entry = list.ItemViews[int.Parse(Arg(2))];
                    list.SendItemTapped(entry.Key);
                    Enumerable.Prepend(Descendants(entry.Value), entry.Value).OfType<SfEffectsView>().FirstOrDefault()?.SendTouchUp();
                    break;
                case "go": Shell.Current.GoToAsync(Arg(1)).GetAwaiter().GetResult(); break;
                case "back":
                    if (Shell.Current.Navigation.ModalStack.Count > 0) Shell.Current.Navigation.PopModalAsync();
                    else Shell.Current.Navigation.PopAsync();
                    break;
                case "ok": case "cancel": ((UserDialogs)UserDialogs.Instance).Answer(p[0] == "ok"); break;
                case "photo": Xamarin.Essentials.MediaPicker.NextFile = Arg(1); break;
                case "sheet": nextSheet = string.Join(' ', p.Skip(1)); break;
                case "deny": case "grant":
                    CrossPermissions.Current.SetStatus(System.Enum.Parse<Permission>(Arg(1), true), p[0] == "deny" ? PermissionStatus.Denied : PermissionStatus.Granted);
                    break;
                default: Console.WriteLine(Help); break;
            }
        }

        static System.Collections.Generic.IEnumerable<Element> Descendants(Element e)
        {
            foreach (var child in ((IElementController)e).LogicalChildren.ToList())
            {
                yield return child;
                foreach (var d in Descendants(child)) yield return d;
            }
        }

        static Element Find(string name) =>
            Descendants(Current).FirstOrDefault(e => string.Equals(e.StyleId, name, StringComparison.OrdinalIgnoreCase))
            ?? Descendants(Current).FirstOrDefault(e => string.Equals(Text(e), name, StringComparison.OrdinalIgnoreCase))
            ?? throw new ArgumentException("no element " + name);

        static void Type(Element e, string text)
        {
            switch (e)
            {
                case InputView input: input.Text = text; break;
                case SfComboBox combo:
                    combo.SelectedItem = combo.DataSource?.Cast<object>().First(i => combo.DisplayText(i) == text);
                    break;
                case SfDatePicker picker:
                    picker.SendOkButtonClicked(DateTime.ParseExact(text, "dd/MM/yyyy", CultureInfo.InvariantCulture));
                    break;
                default: throw new ArgumentException(e.StyleId + " takes no text");
            }
        }

        static string Text(Element e) => e switch
        {
            Button b => b.Text?.Any(char.IsLetter) == true ? b.Text : CommandName(b),
            Label l => l.Text ?? l.FormattedText?.ToString(),
            Syncfusion.SfGauge.XForms.SfCircularGauge g => g.Headers.LastOrDefault()?.Text,
            _ => null,
        };

        /// <summary>An icon button is shown and tapped by the name of its command in the page's view model.</summary>
        static string CommandName(Button b) => b.Command == null || Current.BindingContext == null ? b.Text
            : Current.BindingContext.GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).FirstOrDefault(p => p.GetIndexParameters().Length == 0 && p.GetValue(Current.BindingContext) == b.Command)?.Name ?? b.Text;

        static void Tap(Element e)
        {
            if (e is Button button) { ((IButtonController)button).SendClicked(); return; }
            if (e is SfEffectsView effects) { effects.SendTouchUp(); return; }
            for (var v = e as View; v != null; v = v.Parent as View)
            {
                var tap = v.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                if (tap != null) { tap.SendTapped(v); return; }
            }
            throw new ArgumentException(e.StyleId + " cannot be tapped");
        }

        static void Show(Element e, int depth)
        {
            if (depth == 0) Console.WriteLine($"== {e.GetType().Name} ({Shell.Current.CurrentState.Location})");
            var pad = new string(' ', depth * 2);
            string name = string.IsNullOrEmpty(e.StyleId) ? "" : e.StyleId + ": ";
            switch (e)
            {
                case Entry entry: Console.WriteLine($"{pad}{name}[{(entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text)}] ({entry.Placeholder})"); return;
                case Editor editor: Console.WriteLine($"{pad}{name}[{editor.Text}] ({editor.Placeholder})"); return;
                case Label label when label.IsVisible && !string.IsNullOrEmpty(label.Text ?? label.FormattedText?.ToString()): Console.WriteLine($"{pad}{name}{label.Text ?? label.FormattedText.ToString()}"); return;
                case Button button when button.IsVisible: Console.WriteLine($"{pad}{name}<{Text(button)}>"); return;
                case SfComboBox combo:
                    var items = combo.DataSource?.Cast<object>().Select(combo.DisplayText) ?? Enumerable.Empty<string>();
                    Console.WriteLine($"{pad}{name}{{{(combo.SelectedItem == null ? combo.Watermark : combo.DisplayText(combo.SelectedItem))}}} of: {string.Join(" | ", items)}");
                    return;
                case Syncfusion.SfGauge.XForms.SfCircularGauge gauge: Console.WriteLine($"{pad}{name}({string.Join(" ", gauge.Headers.Select(h => h.Text))})"); return;
                case SfDatePicker picker: Console.WriteLine($"{pad}{name}date {picker.Date:dd/MM/yyyy}"); return;
                case SfListView list:
                    Console.WriteLine($"{pad}{name}list of {list.ItemViews.Count}");
                    for (int i = 0; i < list.ItemViews.Count; i++)
                    {
                        Console.WriteLine($"{pad}  #{i}");
                        Show(list.ItemViews[i].Value, depth + 2);
                    }
                    return;
                case VisualElement v when !v.IsVisible: return;
            }
            foreach (var child in ((IElementController)e).LogicalChildren.ToList())
                Show(child, depth + 1);
        }
    }
}
