using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Controls;
using DatabaseLibrary;
using Newtonsoft.Json;
using Wpf.Core;
using Wpf.Helper;
using Wpf.Models;

namespace Wpf.ViewModels
{
    /// <summary>
    /// The connection screen: opens App.DB, makes the log table and saves the connection for the
    /// next start. It also shows the outcome of a relaunch.
    /// </summary>
    public class ConnectDb_VM : ObservableObject, IRequestFocus
    {
        private static string _relaunchMsg = string.Empty;
        /// <summary>
        /// Set by a relaunch, which may end after the window is open.
        /// </summary>
        public static string RelaunchMsg
        {
            get { return _relaunchMsg; }
            set { _relaunchMsg = value; StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(nameof(RelaunchMsg))); }
        }
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        public event EventHandler<FocusRequestedEventArgs> FocusRequested;

        private string _serverName;
        private string _databaseName;
        private string _userName;
        private string _userPassword;
        private string _message = string.Empty;

        public string ServerName { get => _serverName; set { _serverName = value; OnPropertyChanged(); } }
        public string DatabaseName { get => _databaseName; set { _databaseName = value; OnPropertyChanged(); } }
        public string UserName { get => _userName; set { _userName = value; OnPropertyChanged(); } }
        public string UserPassword { get => _userPassword; set { _userPassword = value; OnPropertyChanged(); } }
        public string Message { get => _message; set { _message = value; OnPropertyChanged(); } }
        public RelayCommand ConnectCmd { get; private set; }

        public ConnectDb_VM()
        {
            ConnectCmd = new RelayCommand(OnConnect);
            // At a start with saved settings App.DB holds them.
            ServerName = App.DB.ServerName;
            DatabaseName = App.DB.DatabaseName;
            UserName = App.DB.UserName;
            UserPassword = App.DB.UserPass;
        }

        /// <summary>
        /// The command parameter is the password box, whose password cannot be bound; left empty,
        /// the saved password stays. An empty field moves the focus to itself.
        /// </summary>
        private void OnConnect(object o)
        {
            if (o is PasswordBox passwordBox && passwordBox.Password.Length > 0)
            {
                UserPassword = passwordBox.Password;
            }
            string empty = string.IsNullOrEmpty(ServerName) ? nameof(ServerName)
                : string.IsNullOrEmpty(DatabaseName) ? nameof(DatabaseName)
                : string.IsNullOrEmpty(UserName) ? nameof(UserName)
                : string.IsNullOrEmpty(UserPassword) ? nameof(UserPassword) : null;
            if (empty != null)
            {
                Message = Func.Lang("required_" + empty);
                FocusRequested?.Invoke(this, new FocusRequestedEventArgs(empty));
                return;
            }

            Database.Close();
            Database db = new Database() { ServerName = ServerName, DatabaseName = DatabaseName, UserName = UserName, UserPass = UserPassword };
            try
            {
                db.Open();
            }
            catch (Exception ex)
            {
                Message = ex.Message;
                return;
            }
            App.DB = db;

            string result = Database.CreateTable(DrawData.TblName, DrawData.Structure);
            if (string.IsNullOrEmpty(result))
            {
                // One JSON line: App's constructor reads back only the first line.
                File.WriteAllText(Path.Combine(Env.CurrentPath, Env.SettingFile), JsonConvert.SerializeObject(db) + Environment.NewLine);
                result = Func.Lang("connected");
            }
            Message = result;
        }
    }
}
