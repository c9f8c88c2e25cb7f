/*
 * Shows one table, named by the static drawData, in a fixed grid of up to 50 text columns, one
 * page at a time, and lets the user duplicate, delete or edit a row from a context menu. Loading
 * starts from FormLoaded or a page-size change in UpdateRecordCount, which computes the page count
 * from TotalRecords and calls UpdateCollection. UpdateCollection runs LoadData on a pool thread,
 * and LoadData does its query and fills ListData through the UI dispatcher. The four page commands
 * only move RecordStartFrom and CurrentPage and then reload. Row actions go through static fields
 * and event handlers on the dialog view models, and their results change ListData in place without
 * a reload.
 */
using ExcelDataReader;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Wpf.Core;
using Wpf.Helper;
using Wpf.Models;
using Wpf.Views.Dialog;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using MahApps.Metro.SimpleChildWindow;
using Newtonsoft.Json;

namespace Wpf.ViewModels.Dialog
{
    /// <summary>
    /// View model for the paged data viewer. The static drawData must be assigned before
    /// construction, because the constructor reads its table name and total row count.
    /// </summary>
    class ViewData_Dlg : ObservableObject
    {
		/// <summary>
		/// Shared by every instance. The constructor, LoadData and the context-menu actions all
		/// read the current table from here.
		/// </summary>
		public static DrawData drawData;
		/// <summary>
		/// Column1 to Column50 drive the visibility of the fixed grid columns. They all start
		/// Collapsed, and LoadData sets the first N of them to Visible.
		/// </summary>
		public Visibility Column1 { get => _column1; set { _column1 = value; OnPropertyChanged(); } }
		/// <summary>
		/// Column2 to Column50 follow the Column1 pattern. Each setter stores the value and raises
		/// OnPropertyChanged with no equality check, so assigning Visible to a column that is
		/// already Visible still notifies.
		/// </summary>
		public Visibility Column2 { get => _column2; set { _column2 = value; OnPropertyChanged(); } }
		public Visibility Column3 { get => _column3; set { _column3 = value; OnPropertyChanged(); } }
		public Visibility Column4 { get => _column4; set { _column4 = value; OnPropertyChanged(); } }
		public Visibility Column5 { get => _column5; set { _column5 = value; OnPropertyChanged(); } }
		public Visibility Column6 { get => _column6; set { _column6 = value; OnPropertyChanged(); } }
		public Visibility Column7 { get => _column7; set { _column7 = value; OnPropertyChanged(); } }
		public Visibility Column8 { get => _column8; set { _column8 = value; OnPropertyChanged(); } }
		public Visibility Column9 { get => _column9; set { _column9 = value; OnPropertyChanged(); } }
		public Visibility Column10 { get => _column10; set { _column10 = value; OnPropertyChanged(); } }
		public Visibility Column11 { get => _column11; set { _column11 = value; OnPropertyChanged(); } }
		public Visibility Column12 { get => _column12; set { _column12 = value; OnPropertyChanged(); } }
		public Visibility Column13 { get => _column13; set { _column13 = value; OnPropertyChanged(); } }
		public Visibility Column14 { get => _column14; set { _column14 = value; OnPropertyChanged(); } }
		public Visibility Column15 { get => _column15; set { _column15 = value; OnPropertyChanged(); } }
		public Visibility Column16 { get => _column16; set { _column16 = value; OnPropertyChanged(); } }
		public Visibility Column17 { get => _column17; set { _column17 = value; OnPropertyChanged(); } }
		public Visibility Column18 { get => _column18; set { _column18 = value; OnPropertyChanged(); } }
		public Visibility Column19 { get => _column19; set { _column19 = value; OnPropertyChanged(); } }
		public Visibility Column20 { get => _column20; set { _column20 = value; OnPropertyChanged(); } }
		public Visibility Column21 { get => _column21; set { _column21 = value; OnPropertyChanged(); } }
		public Visibility Column22 { get => _column22; set { _column22 = value; OnPropertyChanged(); } }
		public Visibility Column23 { get => _column23; set { _column23 = value; OnPropertyChanged(); } }
		public Visibility Column24 { get => _column24; set { _column24 = value; OnPropertyChanged(); } }
		public Visibility Column25 { get => _column25; set { _column25 = value; OnPropertyChanged(); } }
		public Visibility Column26 { get => _column26; set { _column26 = value; OnPropertyChanged(); } }
		public Visibility Column27 { get => _column27; set { _column27 = value; OnPropertyChanged(); } }
		public Visibility Column28 { get => _column28; set { _column28 = value; OnPropertyChanged(); } }
		public Visibility Column29 { get => _column29; set { _column29 = value; OnPropertyChanged(); } }
		public Visibility Column30 { get => _column30; set { _column30 = value; OnPropertyChanged(); } }
		public Visibility Column31 { get => _column31; set { _column31 = value; OnPropertyChanged(); } }
		public Visibility Column32 { get => _column32; set { _column32 = value; OnPropertyChanged(); } }
		public Visibility Column33 { get => _column33; set { _column33 = value; OnPropertyChanged(); } }
		public Visibility Column34 { get => _column34; set { _column34 = value; OnPropertyChanged(); } }
		public Visibility Column35 { get => _column35; set { _column35 = value; OnPropertyChanged(); } }
		public Visibility Column36 { get => _column36; set { _column36 = value; OnPropertyChanged(); } }
		public Visibility Column37 { get => _column37; set { _column37 = value; OnPropertyChanged(); } }
		public Visibility Column38 { get => _column38; set { _column38 = value; OnPropertyChanged(); } }
		public Visibility Column39 { get => _column39; set { _column39 = value; OnPropertyChanged(); } }
		public Visibility Column40 { get => _column40; set { _column40 = value; OnPropertyChanged(); } }
		public Visibility Column41 { get => _column41; set { _column41 = value; OnPropertyChanged(); } }
		public Visibility Column42 { get => _column42; set { _column42 = value; OnPropertyChanged(); } }
		public Visibility Column43 { get => _column43; set { _column43 = value; OnPropertyChanged(); } }
		public Visibility Column44 { get => _column44; set { _column44 = value; OnPropertyChanged(); } }
		public Visibility Column45 { get => _column45; set { _column45 = value; OnPropertyChanged(); } }
		public Visibility Column46 { get => _column46; set { _column46 = value; OnPropertyChanged(); } }
		public Visibility Column47 { get => _column47; set { _column47 = value; OnPropertyChanged(); } }
		public Visibility Column48 { get => _column48; set { _column48 = value; OnPropertyChanged(); } }
		public Visibility Column49 { get => _column49; set { _column49 = value; OnPropertyChanged(); } }
		/// <summary>
		/// Column50 is the highest column this model can show. LoadData caps the column count with
		/// Math.Min(length, 50), so data past the fiftieth column has no grid column here.
		/// </summary>
		public Visibility Column50 { get => _column50; set { _column50 = value; OnPropertyChanged(); } }
		/// <summary>
		/// Its only action is OnFormLoaded, which runs the paging reset and the first load. Until
		/// it executes, ListData stays empty, the grid stays hidden and the ring stays on.
		/// </summary>
		public RelayCommand FormLoaded { get; private set; }
		/// <summary>
		/// Holds only the rows of the current page. LoadData clears and refills it on the UI
		/// thread, and the duplicate, delete and edit actions insert, remove or overwrite single
		/// entries in place until the next reload.
		/// </summary>
		public ObservableCollection<CustomTable> ListData { get; private set; }
		/// <summary>
		/// Starts as "Source" and is replaced in the constructor by drawData.TableName, so after
		/// construction it holds the name of the table being shown.
		/// </summary>
		public string ViewResource { get => _viewResource; set { _viewResource = value; OnPropertyChanged(); } }
		/// <summary>
		/// Every page change re-evaluates the four navigation flags, so callers don't need to call
		/// UpdateEnableState after setting this.
		/// </summary>
		public int CurrentPage { get => _currentPage; set { _currentPage = value; OnPropertyChanged(); UpdateEnableState(); } }
		/// <summary>
		/// Written only by UpdateRecordCount. Its setter also runs UpdateEnableState, so Next and
		/// Last become usable as soon as the count is above the current page.
		/// </summary>
		public int NumberOfPages { get => _numberOfPages; set { _numberOfPages = value; OnPropertyChanged(); UpdateEnableState(); } }
		/// <summary>
		/// This is the page size. Setting it recomputes the page count, jumps back to page 1 and
		/// reloads the grid.
		/// </summary>
		public int SelectedRecord { get => _selectedRecord; set { _selectedRecord = value; OnPropertyChanged(); UpdateRecordCount(); } }
		/// <summary>
		/// This class only writes the four flags in UpdateEnableState, which gives IsFirstPage and
		/// IsPrevPage the same value, and IsNextPage and IsLastPage the same value.
		/// </summary>
		public bool IsFirstPage { get => _isFirstPage; set { _isFirstPage = value; OnPropertyChanged(); } }
		public bool IsPrevPage { get => _isPrevPage; set { _isPrevPage = value; OnPropertyChanged(); } }
		public bool IsNextPage { get => _isNextPage; set { _isNextPage = value; OnPropertyChanged(); } }
		public bool IsLastPage { get => _isLastPage; set { _isLastPage = value; OnPropertyChanged(); } }
		/// <summary>
		/// Each command is built with only an execute delegate, so this class adds no CanExecute
		/// check. On the edge pages, the Is* flags are the only thing that reports a move as
		/// unavailable.
		/// </summary>
		public RelayCommand FirstPageCmd { get; private set; }
		public RelayCommand PrevPageCmd { get; private set; }
		public RelayCommand NextPageCmd { get; private set; }
		public RelayCommand LastPageCmd { get; private set; }
		/// <summary>
		/// Starts Visible and is first recomputed in UpdateRecordCount, which collapses it when the
		/// table fits on one page.
		/// </summary>
		public Visibility ShowPaging { get => _showPaging; set { _showPaging = value; OnPropertyChanged(); } }
		/// <summary>
		/// Hidden while a load runs and after a failed load. UpdateCollection sets it to Visible
		/// only when LoadData returns an empty string.
		/// </summary>
		public Visibility ShowGrid { get => _showGrid; set { _showGrid = value; OnPropertyChanged(); } }
		/// <summary>
		/// This class always changes it together with ShowGrid. The ring is on while the grid is
		/// hidden and off once the grid is shown.
		/// </summary>
		public bool IsPrgRing { get => _isPrgRing; set { _isPrgRing = value; OnPropertyChanged(); } }
		/// <summary>
		/// Carries the menu action code as its parameter. OnContextMenu compares the code
		/// case-sensitively against "DUP", "DEL" and "EDI".
		/// </summary>
		public RelayCommand<string> ContextMenuCmd { get; private set; }
		/// <summary>
		/// Row index of the selected item in ListData. It holds -1 when nothing is selected, and
		/// the context-menu actions index ListData with it directly.
		/// </summary>
		public int SelIndex { get => _selIndex; set { _selIndex = value; OnPropertyChanged(); } }

