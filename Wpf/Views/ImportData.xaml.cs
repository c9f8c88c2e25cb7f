/*
 * Focuses the OtherDelimiter box when the view model asks for focus on IsOther and ignores other
 * names. DataContext has to be an IRequestFocus right after InitializeComponent, or the
 * constructor throws.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Wpf.Core;

namespace Wpf.Views
{
    /// <summary>
    /// Interaction logic for ImportData.xaml
    /// </summary>
    public partial class ImportData : UserControl
    {
        public ImportData()
        {
            InitializeComponent();

            IRequestFocus requestFocus = (IRequestFocus)this.DataContext;

            requestFocus.FocusRequested += new EventHandler<FocusRequestedEventArgs>(OnFocusRequested);
        }

        private void OnFocusRequested(object sender, FocusRequestedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "IsOther":
                    {
                        OtherDelimiter.Focus();
                        break;
                    }
            }
        }
    }
}
