/*
 * Turns focus requests from the view model into keyboard focus. The constructor casts DataContext
 * to IRequestFocus and subscribes to it, and each request's property name picks the text box or
 * password box to focus. DataContext must already be an IRequestFocus when InitializeComponent
 * returns, or the cast or the subscription throws.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Wpf.Core;

namespace Wpf.Views
{
    /// <summary>
    /// Interaction logic for ConnectDatabase.xaml
    /// </summary>
    public partial class ConnectDatabase : UserControl
    {
        public ConnectDatabase()
        {
            InitializeComponent();

            IRequestFocus requestFocus = (IRequestFocus)this.DataContext;

            requestFocus.FocusRequested += new EventHandler<FocusRequestedEventArgs>(OnFocusRequested);
        }

        private void OnFocusRequested(object sender, FocusRequestedEventArgs e)
        {
            // Property names other than these four are ignored.
            switch (e.PropertyName)
            {
                case "ServerName":
                    {
                        tbServername.Focus();
                        break;
                    }
                case "DatabaseName":
                    {
                        tbDatabasename.Focus();
                        break;
                    }
                case "UserName":
                    {
                        tbUsername.Focus();
                        break;
                    }
                case "UserPassword":
                    {
                        pwbUserpass.Focus();
                        break;
                    }
            }
        }
    }
}