		/// <summary>
		/// Backing fields for Column1 to Column50. All start Collapsed, so a new model shows no
		/// data column until a load returns at least one row.
		/// </summary>
		private Visibility _column1 = Visibility.Collapsed;
		private Visibility _column2 = Visibility.Collapsed;
		private Visibility _column3 = Visibility.Collapsed;
		private Visibility _column4 = Visibility.Collapsed;
		private Visibility _column5 = Visibility.Collapsed;
		private Visibility _column6 = Visibility.Collapsed;
		private Visibility _column7 = Visibility.Collapsed;
		private Visibility _column8 = Visibility.Collapsed;
		private Visibility _column9 = Visibility.Collapsed;
		private Visibility _column10 = Visibility.Collapsed;
		private Visibility _column11 = Visibility.Collapsed;
		private Visibility _column12 = Visibility.Collapsed;
		private Visibility _column13 = Visibility.Collapsed;
		private Visibility _column14 = Visibility.Collapsed;
		private Visibility _column15 = Visibility.Collapsed;
		private Visibility _column16 = Visibility.Collapsed;
		private Visibility _column17 = Visibility.Collapsed;
		private Visibility _column18 = Visibility.Collapsed;
		private Visibility _column19 = Visibility.Collapsed;
		private Visibility _column20 = Visibility.Collapsed;
		private Visibility _column21 = Visibility.Collapsed;
		private Visibility _column22 = Visibility.Collapsed;
		private Visibility _column23 = Visibility.Collapsed;
		private Visibility _column24 = Visibility.Collapsed;
		private Visibility _column25 = Visibility.Collapsed;
		private Visibility _column26 = Visibility.Collapsed;
		private Visibility _column27 = Visibility.Collapsed;
		private Visibility _column28 = Visibility.Collapsed;
		private Visibility _column29 = Visibility.Collapsed;
		private Visibility _column30 = Visibility.Collapsed;
		private Visibility _column31 = Visibility.Collapsed;
		private Visibility _column32 = Visibility.Collapsed;
		private Visibility _column33 = Visibility.Collapsed;
		private Visibility _column34 = Visibility.Collapsed;
		private Visibility _column35 = Visibility.Collapsed;
		private Visibility _column36 = Visibility.Collapsed;
		private Visibility _column37 = Visibility.Collapsed;
		private Visibility _column38 = Visibility.Collapsed;
		private Visibility _column39 = Visibility.Collapsed;
		private Visibility _column40 = Visibility.Collapsed;
		private Visibility _column41 = Visibility.Collapsed;
		private Visibility _column42 = Visibility.Collapsed;
		private Visibility _column43 = Visibility.Collapsed;
		private Visibility _column44 = Visibility.Collapsed;
		private Visibility _column45 = Visibility.Collapsed;
		private Visibility _column46 = Visibility.Collapsed;
		private Visibility _column47 = Visibility.Collapsed;
		private Visibility _column48 = Visibility.Collapsed;
		private Visibility _column49 = Visibility.Collapsed;
		private Visibility _column50 = Visibility.Collapsed;
		/// <summary>
		/// Replaced in the constructor by the table name from drawData.
		/// </summary>
		private string _viewResource = "Source";
		/// <summary>
		/// Pages are numbered from 1. OnNextPage and OnPrevPage derive the row offset from this
		/// number before they change it.
		/// </summary>
		private int _currentPage = 1;
		/// <summary>
		/// Kept at 1 or more, because UpdateRecordCount turns a computed 0 into 1.
		/// </summary>
		private int _numberOfPages = 1;
		/// <summary>
		/// Default page size of 50 rows.
		/// </summary>
		private int _selectedRecord = 50;
		/// <summary>
		/// All four navigation flags start false, and the paging reset in UpdateRecordCount
		/// computes them for the first time.
		/// </summary>
		private bool _isFirstPage = false;
		private bool _isPrevPage = false;
		private bool _isNextPage = false;
		private bool _isLastPage = false;
		/// <summary>
		/// Read once in the constructor. Rows added or deleted afterwards do not change it, so the
		/// page count can drift from the table.
		/// </summary>
		private int TotalRecords = 0;
		/// <summary>
		/// Zero-based offset of the first row on the current page. It is passed to GetDataFromTable
		/// together with the page size.
		/// </summary>
		private int RecordStartFrom = 0;
		/// <summary>
		/// Starts Visible. The first UpdateRecordCount sets it from the page count.
		/// </summary>
		private Visibility _showPaging = Visibility.Visible;
		/// <summary>
		/// The grid stays hidden and the progress ring stays on until the first load succeeds.
		/// </summary>
		private Visibility _showGrid = Visibility.Hidden;
		/// <summary>
		/// Starts true so the progress ring shows before the first load begins.
		/// </summary>
		private bool _isPrgRing = true;
		/// <summary>
		/// Captured once when the model is built, and the 'as' cast gives null when the main window
		/// is not a MetroWindow. Both error message dialogs use this field as their owner, while
		/// the child windows in OnContextMenu read MainWindow again each time.
		/// </summary>
		private readonly MetroWindow MetroWindow = Application.Current.MainWindow as MetroWindow;
		/// <summary>
		/// Starts at -1, so the context menu does nothing until a row has been selected.
		/// </summary>
		private int _selIndex = -1;

