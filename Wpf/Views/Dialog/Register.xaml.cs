using System.Windows;
using LorsaRix.Common;

namespace Wpf.Views.Dialog
{
    /// <summary>
    /// Interaction logic for Register.xaml
    /// </summary>
    public partial class Register
    {
        public Register()
        {
            InitializeComponent();
        }
    }
}
