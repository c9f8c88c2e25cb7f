/*
 * A window whose code does nothing beyond loading its XAML layout.
 */
using MahApps.Metro.Controls;

namespace Wpf.Views
{
    /// <summary>
    /// Interaction logic for LandingPage.xaml
    /// </summary>
    public partial class LandingPage : MetroWindow
    {
        #region Constructor

        public LandingPage()
        {
            InitializeComponent();
        }

        #endregion
    }
}