		/// <summary>
		/// Builds the empty collection and the commands but loads no rows. The first page arrives
		/// later through FormLoaded.
		/// </summary>
		public ViewData_Dlg()
		{
			// Created before any command exists, since every handler reads or writes ListData.
			ListData = new ObservableCollection<CustomTable>();
			FormLoaded = new RelayCommand(OnFormLoaded);
			// Reading drawData here fixes the caption for this instance. LoadData and the row
			// actions read the static field again each time, so they follow any later change to
			// drawData while this caption does not.
			ViewResource = drawData.TableName;
			// Each paging handler ignores its command parameter and reads CurrentPage,
			// NumberOfPages and SelectedRecord at the moment it runs.
			FirstPageCmd = new RelayCommand(OnFirstPage);
			PrevPageCmd = new RelayCommand(OnPrevPage);
			NextPageCmd = new RelayCommand(OnNextPage);
			LastPageCmd = new RelayCommand(OnLastPage);
			// Requires drawData to be set. Otherwise this line and the ViewResource line above
			// throw.
			TotalRecords = DrawTable.GetTotalRow(drawData.TableName);
			// Wired to OnContextMenu, and the string it carries selects the action.
			ContextMenuCmd = new RelayCommand<string>(OnContextMenu);
		}

		/// <summary>
		/// Raised by the edit dialog after a save. The sender carries the edited values.
		/// </summary>
		private void OnUpdateHandler(object sender, EventArgs e)
		{
			// SelIndex must still point at the row that was opened for editing. If the selection
			// changed meanwhile, another row gets the values.
			var o = sender as CustomTable;
			// Copies the fifty data columns from the saved object onto the existing row object. Id
			// and No are left unchanged, so the row keeps its database key and its number on the
			// page. If sender is not a CustomTable, o is null and this first read throws.
			ListData[SelIndex].ColName1 = o.ColName1;
			ListData[SelIndex].ColName2 = o.ColName2;
			ListData[SelIndex].ColName3 = o.ColName3;
			ListData[SelIndex].ColName4 = o.ColName4;
			ListData[SelIndex].ColName5 = o.ColName5;
			ListData[SelIndex].ColName6 = o.ColName6;
			ListData[SelIndex].ColName7 = o.ColName7;
			ListData[SelIndex].ColName8 = o.ColName8;
			ListData[SelIndex].ColName9 = o.ColName9;
			ListData[SelIndex].ColName10 = o.ColName10;
			ListData[SelIndex].ColName11 = o.ColName11;
			ListData[SelIndex].ColName12 = o.ColName12;
			ListData[SelIndex].ColName13 = o.ColName13;
			ListData[SelIndex].ColName14 = o.ColName14;
			ListData[SelIndex].ColName15 = o.ColName15;
			ListData[SelIndex].ColName16 = o.ColName16;
			ListData[SelIndex].ColName17 = o.ColName17;
			ListData[SelIndex].ColName18 = o.ColName18;
			ListData[SelIndex].ColName19 = o.ColName19;
			ListData[SelIndex].ColName20 = o.ColName20;
			ListData[SelIndex].ColName21 = o.ColName21;
			ListData[SelIndex].ColName22 = o.ColName22;
			ListData[SelIndex].ColName23 = o.ColName23;
			ListData[SelIndex].ColName24 = o.ColName24;
			ListData[SelIndex].ColName25 = o.ColName25;
			ListData[SelIndex].ColName26 = o.ColName26;
			ListData[SelIndex].ColName27 = o.ColName27;
			ListData[SelIndex].ColName28 = o.ColName28;
			ListData[SelIndex].ColName29 = o.ColName29;
			ListData[SelIndex].ColName30 = o.ColName30;
			ListData[SelIndex].ColName31 = o.ColName31;
			ListData[SelIndex].ColName32 = o.ColName32;
			ListData[SelIndex].ColName33 = o.ColName33;
			ListData[SelIndex].ColName34 = o.ColName34;
			ListData[SelIndex].ColName35 = o.ColName35;
			ListData[SelIndex].ColName36 = o.ColName36;
			ListData[SelIndex].ColName37 = o.ColName37;
			ListData[SelIndex].ColName38 = o.ColName38;
			ListData[SelIndex].ColName39 = o.ColName39;
			ListData[SelIndex].ColName40 = o.ColName40;
			ListData[SelIndex].ColName41 = o.ColName41;
			ListData[SelIndex].ColName42 = o.ColName42;
			ListData[SelIndex].ColName43 = o.ColName43;
			ListData[SelIndex].ColName44 = o.ColName44;
			ListData[SelIndex].ColName45 = o.ColName45;
			ListData[SelIndex].ColName46 = o.ColName46;
			ListData[SelIndex].ColName47 = o.ColName47;
			ListData[SelIndex].ColName48 = o.ColName48;
			ListData[SelIndex].ColName49 = o.ColName49;
			// Nothing in this handler writes to the table. It changes only the object held in
			// ListData.
			ListData[SelIndex].ColName50 = o.ColName50;
		}

