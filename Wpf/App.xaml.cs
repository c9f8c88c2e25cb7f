/*
 * Starts the application and handles command-line relaunches of saved imports. The constructor
 * loads the saved database connection from the settings file and opens it. It also creates the
 * source folder if needed and, on a UWP run, loads the add-on list. OnStartup turns the arguments
 * into an id and a mode, looks up that record with DrawData.Read and hands it to Relaunch.
 * Relaunch picks a reader by file extension, and each Relaunch* method runs the import on a task,
 * then writes success or the error text to ConnectDb_VM.RelaunchMsg, their only way of reporting
 * back.
 */
using System;
using MahApps.Metro.Controls;
using System.IO;
using LorsaRix.Common;
using System.Windows.Threading;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Data;
using DatabaseLibrary;
using Wpf.Commands;
using Wpf.Models;
using Wpf.Views;
using Wpf.Views.Dialog;
using Wpf.Helper;
using Wpf.ViewModels;
using Newtonsoft.Json;
using System.Collections.ObjectModel;
using Wpf.Core;
using ExcelDataReader;
using LorsaRix_Common_WPF;
using LorsaRix.Licensing;
using System.Windows;
using System.Threading;
using System.Threading.Tasks;
using static Wpf.Helper.Env;
using System.Text.RegularExpressions;

