// Stand-in for MahApps.Metro.SimpleChildWindow: a child window is shown as a modal WPF window over its owner.
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;

namespace MahApps.Metro.SimpleChildWindow
{
    public class ChildWindow : ContentControl
    {
        public string Title { get; set; }

        public void Close(object result = null)
        {
            Window.GetWindow(this)?.Close();
        }
    }

    public static class ChildWindowManager
    {
        public enum OverlayFillBehavior { WindowContent, FullWindow }

        public static Task ShowChildWindowAsync(MetroWindow window, ChildWindow dialog, OverlayFillBehavior overlayFillBehavior)
        {
            var host = new Window
            {
                Title = dialog.Title ?? "",
                Content = dialog,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.CanResizeWithGrip,
                ShowInTaskbar = false,
                WindowStartupLocation = window != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen,
            };
            if (window != null) host.Owner = window;
            // Blocks in a separate modal window, then returns a finished task; the library shows
            // an in-window overlay and does not block.
            host.ShowDialog();
            host.Content = null; // release the dialog so it could be shown again
            return Task.CompletedTask;
        }
    }
}