		/// <summary>
		/// Raised by the confirm dialog once the user accepts deletion of the selected row.
		/// </summary>
		private async void OnDeleteHandler(object sender, EventArgs e)
		{
			// Uses the Id of the row at SelIndex and the table named by drawData, both read when
			// the event fires and not when the menu was opened.
			var res = CustomTable.Delete(ListData[SelIndex].Id, drawData.TableName);
			// An empty result from Delete means success. Any other text is an error message and is
			// shown to the user as is.
			if (string.IsNullOrEmpty(res))
			{
				// The row leaves only the current page. TotalRecords and the page count are not
				// recalculated here.
				ListData.RemoveAt(SelIndex);
				// Rows below the removed one move up by one index. Their No values are not
				// renumbered, so the page shows a gap in the numbering until the next reload.
				return;
			}
			// Settings for the error popup: one localized close button and the accented color
			// scheme.
			var mySettings = new MetroDialogSettings()
			{
				AffirmativeButtonText = Func.Lang("close"),
				ColorScheme = MetroDialogColorScheme.Accented
			};
			// Shows the text returned by Delete. The row stays in ListData, because RemoveAt runs
			// only on the success path.
			await DialogManager.ShowMessageAsync(MetroWindow, Func.Lang("error"), res, MessageDialogStyle.Affirmative, mySettings);
		}

