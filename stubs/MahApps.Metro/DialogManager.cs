// Stand-in for MahApps.Metro's message dialogs (DialogManager.ShowMessageAsync): shows a small modal WPF window.
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;

namespace MahApps.Metro.Controls.Dialogs
{
    public enum MessageDialogStyle { Affirmative }
    public enum MessageDialogResult { Affirmative }
    public enum MetroDialogColorScheme { Theme, Accented }

    public class MetroDialogSettings
    {
        public string AffirmativeButtonText { get; set; } = "OK";
        public MetroDialogColorScheme ColorScheme { get; set; }
    }

    public static class DialogManager
    {
        public static Task<MessageDialogResult> ShowMessageAsync(this MetroWindow window, string title, string message,
            MessageDialogStyle style = MessageDialogStyle.Affirmative, MetroDialogSettings settings = null)
        {
            settings ??= new MetroDialogSettings();
            var dialog = new Window
            {
                Title = title ?? "",
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                ShowInTaskbar = false,
                MinWidth = 300,
                MaxWidth = 600,
                WindowStartupLocation = window != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen,
            };
            if (window != null) dialog.Owner = window;
            var button = new Button
            {
                Content = settings.AffirmativeButtonText ?? "OK",
                IsDefault = true,
                MinWidth = 80,
                Margin = new Thickness(0, 12, 0, 0),
                HorizontalAlignment = HorizontalAlignment.Right,
            };
            button.Click += (s, e) => dialog.Close();
            var panel = new StackPanel { Margin = new Thickness(16) };
            panel.Children.Add(new TextBlock { Text = message ?? "", TextWrapping = TextWrapping.Wrap });
            panel.Children.Add(button);
            dialog.Content = panel;
            // This blocks until the window closes and then returns a finished task, while
            // MahApps.Metro shows the dialog inside the window and completes the task on the
            // answer; style and ColorScheme are ignored here.
            dialog.ShowDialog();
            return Task.FromResult(MessageDialogResult.Affirmative);
        }
    }
}
