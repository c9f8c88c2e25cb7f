/*
 * Bindable entry for one worksheet in a selectable list. Each setter stores its value and raises
 * OnPropertyChanged with the property's name, so bound views refresh.
 */
using Wpf.Core;

namespace Wpf.Models
{
    public class ExcelSheet : ObservableObject
    {
        private int _no = 0;
        private bool _isChoosen = false;
        private string _sheetName = string.Empty;

        public int No { get => _no; set { _no = value; OnPropertyChanged("No"); } }
        /// <summary>
        /// The backing field is _isChoosen, but the change notice uses IsChecked, the name bindings
        /// see.
        /// </summary>
        public bool IsChecked { get => _isChoosen; set { _isChoosen = value; OnPropertyChanged("IsChecked"); } }
        public string SheetName { get => _sheetName; set { _sheetName = value; OnPropertyChanged("SheetName"); } }
    }
}