		/// <summary>
		/// Handles the row context menu. "DUP" duplicates the selected row, "DEL" asks for
		/// confirmation and then deletes it, and "EDI" opens the edit dialog. Any other value, or
		/// no selected row, does nothing.
		/// </summary>
		private async void OnContextMenu(string p)
		{
			// Checked first so that no metadata query runs and no ListData index is read when
			// nothing is selected.
			if (SelIndex < 0)
				return;

			// The table's metadata row. Its ColsAndDataType field holds a JSON list of column
			// names and types.
			DataTable dt = DrawTable.ReadTable(drawData.DrawId);
			// Duplication needs the column list, so it does nothing when no metadata row exists.
			if (p.Equals("DUP") && dt.Rows.Count > 0)
			{
				// Collects the column names in the order they appear in the metadata list.
				List<string> lstCols = new List<string>();
				// Only the first metadata row is used. Its JSON text becomes a list of DrawTable
				// entries, the same shape that LoadData reads from drawData.ColsAndDataType.
				var ocDt = JsonConvert.DeserializeObject<ObservableCollection<DrawTable>>(dt.Rows[0]["ColsAndDataType"].ToString());
				foreach (var _dt in ocDt)
				{
					// Only ColsName is taken from each entry, since the type is not needed for
					// copying.
					lstCols.Add(_dt.ColsName);
				}
				// The column names tell DuplicateRow which columns to copy. A returned id of 0 or
				// less means nothing was inserted, and the grid is left untouched.
				var id = CustomTable.DuplicateRow(ListData[SelIndex].Id, drawData.TableName, lstCols);
				// The copy gets the new Id but the source's No, so two rows on the page show the
				// same number until the next reload.
				if (id > 0)
				{
					// The copy goes directly below its source. The initializer reads
					// ListData[SelIndex] before Insert runs, so it copies the source row and not a
					// shifted one.
					ListData.Insert(SelIndex + 1, new CustomTable
					{
						Id = id,
						No = ListData[SelIndex].No,
						ColName1 = ListData[SelIndex].ColName1,
						ColName2 = ListData[SelIndex].ColName2,
						ColName3 = ListData[SelIndex].ColName3,
						ColName4 = ListData[SelIndex].ColName4,
						ColName5 = ListData[SelIndex].ColName5,
						ColName6 = ListData[SelIndex].ColName6,
						ColName7 = ListData[SelIndex].ColName7,
						ColName8 = ListData[SelIndex].ColName8,
						ColName9 = ListData[SelIndex].ColName9,
						ColName10 = ListData[SelIndex].ColName10,
						ColName11 = ListData[SelIndex].ColName11,
						ColName12 = ListData[SelIndex].ColName12,
						ColName13 = ListData[SelIndex].ColName13,
						ColName14 = ListData[SelIndex].ColName14,
						ColName15 = ListData[SelIndex].ColName15,
						ColName16 = ListData[SelIndex].ColName16,
						ColName17 = ListData[SelIndex].ColName17,
						ColName18 = ListData[SelIndex].ColName18,
						ColName19 = ListData[SelIndex].ColName19,
						ColName20 = ListData[SelIndex].ColName20,
						ColName21 = ListData[SelIndex].ColName21,
						ColName22 = ListData[SelIndex].ColName22,
						ColName23 = ListData[SelIndex].ColName23,
						ColName24 = ListData[SelIndex].ColName24,
						ColName25 = ListData[SelIndex].ColName25,
						ColName26 = ListData[SelIndex].ColName26,
						ColName27 = ListData[SelIndex].ColName27,
						ColName28 = ListData[SelIndex].ColName28,
						ColName29 = ListData[SelIndex].ColName29,
						ColName30 = ListData[SelIndex].ColName30,
						ColName31 = ListData[SelIndex].ColName31,
						ColName32 = ListData[SelIndex].ColName32,
						ColName33 = ListData[SelIndex].ColName33,
						ColName34 = ListData[SelIndex].ColName34,
						ColName35 = ListData[SelIndex].ColName35,
						ColName36 = ListData[SelIndex].ColName36,
						ColName37 = ListData[SelIndex].ColName37,
						ColName38 = ListData[SelIndex].ColName38,
						ColName39 = ListData[SelIndex].ColName39,
						ColName40 = ListData[SelIndex].ColName40,
						ColName41 = ListData[SelIndex].ColName41,
						ColName42 = ListData[SelIndex].ColName42,
						ColName43 = ListData[SelIndex].ColName43,
						ColName44 = ListData[SelIndex].ColName44,
						ColName45 = ListData[SelIndex].ColName45,
						ColName46 = ListData[SelIndex].ColName46,
						ColName47 = ListData[SelIndex].ColName47,
						ColName48 = ListData[SelIndex].ColName48,
						ColName49 = ListData[SelIndex].ColName49,
						ColName50 = ListData[SelIndex].ColName50,
					});
					// Moves the selection onto the new copy, which now sits at SelIndex + 1.
					SelIndex++;
				}
			}
			else if (p.Equals("DEL"))
			{
				// Static inputs for the confirm dialog. They are set before the Confirm window is
				// created below.
				Confirm_Dl.IsDelRecord = true;
				// Localized confirmation text, looked up by key.
				Confirm_Dl.Msg = Func.Lang("want_to_del");
				// Removing the handler and then clearing the static field leaves exactly one
				// subscriber. Without this, every open of the menu would add another handler and
				// one confirmation would delete several times.
				if (Confirm_Dl.DelRecordEventHandler != null)
				{
					Confirm_Dl.DelRecordEventHandler -= OnDeleteHandler;
					// Assigning null drops every subscriber. Because the field is static, that
					// includes handlers left by earlier instances of this class.
					Confirm_Dl.DelRecordEventHandler = null;
				}
				// The handler is bound to this instance, so the later delete acts on this model's
				// ListData and SelIndex.
				Confirm_Dl.DelRecordEventHandler += OnDeleteHandler;
				// Only shows the dialog. The delete itself runs in OnDeleteHandler when the dialog
				// raises DelRecordEventHandler.
				await ChildWindowManager.ShowChildWindowAsync(Application.Current.MainWindow as MetroWindow, new Confirm(), ChildWindowManager.OverlayFillBehavior.FullWindow);
			}
			else if (p.Equals("EDI"))
			{
				// The edit dialog reads its inputs from static fields, so these must be set before
				// the child window is created.
				EditRecord_Dlg.tblName = drawData.TableName;
				// CustomTable is a reference type, since it is used with 'as', so the dialog
				// receives the grid's own row object and not a copy.
				EditRecord_Dlg.customTable = ListData[SelIndex];
				// Without a metadata row, ocdt keeps whatever value an earlier edit left in it.
				if (dt.Rows.Count > 0)
				{
					// Column names and types for the edit dialog, taken from the first metadata
					// row.
					EditRecord_Dlg.ocdt = JsonConvert.DeserializeObject<ObservableCollection<DrawTable>>(dt.Rows[0]["ColsAndDataType"].ToString());
				}
				// Same single-subscriber reset as for deletion, so one save applies the update
				// only once.
				if (EditRecord_Dlg.EditEventHandler != null)
				{
					EditRecord_Dlg.EditEventHandler -= OnUpdateHandler;
					// Same reset as on the delete path. Clearing the static delegate also removes
					// handlers that other instances attached.
					EditRecord_Dlg.EditEventHandler = null;
				}
				// When the dialog raises this event, OnUpdateHandler copies the saved values into
				// ListData[SelIndex].
				EditRecord_Dlg.EditEventHandler += OnUpdateHandler;
				// The main window is read again here instead of through the MetroWindow field.
				await ChildWindowManager.ShowChildWindowAsync(Application.Current.MainWindow as MetroWindow, new EditRecord(), ChildWindowManager.OverlayFillBehavior.FullWindow);
			}
		}

		/// <summary>
		/// First/Prev are enabled on any page after the first, and Next/Last on any page before the
		/// last. With a single page all four are disabled.
		/// </summary>
		private void UpdateEnableState()
        {
			// Example with 3 pages: page 1 enables only Next and Last, page 2 enables all four,
			// and page 3 enables only First and Prev.
			IsFirstPage = CurrentPage > 1;
			IsPrevPage = CurrentPage > 1;
			// The test is a strict less-than, so a CurrentPage equal to or above NumberOfPages
			// disables Next and Last.
			IsNextPage = CurrentPage < NumberOfPages;
			IsLastPage = CurrentPage < NumberOfPages;
		}

		/// <summary>
		/// Recomputes paging after a page-size change or on first load, then reloads from the first
		/// row.
		/// </summary>
		private void UpdateRecordCount()
        {
			// Reset before UpdateCollection runs, because LoadData reads this offset. Without the
			// reset, a page-size change would keep the previous page's start row.
			RecordStartFrom = 0;
			// Example: 120 rows at 50 per page gives ceil(2.4) = 3 pages. A size of 0 would give
			// Infinity or NaN before the int cast.
			NumberOfPages = (int)Math.Ceiling((double)TotalRecords / SelectedRecord);
			// An empty table yields 0 pages. That is clamped to 1 so the "page 1 of N" display
			// stays meaningful.
			NumberOfPages = NumberOfPages == 0 ? 1 : NumberOfPages;
			// Set after NumberOfPages so that the flags its setter computes use the new page
			// count.
			CurrentPage = 1;
			// The paging bar is shown only when there is more than one page.
			ShowPaging = NumberOfPages <= 1 ? Visibility.Collapsed : Visibility.Visible;
			// Both setters above have already run this, and the extra call produces the same
			// values.
			UpdateEnableState();
			// UpdateCollection is async void, so this method returns before the page has loaded.
			UpdateCollection();
		}

