/*
 * Code-behind for the EditRecord dialog; its constructor only builds the XAML-declared controls by
 * calling InitializeComponent.
 */
using System.Data.Common;
using System.Windows;
using System.Windows.Controls;
using LorsaRix.Common;

namespace Wpf.Views.Dialog
{
    /// <summary>
    /// Interaction logic for EditRecord.xaml
    /// </summary>
    public partial class EditRecord
    {
        public EditRecord()
        {
            InitializeComponent();
        }
    }
}
