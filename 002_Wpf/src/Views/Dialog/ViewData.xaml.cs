using System.Data.Common;
using System.Windows;
using Wpf.Notification;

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
        }
    }
}
