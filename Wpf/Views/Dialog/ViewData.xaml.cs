/*
 * Code-behind for the ViewData dialog, which builds its XAML tree and runs the view model's
 * FormLoaded command once loaded.
 */
using System.Data.Common;
using System.Windows;
using Wpf.ViewModels.Dialog;

namespace Wpf.Views.Dialog
{
    /// <summary>
    /// Interaction logic for ViewData.xaml
    /// </summary>
    public partial class ViewData
    {
        public ViewData()
        {
            InitializeComponent();
            // Runs on every Loaded event. If DataContext is null or is not a ViewData_Dlg at that
            // point, the cast fails and throws.
            Loaded += (s, e) => ((ViewData_Dlg)DataContext).FormLoaded.Execute(null);
        }
    }
}
