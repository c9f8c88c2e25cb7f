/*
 * Code-behind for the Script dialog; its constructor only builds the XAML-defined element tree
 * through InitializeComponent.
 */
using System.Data.Common;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;
using LorsaRix.Common;

namespace Wpf.Views.Dialog
{
    /// <summary>
    /// Interaction logic for Script.xaml
    /// </summary>
    public partial class Script
    {
        public Script()
        {
            InitializeComponent();
        }
    }
}
