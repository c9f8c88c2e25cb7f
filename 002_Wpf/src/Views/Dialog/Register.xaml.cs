using System.Windows;
using DatabaseLibrary.Manager;
using DatabaseLibrary.Query;
using LorsaRix.Common;
using LorsaRix.Common.Core;
using LorsaRix.Common.Debug;
using Wpf.Notification;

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