		private void OnLastPage(object obj)
		{
			// Example: 3 pages of 50 rows start the last page at offset 100.
			RecordStartFrom = SelectedRecord * (NumberOfPages - 1);
			// The setter recomputes the flags, which disables Next and Last.
			CurrentPage = NumberOfPages;
			// Starts the reload, which reads the RecordStartFrom value set two lines above.
			UpdateCollection();
			// Repeats what the CurrentPage setter already did. Its place relative to the reload
			// does not matter, because UpdateCollection does not read the flags.
			UpdateEnableState();
		}

		private void OnNextPage(object obj)
		{
			// The offset is computed from the page number before the increment. Page 2 at 50 rows
			// gives offset 100, which is the start of page 3.
			RecordStartFrom = CurrentPage * SelectedRecord;
			// The setter recomputes the flags for the new page.
			CurrentPage++;
			// Loads the page whose offset was computed from the old page number.
			UpdateCollection();
			UpdateEnableState();
		}

		/// <summary>
		/// Computes the offset from the page number before it is decremented, which is why the
		/// offset line comes first.
		/// </summary>
		private void OnPrevPage(object obj)
		{
			// Example: moving from page 3 at 50 rows gives (3 - 2) * 50 = 50, the start of page 2.
			RecordStartFrom = (CurrentPage - 2) * SelectedRecord;
			// Example: leaving page 2 gives page 1 with an offset of (2 - 2) * 50 = 0.
			CurrentPage--;
			UpdateCollection();
			UpdateEnableState();
		}

		/// <summary>
		/// Same reset as UpdateRecordCount but without recomputing the page count, so NumberOfPages
		/// and ShowPaging keep their values.
		/// </summary>
		private void OnFirstPage(object obj)
		{
			RecordStartFrom = 0;
			CurrentPage = 1;
			UpdateEnableState();
			// Reloads from offset 0 with the current page size.
			UpdateCollection();
		}

        /// <summary>
        /// Shows the busy state, loads the current page, and then either reveals the grid or shows
        /// the error. After an error, the ring stays on and the grid stays hidden.
        /// </summary>
        private async void UpdateCollection()
        {
            // The busy state goes on before the load starts, so the previous page's grid is hidden
            // while the new rows are fetched.
            IsPrgRing = true;
            ShowGrid = Visibility.Hidden;
            // LoadData runs on a pool thread but marshals all its work to the UI dispatcher. This
            // await only keeps the caller from blocking.
            String _res = await Task<string>.Factory.StartNew(() => LoadData());
            // A non-empty string from LoadData is the message of the exception it caught.
            if (!string.IsNullOrEmpty(_res))
            {
                // Same close-only, accented settings as in OnDeleteHandler.
                var mySettings = new MetroDialogSettings()
                {
                    AffirmativeButtonText = Func.Lang("close"),
                    ColorScheme = MetroDialogColorScheme.Accented
                };
                // After the user closes this dialog, the method ends with the ring still on and
                // the grid hidden. A later navigation or page-size change starts a new attempt.
                await DialogManager.ShowMessageAsync(MetroWindow, Func.Lang("error"), _res, MessageDialogStyle.Affirmative, mySettings);
            }
            else
            {
                // Success path: the ring goes off and the grid appears together, so the view
                // switches from one to the other.
                IsPrgRing = false;
                ShowGrid = Visibility.Visible;
            }
        }

