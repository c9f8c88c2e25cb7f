/*
 * Runs the dialog view model's FormLoaded command when the child window loads; DataContext must be
 * a Confirm_Dl.
 */
using MahApps.Metro.SimpleChildWindow;
using Wpf.ViewModels;
using Wpf.ViewModels.Dialog;

namespace Wpf.Views.Dialog
{
    /// <summary>
    /// Interaction logic for Confirm.xaml
    /// </summary>
    public partial class Confirm : ChildWindow
    {
        public Confirm()
        {
            InitializeComponent();
            Loaded += (s, e) => ((Confirm_Dl)DataContext).FormLoaded.Execute(null);
        }
    }
}