namespace Wpf
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {
        /// <summary>
        /// Shared connection for the whole program; the constructor replaces it when the settings
        /// file has a non-blank first line.
        /// </summary>
        public static Database DB = new Database();
        /// <summary>
        /// An instance field initialiser, so it is set before the constructor body checks the file.
        /// </summary>
        readonly string FileSettings = Path.Combine(CurrentPath, SettingFile);
        /// <summary>
        /// One source shared by every relaunch import and passed to each import routine itself; the
        /// JSON and XML paths write no message once it is cancelled.
        /// </summary>
        readonly CancellationTokenSource cancellationToken = new CancellationTokenSource();

        public App()
        {
            // XLS files need the code-page encodings, which .NET does not register by itself.
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);

            // Only the first line of the settings file is read, so the saved connection must be
            // serialised as a single JSON line; an empty first line leaves the default.
            if (File.Exists(FileSettings))
            {
                using (StreamReader sr = new StreamReader(FileSettings))
                {
                    string line = sr.ReadLine();
                    if (!string.IsNullOrWhiteSpace(line))
                    {
                        DB = JsonConvert.DeserializeObject<Database>(line);
                        // The connection opens during construction, before OnStartup, because a
                        // command-line relaunch needs an open database. A server that can't be
                        // reached leaves the program unconnected, with the reason on the Connect tab.
                        try
                        {
                            DB.Open();
                        }
                        catch (Exception ex)
                        {
                            ConnectDb_VM.RelaunchMsg = ex.Message;
                        }
                    }
                }
            }

            // Every Relaunch method looks for its file in this folder, so it is created up front.
            PathSource = Path.Combine(CurrentPath, FolderSource);
            if (!Directory.Exists(PathSource))
            {
                Directory.CreateDirectory(PathSource);
            }

            if (Wpf.Helper.Env.EnvHelper.IsRunningAsUwp())
            {
                // Not awaited: the constructor carries on as soon as InitInApp first yields, while
                // the add-on list is still loading.
                InitInApp();
            }
        }

        private async void InitInApp()
        {
            // Env.inApp is assigned before the add-ons load, so other code can see the helper
            // while its list is still empty.
            Wpf.Helper.Env.inApp = new Wpf.Helper.InAppPurchase();
            await Wpf.Helper.Env.inApp.InitializeAddOnsList();
        }

        /// <summary>
        /// Rewrites the record's FileSourceName in place to the full path, for example data.json
        /// becomes CurrentPath\FolderSource\data.json. An empty column list skips the import and
        /// leaves the message as it was.
        /// </summary>
        private async void RelaunchJson(DrawData DrawSelected)
        {
            string file = DrawSelected.FileSourceName = Path.Combine(CurrentPath, FolderSource + "\\" + DrawSelected.FileSourceName);

            if (File.Exists(file))
            {
                try
                {
                    var ListColumn = JsonConvert.DeserializeObject<ObservableCollection<DrawTable>>(DrawSelected.ColsAndDataType);
                    if (ListColumn.Count > 0)
                    {
                        // An empty or null result means success; any other text is shown as it
                        // stands.
                        var _res = await Task.Factory.StartNew(() => Func.ImportFromJson(DrawSelected, ListColumn, cancellationToken));
                        if (!cancellationToken.IsCancellationRequested)
                        {
                            ConnectDb_VM.RelaunchMsg = !string.IsNullOrEmpty(_res) ? _res : Func.Lang("relaunch_success");
                        }
                    }
                }
                catch (Exception ex)
                {
                    ConnectDb_VM.RelaunchMsg = ex.Message;
                }
            }
            else
                ConnectDb_VM.RelaunchMsg = Func.Lang("file_not_found") + " " + file;
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            // With no arguments, nothing is reported and startup goes on normally.
            if (e.Args.Length > 0)
            {
                // Both argument forms are normalised into the keys i (the import id) and m (the
                // mode).
                var _params = new Dictionary<string, string>();
                if (!EnvHelper.IsRunningAsUwp())
                {
                    // Desktop form is "/i=10 /m=relaunch". The key is the single character after
                    // the leading slash; of a repeated key the first is kept.
                    foreach (var arg in e.Args)
                    {
                        //expecting the format /i=10 /m=relaunch
                        string[] split = arg.Split(new char[] { '=' });
                        // Arguments without exactly one '=', or with no key before it, are ignored.
                        if (split.Length == 2 && split[0].Length > 1)
                            _params.TryAdd(split[0].Substring(1, 1), split[1]);
                    }
                }
                else
                {
                    //expecting the format /10>relaunch
                    switch (e.Args.Length)
                    {
                        // A single UWP argument such as /10>relaunch loses its first character and
                        // is split on '>', giving i=10 and m=relaunch. Any other piece count
                        // leaves the dictionary empty, so param_invalid is reported.
                        case 1:
                            {
                                //1 element in the list
                                string[] split = e.Args[0].Trim().Substring(1).Split(new char[] { '>' });
                                if (split.Length == 2)
                                {
                                    _params.Add("i", split[0]);
                                    _params.Add("m", split[1]);
                                }
                                break;
                            }
                        // Two arguments are taken as the id, then the mode, exactly as given.
                        // Three or more add nothing and end in param_invalid.
                        case 2:
                            {
                                //2 elements in the list
                                _params.Add("i", e.Args[0]);
                                _params.Add("m", e.Args[1]);
                                break;
                            }
                    }
                }

                // The regex limits the id to digits and the zero test rules out 0, so only a
                // positive id reaches the query text. A digit string past int range is invalid.
                if (_params.ContainsKey("m") && _params.ContainsKey("i")
                    && _params["m"].Equals("relaunch")
                    && Regex.IsMatch(_params["i"], "^[0-9]+$")
                    && int.TryParse(_params["i"], out int id) && id > 0)
                {
                    // Depends on the connection opened in the constructor; without it, no lookup
                    // is tried.
                    if (!Database.IsOpenConn())
                    {
                        ConnectDb_VM.RelaunchMsg = Func.Lang("connect_db_first");
                    }
                    else
                    {
                        // For example, id 10 gives the filter "where DrawId = 10"; only the first
                        // row returned is relaunched.
                        var drawRows = DrawData.Read(string.Format("where DrawId = {0}", id));
                        if (drawRows.Rows.Count > 0)
                        {
                            // The Relaunch* methods are async void, so this returns once the
                            // import task starts, and base.OnStartup runs while the import
                            // continues.
                            Relaunch(new DrawData(drawRows.Rows[0]));
                        }
                        else
                        {
                            ConnectDb_VM.RelaunchMsg = Func.Lang("param_i_invalid");
                        }
                    }
                }
                else
                {
                    ConnectDb_VM.RelaunchMsg = Func.Lang("param_invalid");
                }
            }
            base.OnStartup(e);
        }

        /// <summary>
        /// Re-imports a saved import from its file in the source folder; the outcome goes to the
        /// relaunch message. The import list relaunches through here too.
        /// </summary>
        public void Relaunch(DrawData dr)
        {
            // Only the extension matters. It is upper-cased and compared with a dot plus the
            // FileType name, for example ".XLSX".
            var FileSource = Path.Combine(CurrentPath, FolderSource + "\\" + dr.FileSourceName);
            var fileExtension = Path.GetExtension(FileSource).ToUpper();
            // An unmatched extension, or none at all, falls through to the delimited-text import.
            if (fileExtension.Equals(string.Format(".{0}", FileType.XML)))
            {
                RelaunchXml(dr);
            }
            else if (fileExtension.Equals(string.Format(".{0}", FileType.XLS))
                || fileExtension.Equals(string.Format(".{0}", FileType.XLSX)))
            {
                RelaunchExcel(dr);
            }
            else if (fileExtension.Equals(string.Format(".{0}", FileType.JSON)))
            {
                RelaunchJson(dr);
            }
            else
                RelaunchText(dr);
        }

        /// <summary>
        /// Chooses the delimiter before importing. A stored tab maps to index 4. A delimiter found
        /// in StrDelimiters takes the character at that index in PossibleDelimiters. Anything else
        /// is detected from the file.
        /// </summary>
        private async void RelaunchText(DrawData DrawSelected)
        {
            string file = DrawSelected.FileSourceName = Path.Combine(CurrentPath, FolderSource + "\\" + DrawSelected.FileSourceName);
            int ind = DrawSelected.Delimiter.Equals(tab) ? 4 : StrDelimiters.FindIndex(s => s == DrawSelected.Delimiter);
            char CurrDelimiters = '\0';
            // This parse sits outside the try block, so malformed column JSON propagates from this
            // method and does not become the relaunch message.
            var ListColumn = JsonConvert.DeserializeObject<ObservableCollection<DrawTable>>(DrawSelected.ColsAndDataType);

            if (File.Exists(file))
            {
                try
                {
                    //determine the delimetr when ind equal -1 means other that previously user input
                    if (ind < 0)
                    {
                        using (StreamReader reader = new StreamReader(file))
                        {
                            // Convert.ToChar on a string needs exactly one character, so a custom
                            // delimiter of any other length throws, and its message is shown.
                            List<char> _Delimiters = new List<char>()
                            {
                                Convert.ToChar(DrawSelected.Delimiter)
                            };
                            CurrDelimiters = Func.DetectDelimiter(reader, 1, _Delimiters);
                        }
                    }
                    else
                    {
                        CurrDelimiters = PossibleDelimiters[ind];
                    }

                    // '\0' means no delimiter was found, so the import is not started.
                    if (CurrDelimiters == '\0')
                    {
                        ConnectDb_VM.RelaunchMsg = Func.Lang("delimiter_not_parsed");
                        return;
                    }

                    var _res = await Task.Factory.StartNew(() => Func.ImportProcess(DrawSelected, ListColumn, cancellationToken));
                    ConnectDb_VM.RelaunchMsg = !string.IsNullOrEmpty(_res) ? _res : Func.Lang("relaunch_success");
                }
                catch (Exception ex)
                {
                    ConnectDb_VM.RelaunchMsg = ex.Message;
                }
            }
            else
                ConnectDb_VM.RelaunchMsg = Func.Lang("file_not_found") + " " + file;
        }

        /// <summary>
        /// Same flow as RelaunchJson, with the file handed to the XML import routine.
        /// </summary>
        private async void RelaunchXml(DrawData DrawSelected)
        {
            string file = DrawSelected.FileSourceName = Path.Combine(CurrentPath, FolderSource + "\\" + DrawSelected.FileSourceName);
            if (File.Exists(file))
            {
                try
                {
                    var ListColumn = JsonConvert.DeserializeObject<ObservableCollection<DrawTable>>(DrawSelected.ColsAndDataType);
                    if (ListColumn.Count > 0)
                    {
                        var _res = await Task.Factory.StartNew(() => Func.XmlImportProcess(DrawSelected, ListColumn, cancellationToken));
                        if (!cancellationToken.IsCancellationRequested)
                        {
                            ConnectDb_VM.RelaunchMsg = !string.IsNullOrEmpty(_res) ? _res : Func.Lang("relaunch_success");
                        }
                    }
                }
                catch (Exception ex)
                {
                    ConnectDb_VM.RelaunchMsg = ex.Message;
                }
            }
            else
                ConnectDb_VM.RelaunchMsg = Func.Lang("file_not_found") + " " + file;
        }

        /// <summary>
        /// Reads the workbook here and passes the sheet whose name equals the record's Delimiter
        /// field to the import routine. The stored FileSourceName is not rewritten, unlike in the
        /// other relaunch methods.
        /// </summary>
        private async void RelaunchExcel(DrawData DrawSelected)
        {
            string file = Path.Combine(CurrentPath, FolderSource + "\\" + DrawSelected.FileSourceName);
            if (File.Exists(file))
            {
                try
                {
                    string extension = Path.GetExtension(file).ToUpper();

                    var ListColumn = JsonConvert.DeserializeObject<ObservableCollection<DrawTable>>(DrawSelected.ColsAndDataType);
                    DataTable dataTable = null;
                    // The stream and reader are closed before the import starts; the DataSet
                    // already holds the rows.
                    using (var stream = File.Open(file, FileMode.Open, FileAccess.Read))
                    {
                        using IExcelDataReader excelReader = extension.Equals(string.Format(".{0}", FileType.XLSX)) ?
                            ExcelReaderFactory.CreateOpenXmlReader(stream) : ExcelReaderFactory.CreateBinaryReader(stream);

                        // HeaderColumn decides whether the first row becomes the column names;
                        // with UseColumnDataType false, the columns are left untyped.
                        var ds = excelReader.AsDataSet(new ExcelDataSetConfiguration()
                        {
                            ConfigureDataTable = tableReader => new ExcelDataTableConfiguration()
                            {
                                UseHeaderRow = DrawSelected.HeaderColumn
                            },
                            UseColumnDataType = false,
                        });

                        // If no sheet has that name, dataTable stays null and is passed on as
                        // null.
                        foreach (DataTable dt in ds.Tables)
                        {
                            if (dt.TableName == DrawSelected.Delimiter)
                            {
                                dataTable = dt;
                                break;
                            }
                        }
                    }

                    if (ListColumn.Count > 0)
                    {
                        var _res = await Task.Factory.StartNew(() => Func.ImportFromExcel(DrawSelected, ListColumn, cancellationToken, dataTable));
                        ConnectDb_VM.RelaunchMsg = !string.IsNullOrEmpty(_res) ? _res : Func.Lang("relaunch_success");
                    }
                }
                catch (Exception ex)
                {
                    ConnectDb_VM.RelaunchMsg = ex.Message;
                }
            }
            else
            {
                ConnectDb_VM.RelaunchMsg = Func.Lang("file_not_found") + " " + file;
            }
        }
    }
}
