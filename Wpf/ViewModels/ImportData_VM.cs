/*
 * Runs the import screen. Picking a file sets Kind from its extension, ReadFile guesses the
 * parsing options (the text delimiter, the XML node and layout, the JSON shape, or the Excel
 * sheets), and ReadColumns turns a first row into DrawTable columns through MakeColumns. RunImport
 * then copies the file into Env.PathSource, stores the options in DrawData.Delimiter and the
 * columns as JSON, and runs one of the Func importers on a worker task that shares cts with
 * CancelCmd. LoadImports pages through the saved imports. The view, script, relaunch and delete
 * commands act on SelectedImport through child dialogs whose static fields are set before each
 * dialog opens.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Xml;
using DatabaseLibrary;
using ExcelDataReader;
using MahApps.Metro.Controls;
using MahApps.Metro.SimpleChildWindow;
using Microsoft.VisualBasic.FileIO;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Wpf.Core;
using Wpf.Helper;
using Wpf.Models;
using Wpf.ViewModels.Dialog;
using Wpf.Views.Dialog;
using static Wpf.Helper.Env;

namespace Wpf.ViewModels
{
    /// <summary>
    /// The import screen: reads a file's columns, imports it into a new table, and lists the past
    /// imports with what can be done on each.
    /// </summary>
    public class ImportData_VM : ObservableObject, IRequestFocus
    {
        /// <summary>
        /// Carries the name of the property whose input should get the focus; IsOther raises it
        /// when it turns on.
        /// </summary>
        public event EventHandler<FocusRequestedEventArgs> FocusRequested;

        private string _filePath = string.Empty;
        private string _kind = string.Empty;
        /// <summary>
        /// Index into StrDelimiters; ReadFile fills it with an index from PossibleDelimiters, which
        /// works because the two lists keep the same order.
        /// </summary>
        private int _selectedDelimiter = 0;
        private bool _isOther = false;
        private string _otherDelimiter = string.Empty;
        private bool _headerColumn = true;
        private ExcelSheet _selectedSheet;
        private string _nodeName = string.Empty;
        private string _xmlOption = "Node";
        private string _jsonType = string.Empty;
        /// <summary>
        /// Starts as OptsJson.None, which is not one of JsonOptions; ReadFile sets a real option
        /// when the root is an object or an array.
        /// </summary>
        private OptsJson _jsonOption = OptsJson.None;
        private string _propName = string.Empty;
        private string _message = string.Empty;
        private bool _isBusy = false;
        private DrawData _selectedImport;
        private int _currentPage = 1;
        private int _numberOfPages = 1;
        /// <summary>
        /// The whole workbook as ReadSheets loaded it; RunImport takes each checked sheet's
        /// DataTable from here, so the file is not read again at import time.
        /// </summary>
        private DataSet excelData;
        /// <summary>
        /// Column lists keyed by sheet name; SelectedSheet hands the same collection to ListColumn,
        /// so type edits in the grid reach the list that RunImport later reads for that sheet.
        /// </summary>
        private readonly Dictionary<string, ObservableCollection<DrawTable>> sheetColumns = new Dictionary<string, ObservableCollection<DrawTable>>();
        /// <summary>
        /// Replaced at the start of each RunImport; CancelCmd cancels whichever source the running
        /// import holds.
        /// </summary>
        private CancellationTokenSource cts = new CancellationTokenSource();

        public string FilePath { get => _filePath; set { _filePath = value; OnPropertyChanged(); } }
        /// <summary>
        /// The kind of the chosen file: "TEXT", or the Env.FileType name.
        /// </summary>
        public string Kind { get => _kind; set { _kind = value; OnPropertyChanged(); OnPropertyChanged(nameof(IsText)); OnPropertyChanged(nameof(IsExcel)); OnPropertyChanged(nameof(IsXml)); OnPropertyChanged(nameof(IsJson)); } }
        public bool IsText => Kind == "TEXT";
        /// <summary>
        /// Both Excel kinds share this flag; ReadSheets picks the reader by checking for XLSX.
        /// </summary>
        public bool IsExcel => Kind == FileType.XLS.ToString() || Kind == FileType.XLSX.ToString();
        public bool IsXml => Kind == FileType.XML.ToString();
        public bool IsJson => Kind == FileType.JSON.ToString();

        /// <summary>
        /// Index into Env.StrDelimiters.
        /// </summary>
        public int SelectedDelimiter { get => _selectedDelimiter; set { _selectedDelimiter = value; OnPropertyChanged(); } }
        public bool IsOther
        {
            get => _isOther;
            set
            {
                _isOther = value;
                OnPropertyChanged();
                // Only switching it on asks for the focus, so the typed delimiter can be entered
                // at once.
                if (value)
                {
                    FocusRequested?.Invoke(this, new FocusRequestedEventArgs(nameof(IsOther)));
                }
            }
        }
        public string OtherDelimiter { get => _otherDelimiter; set { _otherDelimiter = value; OnPropertyChanged(); } }
        public bool HeaderColumn { get => _headerColumn; set { _headerColumn = value; OnPropertyChanged(); } }
        public ObservableCollection<ExcelSheet> Sheets { get; } = new ObservableCollection<ExcelSheet>();
        public ExcelSheet SelectedSheet
        {
            get => _selectedSheet;
            set
            {
                _selectedSheet = value;
                OnPropertyChanged();
                // Skips null, which the view can send after Sheets is cleared, and names with no
                // stored columns; ListColumn then keeps its current list.
                if (value != null && sheetColumns.ContainsKey(value.SheetName))
                {
                    ListColumn = sheetColumns[value.SheetName];
                }
            }
        }
        public string NodeName { get => _nodeName; set { _nodeName = value; OnPropertyChanged(); } }
        public List<string> XmlOptions { get; } = new List<string>() { "Attribute", "Node", "Row" };
        public string XmlOption { get => _xmlOption; set { _xmlOption = value; OnPropertyChanged(); } }
        public string JsonType { get => _jsonType; set { _jsonType = value; OnPropertyChanged(); } }
        public List<OptsJson> JsonOptions { get; } = new List<OptsJson>() { OptsJson.Sel, OptsJson.Prop, OptsJson.Val, OptsJson.Obj, OptsJson.Arr, OptsJson.Att };
        public OptsJson JsonOption { get => _jsonOption; set { _jsonOption = value; OnPropertyChanged(); } }
        public string PropName { get => _propName; set { _propName = value; OnPropertyChanged(); } }

        /// <summary>
        /// All SQLType values, offered as the choices of each column's type.
        /// </summary>
        public static Array SqlTypes { get; } = Enum.GetValues(typeof(SQLType));

        private ObservableCollection<DrawTable> _listColumn = new ObservableCollection<DrawTable>();
        /// <summary>
        /// The columns read from the file; the user may change a type before the import.
        /// </summary>
        public ObservableCollection<DrawTable> ListColumn { get => _listColumn; set { _listColumn = value; OnPropertyChanged(); } }

        public string Message { get => _message; set { _message = value; OnPropertyChanged(); } }
        public bool IsBusy { get => _isBusy; set { _isBusy = value; OnPropertyChanged(); } }

        public ObservableCollection<DrawData> Imports { get; } = new ObservableCollection<DrawData>();
        public DrawData SelectedImport { get => _selectedImport; set { _selectedImport = value; OnPropertyChanged(); } }
        /// <summary>
        /// Rows per page; page 3 starts at offset (3 - 1) * 20 = 40.
        /// </summary>
        public int PageSize { get; set; } = 20;
        public int CurrentPage { get => _currentPage; set { _currentPage = value; OnPropertyChanged(); } }
        public int NumberOfPages { get => _numberOfPages; set { _numberOfPages = value; OnPropertyChanged(); } }

        public RelayCommand BrowseCmd { get; private set; }
        public RelayCommand ReadCmd { get; private set; }
        public RelayCommand ImportCmd { get; private set; }
        public RelayCommand CancelCmd { get; private set; }
        public RelayCommand RefreshCmd { get; private set; }
        public RelayCommand PrevPageCmd { get; private set; }
        public RelayCommand NextPageCmd { get; private set; }
        public RelayCommand ViewCmd { get; private set; }
        public RelayCommand ScriptCmd { get; private set; }
        public RelayCommand RelaunchCmd { get; private set; }
        public RelayCommand DeleteCmd { get; private set; }

        public ImportData_VM()
        {
            BrowseCmd = new RelayCommand(OnBrowse);
            // Reads the columns again with options the user changed, without detecting the options
            // anew.
            ReadCmd = new RelayCommand(o => ShowMessage(ReadColumns(), string.Empty));
            ImportCmd = new RelayCommand(OnImport);
            CancelCmd = new RelayCommand(o => cts.Cancel());
            RefreshCmd = new RelayCommand(o => LoadImports());
            // The paging commands stay inside 1..NumberOfPages and reload the page after each
            // move.
            PrevPageCmd = new RelayCommand(o => { if (CurrentPage > 1) { CurrentPage--; LoadImports(); } });
            NextPageCmd = new RelayCommand(o => { if (CurrentPage < NumberOfPages) { CurrentPage++; LoadImports(); } });
            ViewCmd = new RelayCommand(OnView);
            ScriptCmd = new RelayCommand(OnScript);
            RelaunchCmd = new RelayCommand(OnRelaunch);
            DeleteCmd = new RelayCommand(OnDelete);
            // A relaunch ends after its command returns: the list and the message follow it.
            ConnectDb_VM.StaticPropertyChanged += (s, e) => { Message = ConnectDb_VM.RelaunchMsg; LoadImports(); };
            // Lists nothing when no connection is open, because LoadImports returns early.
            LoadImports();
        }

        /// <summary>
        /// Shows the program's string for a key, or the text itself when it is no key; an empty
        /// result shows the success string.
        /// </summary>
        private void ShowMessage(string result, string successKey)
        {
            // For example, "file_not_found" becomes its translated text, while an exception
            // message has no translation and is shown unchanged when Lang returns empty.
            string text = Func.Lang(string.IsNullOrEmpty(result) ? successKey : result);
            Message = string.IsNullOrEmpty(text) ? result : text;
        }

        private void OnBrowse(object o)
        {
            // The first filter lists the extensions this screen handles; "All files" lets any
            // other file be read as delimited text.
            OpenFileDialog dialog = new OpenFileDialog()
            {
                Filter = "Data files|*.csv;*.txt;*.tsv;*.xml;*.json;*.xls;*.xlsx|All files|*.*"
            };
            if (dialog.ShowDialog() == true)
            {
                FilePath = dialog.FileName;
                ShowMessage(ReadFile(), string.Empty);
            }
        }

        /// <summary>
        /// Takes the kind from FilePath's extension, finds the delimiter, the sheets or the options,
        /// then reads the columns. Returns null, or the key of the program's message.
        /// </summary>
        public string ReadFile()
        {
            // "sales.xlsx" gives "XLSX" and a FileType kind; "sales.csv" gives "CSV", which is not
            // a FileType name, so the file counts as TEXT.
            string extension = Path.GetExtension(FilePath).TrimStart('.').ToUpper();
            Kind = Enum.GetNames(typeof(FileType)).Contains(extension) ? extension : "TEXT";
            // Clears the previous file's columns, sheets and workbook first, so nothing of it is
            // left when detection fails.
            ListColumn = new ObservableCollection<DrawTable>();
            Sheets.Clear();
            sheetColumns.Clear();
            excelData = null;
            try
            {
                if (IsText)
                {
                    char delimiter;
                    using (StreamReader reader = new StreamReader(FilePath))
                    {
                        // The reader is closed before TextFieldParser reopens the file later.
                        delimiter = Func.DetectDelimiter(reader, 10, PossibleDelimiters);
                    }
                    // A '\0' result is taken to mean that no candidate delimiter was found.
                    if (delimiter == '\0')
                    {
                        return "delimiter_not_parsed";
                    }
                    // Switches off the typed delimiter so that CurrentDelimiter uses the list; a
                    // detected '\t' gives index 4, and StrDelimiters[4] is the tab again.
                    IsOther = false;
                    SelectedDelimiter = PossibleDelimiters.IndexOf(delimiter);
                }
                else if (IsXml)
                {
                    XmlDocument document = new XmlDocument();
                    document.Load(FilePath);
                    // The first element under the root names the records; with <rows><row
                    // id="1"/></rows>, NodeName becomes "row".
                    XmlElement first = document.DocumentElement.ChildNodes.OfType<XmlElement>().FirstOrDefault();
                    NodeName = first?.Name ?? string.Empty;
                    XmlElement firstChild = first?.ChildNodes.OfType<XmlElement>().FirstOrDefault();
                    // Attributes with no child elements give Attribute; a first child that has
                    // child elements of its own gives Row; otherwise Node, as with
                    // <row><a>1</a></row>.
                    XmlOption = first != null && first.HasAttributes && firstChild == null ? "Attribute"
                        : firstChild != null && firstChild.ChildNodes.OfType<XmlElement>().Any() ? "Row" : "Node";
                }
                else if (IsJson)
                {
                    JToken root = JToken.Parse(File.ReadAllText(FilePath));
                    // Kept as the JToken type name, such as "Object" or "Array", and saved with
                    // the other JSON options.
                    JsonType = root.Type.ToString();
                    if (root is JObject obj)
                    {
                        // An object with an array property selects that property as Sel; without
                        // one, Prop keeps PropName empty.
                        JProperty array = obj.Properties().FirstOrDefault(p => p.Value is JArray);
                        JsonOption = array != null ? OptsJson.Sel : OptsJson.Prop;
                        PropName = array?.Name ?? string.Empty;
                    }
                    else if (root is JArray arr)
                    {
                        // An array of objects gives Att, an array of arrays gives Arr, and
                        // anything else, an empty array included, gives Val.
                        JsonOption = arr.FirstOrDefault() is JObject ? OptsJson.Att : arr.FirstOrDefault() is JArray ? OptsJson.Arr : OptsJson.Val;
                    }
                }
            }
            catch (Exception ex)
            {
                // A file that is not what its extension says is reported, not thrown.
                return ex.Message;
            }
            // Detection only sets the options; the columns are always read with them afterwards.
            return ReadColumns();
        }

        /// <summary>
        /// Reads the column names and the first values with the current options; each column gets
        /// the type that Func.ParseDataType gives its first value.
        /// </summary>
        public string ReadColumns()
        {
            if (string.IsNullOrEmpty(FilePath) || !File.Exists(FilePath))
            {
                return "file_not_found";
            }
            try
            {
                if (IsExcel)
                {
                    // ReadSheets fills ListColumn itself, through SelectedSheet.
                    ReadSheets();
                }
                else if (IsXml)
                {
                    ListColumn = MakeColumns(XmlColumns());
                }
                else if (IsJson)
                {
                    ListColumn = MakeColumns(JsonColumns());
                }
                else
                {
                    ListColumn = MakeColumns(TextColumns());
                }
            }
            catch (Exception ex)
            {
                // Emptied on failure so that no columns from earlier options remain; RunImport
                // then refuses for want of columns.
                ListColumn = new ObservableCollection<DrawTable>();
                return ex.Message;
            }
            return null;
        }

        /// <summary>
        /// A typed delimiter is used as entered, so it may be longer than one character.
        /// </summary>
        private string CurrentDelimiter() => IsOther ? OtherDelimiter : StrDelimiters[SelectedDelimiter];

        private List<KeyValuePair<string, string>> TextColumns()
        {
            using StreamReader sr = new StreamReader(FilePath);
            using TextFieldParser tfp = new TextFieldParser(sr);
            // Fields are trimmed and may be quoted, so a delimiter inside quotes does not split a
            // field.
            tfp.TrimWhiteSpace = true;
            tfp.Delimiters = new string[] { CurrentDelimiter() };
            tfp.HasFieldsEnclosedInQuotes = true;
            // With a header, the first row gives the names and the second the sample values; a
            // file with only a header gets an array of nulls of the same length, so every column
            // has a null sample.
            string[] first = tfp.EndOfData ? new string[0] : tfp.ReadFields();
            // Without a header the first row is both the column count and the samples, and the
            // names stay null so MakeColumns names them ColumnN; "a,b" then "1,x" with a header
            // gives (a, "1") and (b, "x").
            string[] values = !HeaderColumn ? first : tfp.EndOfData ? new string[first.Length] : tfp.ReadFields();
            return first.Select((name, i) => new KeyValuePair<string, string>(HeaderColumn ? name : null, i < values.Length ? values[i] : null)).ToList();
        }

        private List<KeyValuePair<string, string>> XmlColumns()
        {
            XmlDocument document = new XmlDocument();
            document.Load(FilePath);
            // Takes the first element with NodeName anywhere in the document; if there is none,
            // the empty list makes RunImport answer "no_columns".
            XmlElement node = document.GetElementsByTagName(NodeName).OfType<XmlElement>().FirstOrDefault();
            if (node == null)
            {
                return new List<KeyValuePair<string, string>>();
            }
            if (XmlOption == "Attribute")
            {
                return node.Attributes.OfType<XmlAttribute>().Select(a => new KeyValuePair<string, string>(a.Name, a.Value)).ToList();
            }
            // Row reads the fields from the node's first child, Node from the node itself; each
            // child element's inner XML is its sample value.
            XmlElement row = XmlOption == "Row" ? node.ChildNodes.OfType<XmlElement>().FirstOrDefault() : node;
            return (row?.ChildNodes.OfType<XmlElement>() ?? Enumerable.Empty<XmlElement>()).Select(e => new KeyValuePair<string, string>(e.Name, e.InnerXml)).ToList();
        }

        /// <summary>
        /// The columns that Func.ImportFromJson fills for each option: properties of an object, or
        /// elements of an array, named Column1..N.
        /// </summary>
        private List<KeyValuePair<string, string>> JsonColumns()
        {
            JToken root = JToken.Parse(File.ReadAllText(FilePath));
            JToken row = root;
            if (root is JObject obj && JsonOption == OptsJson.Sel)
            {
                // Sel reads the chosen property: an array of objects or arrays uses its first
                // element as the row, and a scalar becomes one column named PropName.
                row = obj[PropName];
                if (row is JArray selected && selected.FirstOrDefault() is JContainer first)
                {
                    row = first;
                }
                else if (row is JValue)
                {
                    return new List<KeyValuePair<string, string>>() { new KeyValuePair<string, string>(PropName, row.ToString()) };
                }
            }
            else if (root is JArray arr && (JsonOption == OptsJson.Arr || JsonOption == OptsJson.Att))
            {
                // Arr and Att sample the first element; Val and Prop keep the root as the row.
                row = arr.FirstOrDefault();
            }
            if (row is JObject properties)
            {
                // An object gives named columns; an array gives unnamed ones that MakeColumns
                // turns into Column1..N, and anything else gives no columns.
                return properties.Properties().Select(p => new KeyValuePair<string, string>(p.Name, p.Value.ToString())).ToList();
            }
            return (row as JArray ?? new JArray()).Select(t => new KeyValuePair<string, string>(null, t.ToString())).ToList();
        }

        private void ReadSheets()
        {
            using (FileStream stream = File.Open(FilePath, FileMode.Open, FileAccess.Read))
            {
                using IExcelDataReader excelReader = Kind == FileType.XLSX.ToString() ?
                    ExcelReaderFactory.CreateOpenXmlReader(stream) : ExcelReaderFactory.CreateBinaryReader(stream);
                // Every sheet is loaded into one DataSet, with the first row as the header when
                // HeaderColumn is set; the column types come later, from ParseDataType on the
                // first row's text.
                excelData = excelReader.AsDataSet(new ExcelDataSetConfiguration()
                {
                    ConfigureDataTable = tableReader => new ExcelDataTableConfiguration()
                    {
                        UseHeaderRow = HeaderColumn
                    },
                    UseColumnDataType = false,
                });
            }
            Sheets.Clear();
            sheetColumns.Clear();
            foreach (DataTable table in excelData.Tables)
            {
                // An empty sheet still gets its columns, with null samples.
                DataRow first = table.Rows.Count > 0 ? table.Rows[0] : null;
                sheetColumns[table.TableName] = MakeColumns(table.Columns.Cast<DataColumn>()
                    .Select(c => new KeyValuePair<string, string>(HeaderColumn ? c.ColumnName : null, first == null ? null : $"{first[c]}")).ToList());
                // Sheets are numbered from 1 in workbook order, and each one starts checked.
                Sheets.Add(new ExcelSheet() { No = Sheets.Count + 1, SheetName = table.TableName, IsChecked = true });
            }
            // Selecting the first sheet loads its columns into ListColumn through the setter.
            SelectedSheet = Sheets.FirstOrDefault();
        }

        /// <summary>
        /// Column names go into CREATE TABLE as they are, so they are made plain and unique; a
        /// missing name becomes ColumnN. Id is the table's own key.
        /// </summary>
        private static ObservableCollection<DrawTable> MakeColumns(List<KeyValuePair<string, string>> columns)
        {
            ObservableCollection<DrawTable> list = new ObservableCollection<DrawTable>();
            // Seeded with Id and compared without case, so a file column "id" becomes "id_1".
            HashSet<string> used = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "Id" };
            for (int i = 0; i < columns.Count; i++)
            {
                // Each non-word character becomes '_': "Unit Price" gives "Unit_Price", and "1st
                // qty" gives "_1st_qty" after the digit check.
                string name = Regex.Replace((columns[i].Key ?? string.Empty).Trim(), @"\W", "_");
                name = name.Length == 0 ? "Column" + (i + 1) : char.IsDigit(name[0]) ? "_" + name : name;
                string unique = name;
                // Numbers repeats from 1 until the name is free: "Name", "name" gives "Name",
                // "name_1".
                for (int n = 1; !used.Add(unique); n++)
                {
                    unique = name + "_" + n;
                }
                // A null sample is parsed as an empty string.
                SQLType type = Func.ParseDataType(columns[i].Value ?? string.Empty);
                list.Add(new DrawTable() { ColsName = unique, SqlType = type, DataType = type.ToString().ToUpper() });
            }
            return list;
        }

        private async void OnImport(object o)
        {
            // An empty result from RunImport shows the "import_success" text.
            ShowMessage(await RunImport(), "import_success");
        }

        /// <summary>
        /// Copies the file into Env.PathSource and imports it into a new table named after it (one
        /// table a checked sheet). Returns the importer's message or a key; empty when all went well.
        /// </summary>
        public async Task<string> RunImport()
        {
            // The checks run in order: a connection, then the file, then something to import.
            if (!Database.IsOpenConn())
            {
                return "connect_db_first";
            }
            if (string.IsNullOrEmpty(FilePath) || !File.Exists(FilePath))
            {
                return "file_not_found";
            }
            // Excel needs at least one checked sheet; the other kinds need at least one column.
            if (IsExcel ? !Sheets.Any(s => s.IsChecked) : ListColumn.Count == 0)
            {
                return IsText ? "delimiter_not_parsed" : IsExcel ? "choose_sheet" : "no_columns";
            }

            // A relaunch finds the copy by the table's name, which has to be a plain name.
            string name = Regex.Replace(Path.GetFileName(FilePath), @"[^A-Za-z0-9_.]", "_");
            // The copy overwrites an older copy of the same name in Env.PathSource.
            string source = Path.Combine(PathSource, name);
            Directory.CreateDirectory(PathSource);
            // Skips the copy when the chosen file already is the copy, for example when picked
            // from the Source folder, because a file cannot be copied onto itself.
            if (!string.Equals(Path.GetFullPath(FilePath), Path.GetFullPath(source), StringComparison.OrdinalIgnoreCase))
            {
                File.Copy(FilePath, source, true);
            }

            // A fresh source, so that a Cancel pressed before this import does not stop it.
            cts = new CancellationTokenSource();
            IsBusy = true;
            string msg = string.Empty;
            try
            {
                if (IsExcel)
                {
                    foreach (ExcelSheet sheet in Sheets.Where(s => s.IsChecked).ToList())
                    {
                        ObservableCollection<DrawTable> columns = sheetColumns[sheet.SheetName];
                        // Each sheet gets its own table, named with the sheet name after the file
                        // name, and the sheet name is kept in the Delimiter slot.
                        DrawData drawData = NewDrawData(source, Database.prefix + name + "_" + sheet.SheetName, sheet.SheetName, columns);
                        DataTable table = excelData.Tables[sheet.SheetName];
                        // The messages of the sheets are joined, so one failing sheet does not
                        // hide the others.
                        msg += await Task.Factory.StartNew(() => Func.ImportFromExcel(drawData, columns, cts, table));
                    }
                }
                else
                {
                    ObservableCollection<DrawTable> columns = ListColumn;
                    // For XML and JSON the Delimiter slot holds the options as JSON, such as
                    // {"NodeName":"row","Option":"Node"}; for text it holds the delimiter itself.
                    string delimiter = IsXml ? JsonConvert.SerializeObject(new Dictionary<string, string>() { { "NodeName", NodeName }, { "Option", XmlOption } })
                        : IsJson ? JsonConvert.SerializeObject(new Dictionary<string, string>() { { "JsonType", JsonType }, { "Option", JsonOption.ToString() }, { "PropName", PropName } })
                        : CurrentDelimiter();
                    DrawData drawData = NewDrawData(source, Database.prefix + name, delimiter, columns);
                    Func<string> import = IsXml ? () => Func.XmlImportProcess(drawData, columns, cts)
                        : IsJson ? () => Func.ImportFromJson(drawData, columns, cts)
                        : () => Func.ImportProcess(drawData, columns, cts);
                    // The importer runs on a pool thread so the window stays responsive; the await
                    // returns to the window's thread before IsBusy and the list change.
                    msg = await Task.Factory.StartNew(import);
                }
            }
            finally
            {
                // Cleared whether the importer returns or throws.
                IsBusy = false;
            }
            // Reloads the page so that the new entry shows.
            LoadImports();
            return msg;
        }

        private DrawData NewDrawData(string source, string tableName, string delimiter, ObservableCollection<DrawTable> columns)
        {
            // DataType follows the SqlType that the user may have changed in the grid; @decimal
            // becomes "DECIMAL".
            foreach (DrawTable column in columns)
            {
                column.DataType = column.SqlType.ToString().ToUpper();
            }
            return new DrawData(source, tableName, DateTime.Now)
            {
                HeaderColumn = HeaderColumn,
                Delimiter = delimiter,
                ColsAndDataType = JsonConvert.SerializeObject(columns)
            };
        }

        /// <summary>
        /// The current page of i2ms_DrawData, newest first.
        /// </summary>
        public void LoadImports()
        {
            Imports.Clear();
            if (!Database.IsOpenConn())
            {
                return;
            }
            int total = DrawData.GetTotalRow(string.Empty);
            // 45 rows at 20 a page give Ceiling(2.25) = 3 pages; no rows still give one page.
            NumberOfPages = Math.Max(1, (int)Math.Ceiling(total / (double)PageSize));
            // Pulls the page back when the count shrinks: on page 3 with 41 rows, a delete leaves
            // 40 rows, 2 pages, and page 2.
            CurrentPage = Math.Min(CurrentPage, NumberOfPages);
            // The offset into the list; it also numbers the rows, so the first row of page 2 gets
            // No 21.
            int no = (CurrentPage - 1) * PageSize;
            // The offset and the page size are passed together as the paging list.
            foreach (DataRow row in DrawData.Read("order by DrawId desc", new List<int>() { no, PageSize }).Rows)
            {
                Imports.Add(new DrawData(row) { No = ++no });
            }
        }

        /// <summary>
        /// Removes the entry, or the entry, its table and its file in Env.PathSource.
        /// </summary>
        public string DeleteImport(DrawData drawData, bool withTableAndFile)
        {
            // The two Delete calls differ in what they remove; the file goes only when that call
            // returned no error.
            string result = withTableAndFile ? DrawData.Delete(drawData) : DrawData.Delete(drawData.DrawId);
            if (string.IsNullOrEmpty(result) && withTableAndFile)
            {
                File.Delete(Path.Combine(PathSource, drawData.FileSourceName));
            }
            LoadImports();
            return result;
        }

        private static Task ShowDialog(ChildWindow dialog)
        {
            // Opens the dialog over the whole main window and finishes when the dialog closes.
            return ChildWindowManager.ShowChildWindowAsync(Application.Current.MainWindow as MetroWindow, dialog, ChildWindowManager.OverlayFillBehavior.FullWindow);
        }

        private async void OnView(object o)
        {
            if (SelectedImport != null)
            {
                // The dialog reads the chosen import from a static field, so it is set before the
                // dialog is made.
                ViewData_Dlg.drawData = SelectedImport;
                await ShowDialog(new ViewData());
            }
        }

        private async void OnScript(object o)
        {
            if (SelectedImport != null)
            {
                Script_Dlg.drawData = SelectedImport;
                await ShowDialog(new Script());
            }
        }

        private void OnRelaunch(object o)
        {
            // Only the relaunch handler is set, so the dialog offers no delete.
            AskThenDo("want_to_relaunch", drawData => ((App)Application.Current).Relaunch(drawData), null);
        }

        private void OnDelete(object o)
        {
            // The check box's choice comes as the sender.
            AskThenDo("want_to_del_import", null, (drawData, alsoDelete) => ShowMessage(DeleteImport(drawData, (bool)alsoDelete), "deleted"));
        }

        /// <summary>
        /// Asks about the chosen import in the confirm dialog, which on Yes fires the handler that
        /// is set; both are cleared afterwards, so that no later dialog fires them.
        /// </summary>
        private async void AskThenDo(string messageKey, Action<DrawData> relaunch, Action<DrawData, object> delete)
        {
            // Held in a local, so a selection change while the dialog is open does not change the
            // import that is acted on.
            DrawData drawData = SelectedImport;
            if (drawData == null)
            {
                return;
            }
            Confirm_Dl.Msg = Func.Lang(messageKey);
            Confirm_Dl.DrawData = drawData;
            // Reset on each ask, so a choice left from an earlier dialog does not carry over.
            Confirm_Dl.IsDelRecord = false;
            // The handlers close over the held import and ignore the sender, except delete, which
            // takes the sender as the choice.
            Confirm_Dl.RelaunchEventHandler = relaunch == null ? null : (s, e) => relaunch(drawData);
            Confirm_Dl.DeleteEventHandler = delete == null ? null : (s, e) => delete(drawData, s);
            await ShowDialog(new Confirm());
            // Runs only after the dialog has closed.
            Confirm_Dl.RelaunchEventHandler = Confirm_Dl.DeleteEventHandler = null;
        }
    }
}