        /// <summary>
        /// Replaces ListData with the rows of the current page, reformats DATE columns and shows as
        /// many grid columns as the table has. It returns an empty string on success or the
        /// exception message on failure.
        /// </summary>
        private string LoadData()
		{
			// UpdateCollection treats an empty string as success and tests it with IsNullOrEmpty.
			string ret = string.Empty;
			// Dispatcher.Invoke rethrows an exception from its delegate on the calling thread, so
			// a failure in the query, the JSON read or the formatting inside the lambda lands in
			// this catch.
			try
			{
				// Invoke blocks the pool thread until the delegate finishes. The query and every
				// change to ListData and the Column properties therefore run on the UI thread,
				// where WPF collection views require collection changes to happen.
				Application.Current.Dispatcher.Invoke(() =>
				{
					// The list is cleared before the query, so a failed query leaves the grid
					// empty.
					ListData.Clear();
					// Offset first, then page size. Both values are read inside the lambda, so
					// they are the ones current when the delegate runs on the UI thread.
					var dt = DrawTable.GetDataFromTable(drawData.TableName, new List<int>() { RecordStartFrom, SelectedRecord });
					// With no rows, nothing below runs: ListData stays empty, the Column flags
					// keep their old values, and LoadData still returns an empty string, so an
					// empty grid is shown.
					if (dt.Rows.Count > 0)
					{
						// Index into ListData of the row being formatted. It matches the row's
						// position because the list was cleared above.
						int i = 0;
						// One less than the column count of the result. This value is passed to
						// CustomTable and also picks how many grid columns become visible.
						int length = dt.Columns.Count - 1;
						// Type list in column order. Entry x applies to ColName(x + 1).
						var ocDataType = JsonConvert.DeserializeObject<ObservableCollection<DrawTable>>(drawData.ColsAndDataType);
						// Rows are added in the order the query returned them.
						foreach (DataRow dr in dt.Rows)
						{
							// No restarts at 1 on every page. It is the position within the page,
							// not within the table.
							ListData.Add(new CustomTable(dr, length) { No = i + 1 });
							// The loop bound is the length of the metadata type list, not the
							// number of result columns. Any column whose text does not parse as a
							// date is left as it is.
							for (var x = 0; x < ocDataType.Count; x++)
							{
								// The type name must match "DATE" exactly, because Equals is
								// case-sensitive.
								if (ocDataType[x].DataType.Equals("DATE"))
								{
									// This initial value is never used, because TryParse always
									// assigns its out parameter before the value is read.
									DateTime _dt = DateTime.Now;
									// Only the first 50 type entries map to a property. Later
									// entries fall to default and stay unformatted.
									switch (x)
									{
										case 0:
											// TryParse uses the current culture. An empty value, or
											// text it cannot parse, is shown as it is.
											if (!DateTime.TryParse(ListData[i].ColName1, out _dt)) break;
											// Gives the month without a leading zero, a two-digit
											// day and a four-digit year, separated by slashes.
											ListData[i].ColName1 = string.Format("{0:M/dd/yyyy}", _dt);
											// Leaves the switch, and the loop moves on to the next
											// type entry.
											break;
										// Each later case repeats the same parse-and-format step
										// for its own column: case n handles ColName(n + 1).
										case 1:
											if (!DateTime.TryParse(ListData[i].ColName2, out _dt)) break;
											// The '/' in this custom pattern is the current
											// culture's date separator, so some cultures show dots
											// or dashes instead of slashes.
											ListData[i].ColName2 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 2:
											if (!DateTime.TryParse(ListData[i].ColName3, out _dt)) break;
											ListData[i].ColName3 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 3:
											if (!DateTime.TryParse(ListData[i].ColName4, out _dt)) break;
											ListData[i].ColName4 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 4:
											if (!DateTime.TryParse(ListData[i].ColName5, out _dt)) break;
											ListData[i].ColName5 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 5:
											if (!DateTime.TryParse(ListData[i].ColName6, out _dt)) break;
											ListData[i].ColName6 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 6:
											if (!DateTime.TryParse(ListData[i].ColName7, out _dt)) break;
											ListData[i].ColName7 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 7:
											if (!DateTime.TryParse(ListData[i].ColName8, out _dt)) break;
											ListData[i].ColName8 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 8:
											if (!DateTime.TryParse(ListData[i].ColName9, out _dt)) break;
											ListData[i].ColName9 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 9:
											if (!DateTime.TryParse(ListData[i].ColName10, out _dt)) break;
											ListData[i].ColName10 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 10:
											if (!DateTime.TryParse(ListData[i].ColName11, out _dt)) break;
											ListData[i].ColName11 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 11:
											if (!DateTime.TryParse(ListData[i].ColName12, out _dt)) break;
											ListData[i].ColName12 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 12:
											if (!DateTime.TryParse(ListData[i].ColName13, out _dt)) break;
											ListData[i].ColName13 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 13:
											if (!DateTime.TryParse(ListData[i].ColName14, out _dt)) break;
											ListData[i].ColName14 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 14:
											if (!DateTime.TryParse(ListData[i].ColName15, out _dt)) break;
											ListData[i].ColName15 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 15:
											if (!DateTime.TryParse(ListData[i].ColName16, out _dt)) break;
											ListData[i].ColName16 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 16:
											if (!DateTime.TryParse(ListData[i].ColName17, out _dt)) break;
											ListData[i].ColName17 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 17:
											if (!DateTime.TryParse(ListData[i].ColName18, out _dt)) break;
											ListData[i].ColName18 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 18:
											if (!DateTime.TryParse(ListData[i].ColName19, out _dt)) break;
											ListData[i].ColName19 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 19:
											if (!DateTime.TryParse(ListData[i].ColName20, out _dt)) break;
											ListData[i].ColName20 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 20:
											if (!DateTime.TryParse(ListData[i].ColName21, out _dt)) break;
											ListData[i].ColName21 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 21:
											if (!DateTime.TryParse(ListData[i].ColName22, out _dt)) break;
											ListData[i].ColName22 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 22:
											if (!DateTime.TryParse(ListData[i].ColName23, out _dt)) break;
											ListData[i].ColName23 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 23:
											if (!DateTime.TryParse(ListData[i].ColName24, out _dt)) break;
											ListData[i].ColName24 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 24:
											if (!DateTime.TryParse(ListData[i].ColName25, out _dt)) break;
											ListData[i].ColName25 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 25:
											if (!DateTime.TryParse(ListData[i].ColName26, out _dt)) break;
											ListData[i].ColName26 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 26:
											if (!DateTime.TryParse(ListData[i].ColName27, out _dt)) break;
											ListData[i].ColName27 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 27:
											if (!DateTime.TryParse(ListData[i].ColName28, out _dt)) break;
											ListData[i].ColName28 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 28:
											if (!DateTime.TryParse(ListData[i].ColName29, out _dt)) break;
											ListData[i].ColName29 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 29:
											if (!DateTime.TryParse(ListData[i].ColName30, out _dt)) break;
											ListData[i].ColName30 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 30:
											if (!DateTime.TryParse(ListData[i].ColName31, out _dt)) break;
											ListData[i].ColName31 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 31:
											if (!DateTime.TryParse(ListData[i].ColName32, out _dt)) break;
											ListData[i].ColName32 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 32:
											if (!DateTime.TryParse(ListData[i].ColName33, out _dt)) break;
											ListData[i].ColName33 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 33:
											if (!DateTime.TryParse(ListData[i].ColName34, out _dt)) break;
											ListData[i].ColName34 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 34:
											if (!DateTime.TryParse(ListData[i].ColName35, out _dt)) break;
											ListData[i].ColName35 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 35:
											if (!DateTime.TryParse(ListData[i].ColName36, out _dt)) break;
											ListData[i].ColName36 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 36:
											if (!DateTime.TryParse(ListData[i].ColName37, out _dt)) break;
											ListData[i].ColName37 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 37:
											if (!DateTime.TryParse(ListData[i].ColName38, out _dt)) break;
											ListData[i].ColName38 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 38:
											if (!DateTime.TryParse(ListData[i].ColName39, out _dt)) break;
											ListData[i].ColName39 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 39:
											if (!DateTime.TryParse(ListData[i].ColName40, out _dt)) break;
											ListData[i].ColName40 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 40:
											if (!DateTime.TryParse(ListData[i].ColName41, out _dt)) break;
											ListData[i].ColName41 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 41:
											if (!DateTime.TryParse(ListData[i].ColName42, out _dt)) break;
											ListData[i].ColName42 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 42:
											if (!DateTime.TryParse(ListData[i].ColName43, out _dt)) break;
											ListData[i].ColName43 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 43:
											if (!DateTime.TryParse(ListData[i].ColName44, out _dt)) break;
											ListData[i].ColName44 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 44:
											if (!DateTime.TryParse(ListData[i].ColName45, out _dt)) break;
											ListData[i].ColName45 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 45:
											if (!DateTime.TryParse(ListData[i].ColName46, out _dt)) break;
											ListData[i].ColName46 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 46:
											if (!DateTime.TryParse(ListData[i].ColName47, out _dt)) break;
											ListData[i].ColName47 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 47:
											if (!DateTime.TryParse(ListData[i].ColName48, out _dt)) break;
											ListData[i].ColName48 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 48:
											if (!DateTime.TryParse(ListData[i].ColName49, out _dt)) break;
											ListData[i].ColName49 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										case 49:
											if (!DateTime.TryParse(ListData[i].ColName50, out _dt)) break;
											// Case 49 reaches ColName50, the last property, and
											// that is where the cases end.
											ListData[i].ColName50 = string.Format("{0:M/dd/yyyy}", _dt);
											break;
										default:
											break;
									}
								}
							}
							// Advanced only after the per-column formatting, because ListData[i]
							// must still refer to the row just added.
							i++;
						}

						// Columns are only ever switched to Visible here, never back to Collapsed.
						// Reloading a table with fewer columns leaves the extra ones showing.
						switch (Math.Min(length, 50))
						{
							// Example: a result with 6 columns gives length 5, so case 5 below
							// makes Column1 to Column5 visible. A result with 3 columns gives
							// length 2 and this case.
							case 2:
								Column1 = Column2 = Visibility.Visible;
								break;
							case 3:
								Column1 = Column2 = Column3 = Visibility.Visible;
								break;
							case 4:
								Column1 = Column2 = Column3 = Column4 = Visibility.Visible;
								break;
							case 5:
								Column1 = Column2 = Column3 = Column4 = Column5 = Visibility.Visible;
								break;
							case 6:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Visibility.Visible;
								break;
							case 7:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Visibility.Visible;
								break;
							case 8:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Visibility.Visible;
								break;
							case 9:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Visibility.Visible;
								break;
							case 10:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Visibility.Visible;
								break;
							case 11:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Visibility.Visible;
								break;
							case 12:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Visibility.Visible;
								break;
							case 13:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Visibility.Visible;
								break;
							case 14:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Visibility.Visible;
								break;
							case 15:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Visibility.Visible;
								break;
							case 16:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Visibility.Visible;
								break;
							case 17:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Visibility.Visible;
								break;
							case 18:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Visibility.Visible;
                                break;
							case 19:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Visibility.Visible;
                                break;
							case 20:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Visibility.Visible;
                                break;
							case 21:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Visibility.Visible;
								Column21 = Visibility.Visible;
								break;
							case 22:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Visibility.Visible;
								Column22 = Visibility.Visible;
								break;
							case 23:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Column23 = Visibility.Visible;
								Column23 = Visibility.Visible;
								break;
							case 24:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Column23 = Column24 = Visibility.Visible;
								Column24 = Visibility.Visible;
								break;
							case 25:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Column23 = Column24 = Column25 = Visibility.Visible;
								Column25 = Visibility.Visible;
								break;
							case 26:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Visibility.Visible;
								Column26 = Visibility.Visible;
								break;
							case 27:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Visibility.Visible;
								Column27 = Visibility.Visible;
								break;
							case 28:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Visibility.Visible;
								Column28 = Visibility.Visible;
								break;
							case 29:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Visibility.Visible;
								Column29 = Visibility.Visible;
								break;
							case 30:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Visibility.Visible;
								Column30 = Visibility.Visible;
								break;
							case 31:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Visibility.Visible;
								Column31 = Visibility.Visible;
								break;
							case 32:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Visibility.Visible;
								Column32 = Visibility.Visible;
								break;
							case 33:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Visibility.Visible;
								Column33 = Visibility.Visible;
								break;
							case 34:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Visibility.Visible;
								Column34 = Visibility.Visible;
								break;
							case 35:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Visibility.Visible;
								Column35 = Visibility.Visible;
								break;
							case 36:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Visibility.Visible;
								Column36 = Visibility.Visible;
                                break;
							case 37:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Column37 = Visibility.Visible;
								Column37 = Visibility.Visible;
                                break;
							case 38:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Column37 = Column38 = Visibility.Visible;
								Column38 = Visibility.Visible;
                                break;
							case 39:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Column37 = Column38 = Column39 = Visibility.Visible;
								Column39 = Visibility.Visible;
                                break;
							case 40:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Column37 = Column38 = Column39 = Column40 = Visibility.Visible;
								Column40 = Visibility.Visible;
                                break;
							case 41:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Column37 = Column38 = Column39 = Column40 = Column41 = Visibility.Visible;
								Column41 = Visibility.Visible;
								break;
							case 42:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Column37 = Column38 = Column39 = Column40 = Column41 = Column42 = Visibility.Visible;
								Column42 = Visibility.Visible;
								break;
							case 43:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Column37 = Column38 = Column39 = Column40 = Column41 = Column42 = Column43 = Visibility.Visible;
								Column43 = Visibility.Visible;
								break;
							case 44:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Column37 = Column38 = Column39 = Column40 = Column41 = Column42 = Column43 = Column44 = Visibility.Visible;
								Column44 = Visibility.Visible;
								break;
							case 45:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Column37 = Column38 = Column39 = Column40 = Column41 = Column42 = Column43 = Column44 = Column45 = Visibility.Visible;
								Column45 = Visibility.Visible;
								break;
							case 46:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Column37 = Column38 = Column39 = Column40 = Column41 = Column42 = Column43 = Column44 = Column45 = Column46 = Visibility.Visible;
								Column46 = Visibility.Visible;
								break;
							case 47:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Column37 = Column38 = Column39 = Column40 = Column41 = Column42 = Column43 = Column44 = Column45 = Column46 = Column47 = Visibility.Visible;
								Column47 = Visibility.Visible;
								break;
							case 48:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Column37 = Column38 = Column39 = Column40 = Column41 = Column42 = Column43 = Column44 = Column45 = Column46 = Column47 = Column48 = Visibility.Visible;
								Column48 = Visibility.Visible;
								break;
							case 49:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Column37 = Column38 = Column39 = Column40 = Column41 = Column42 = Column43 = Column44 = Column45 = Column46 = Column47 = Column48 = Column49 = Visibility.Visible;
								Column49 = Visibility.Visible;
								break;
							case 50:
								Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Column37 = Column38 = Column39 = Column40 = Column41 = Column42 = Column43 = Column44 = Column45 = Column46 = Column47 = Column48 = Column49 = Column50 = Visibility.Visible;
								Column50 = Visibility.Visible;
								break;
							// Covers a length of 0 or 1; a length above 50 shows the first 50 columns.
							default:
								Column1 = Visibility.Visible;
								break;
						}
					}
				});
			}
			catch (Exception ex)
			{
				// Only the message reaches the user. The exception itself is not kept.
				ret = ex.Message;
			}
			// Returned after Invoke has finished, so ListData and the Column flags already hold
			// the new page, or the failure message has been stored.
			return ret;
		}

        /// <summary>
        /// Runs when the view has loaded and performs the first page load through the paging reset.
        /// </summary>
        private void OnFormLoaded(object o)
		{
			// Every execution of FormLoaded resets to page 1 and reloads, using the page size
			// currently in SelectedRecord.
			UpdateRecordCount();
		}
	}
}
