/*
 * View model for a yes/no confirmation child window, configured through static fields that callers
 * must set before constructing it. The constructor copies Msg into Message. The load command
 * chooses how the also-delete option is shown. Yes raises whichever static handlers are set, then
 * closes through the No path. Because these fields are static, every instance shares them, and a
 * stale handler or flag carries over into later dialogs.
 */
using MahApps.Metro.SimpleChildWindow;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Windows;
using Wpf.Core;
using Wpf.Models;

namespace Wpf.ViewModels.Dialog
{
    internal class Confirm_Dl : ObservableObject
    {
        public RelayCommand FormLoaded { get; private set; }
        public RelayCommand<ChildWindow> YesCmd { get; private set; }
        public RelayCommand<ChildWindow> NoCmd { get; private set; }
        public string Message
        {
            get { return _Message; }
            set
            {
                _Message = value;
                OnPropertyChanged(nameof(Message));
            }
        }
        public Visibility ShowAlsoDelCmd
        {
            get { return _ShowAlsoDelCmd; }
            set
            {
                _ShowAlsoDelCmd = value;
                OnPropertyChanged(nameof(ShowAlsoDelCmd));
            }
        }
        public string AlsoDelete
        {
            get { return  _AlsoDelete; }
            set
            {
                _AlsoDelete = value;
                OnPropertyChanged(nameof(AlsoDelete));
            }
        }
        public bool IsDel
        {
            get { return _IsDel; }
            set
            {
                _IsDel = value;
                OnPropertyChanged(nameof(IsDel));
            }
        }

        /// <summary>
        /// Toggled on every FormLoaded call, so setup runs on the first, third and later odd calls
        /// and is skipped on the ones between.
        /// </summary>
        bool IsLoaded = false;
        public static EventHandler RelaunchEventHandler = null;
        public static EventHandler DeleteEventHandler = null;
        public static string Msg = string.Empty;
        public static bool IsDelRecord = false;
        public static EventHandler DelRecordEventHandler = null;
        private string _Message = string.Empty;
        private Visibility _ShowAlsoDelCmd = Visibility.Visible;
        private string _AlsoDelete = string.Empty;
        private bool _IsDel = false;

        public static Models.DrawData DrawData;

        public Confirm_Dl()
        {
            YesCmd = new RelayCommand<ChildWindow>(OnYesExec);
            NoCmd = new RelayCommand<ChildWindow>(OnNoExec);
            Message = Msg;
            FormLoaded = new RelayCommand(OnFormLoaded);
        }

        private void OnFormLoaded(object o)
        {
            if (!IsLoaded)
            {
                // Delete-record mode hides the option and keeps its space, relaunch mode collapses
                // it, and otherwise the text is built from DrawData, which must be set in that
                // case.
                if (!IsDelRecord)
                {
                    if (Confirm_Dl.RelaunchEventHandler != null)
                        ShowAlsoDelCmd = Visibility.Collapsed;
                    else
                        AlsoDelete = $"Also delete file ({DrawData.FileSourceName}) and table ({DrawData.TableName}) in the database.";
                }
                else
                    ShowAlsoDelCmd = Visibility.Hidden;
            }
            IsLoaded = !IsLoaded;
        }

        private void OnNoExec(ChildWindow w)
        {
            // Clears the shared flag so the next dialog does not start in delete-record mode.
            if (IsDelRecord)
                IsDelRecord = false;
            w?.Close();
        }

        private void OnYesExec(ChildWindow w)
        {
            RelaunchEventHandler?.Invoke(null, null);
            // The user's also-delete choice is passed boxed as the sender, so the handler reads it
            // from there.
            DeleteEventHandler?.Invoke(IsDel, null);
            if (IsDelRecord)
            {
                IsDelRecord = false;
                DelRecordEventHandler?.Invoke(null, null);
            }
            // Reuses the No path to close the window.
            OnNoExec(w);
        }
    }
}
