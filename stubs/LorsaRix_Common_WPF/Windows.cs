// Stand-in for the maker's LorsaRix_Common_WPF windows: About, trial reminder (Nag) and registration,
// built in code. The registration window stands in for the maker's key check, which no file of the
// program holds: it REFUSES EVERY KEY ("This key is not valid.") and never sets DialogResult to true.
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using LorsaRix.Common;
using LorsaRix.Licensing;

namespace LorsaRix_Common_WPF
{
    internal static class Ui
    {
        public static void Setup(Window w, string title, StackPanel panel)
        {
            w.Title = title;
            w.SizeToContent = SizeToContent.WidthAndHeight;
            w.ResizeMode = ResizeMode.NoResize;
            w.ShowInTaskbar = false;
            w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            w.MinWidth = 320;
            panel.Margin = new Thickness(16);
            w.Content = panel;
        }

        public static Button Button(string text, RoutedEventHandler click, bool isDefault = false, bool isCancel = false)
        {
            var b = new Button { Content = text, MinWidth = 80, Margin = new Thickness(8, 12, 0, 0), IsDefault = isDefault, IsCancel = isCancel };
            b.Click += click;
            return b;
        }

        public static StackPanel Buttons(params Button[] buttons)
        {
            var p = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            foreach (var b in buttons) p.Children.Add(b);
            return p;
        }
    }

    public class AboutWindow : Window
    {
        public AboutWindow(AboutSettings settings)
        {
            settings ??= new AboutSettings();
            var panel = new StackPanel();
            void Line(string label, string value) =>
                panel.Children.Add(new TextBlock { Text = label + ": " + (value ?? ""), TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 2, 0, 2) });
            Line("Company", settings.CompanyName);
            Line("Program", settings.ProgramName);
            Line("Version", settings.Version);
            Line("Sales e-mail", settings.SalesEmail);
            Line("Sales phone", settings.SalesPhone);
            Line("Support e-mail", settings.SupportEmail);
            Line("Web site", settings.WebSite);
            Line("License status", settings.LicenseStatus);
            panel.Children.Add(Ui.Buttons(Ui.Button("Close", (s, e) => Close(), true, true)));
            Ui.Setup(this, "About " + settings.ProgramName, panel);
        }
    }

    public class NagWindow : Window
    {
        public NagWindow(LicensingLibrary library, string url)
        {
            var panel = new StackPanel();
            panel.Children.Add(new TextBlock { Text = "This is a trial version.", FontWeight = FontWeights.Bold });
            panel.Children.Add(new TextBlock { Text = library?.AdditionalInfo ?? "", TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 8, 0, 8) });
            if (!string.IsNullOrEmpty(url))
            {
                var link = new Hyperlink(new Run(url));
                link.Click += (s, e) =>
                {
                    try { ProcessUtil.Shell(url, "", ProcessWindowStyle.Normal, false); }
                    catch (System.Exception ex) { MessageBox.Show(this, ex.Message, Title); }
                };
                panel.Children.Add(new TextBlock(new Run("Buy a licence at: ")) { Inlines = { link } });
            }
            panel.Children.Add(Ui.Buttons(Ui.Button("Continue", (s, e) => Close(), true, true)));
            Ui.Setup(this, "Trial version", panel);
        }
    }

    public class RegistrationWindow : Window
    {
        public RegistrationWindow(LicensingLibrary library)
        {
            var name = new TextBox { Margin = new Thickness(0, 2, 0, 6) };
            var key = new TextBox { Margin = new Thickness(0, 2, 0, 6) };
            var message = new TextBlock { Foreground = System.Windows.Media.Brushes.Red, TextWrapping = TextWrapping.Wrap };
            var panel = new StackPanel();
            panel.Children.Add(new TextBlock { Text = "Name / e-mail:" });
            panel.Children.Add(name);
            panel.Children.Add(new TextBlock { Text = "Registration key:" });
            panel.Children.Add(key);
            panel.Children.Add(message);
            // No key check is available here, so every key is refused and the window stays open.
            panel.Children.Add(Ui.Buttons(
                Ui.Button("Register", (s, e) => message.Text = "This key is not valid.", true),
                Ui.Button("Cancel", (s, e) => Close(), false, true)));
            Ui.Setup(this, "Registration", panel);
        }
    }
}
