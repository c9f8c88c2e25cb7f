/*
 * Builds a relaunch command or script for the current draw in the language chosen in the dialog
 * and copies it to the clipboard. The view binds ScriptTypeCmd and ScriptLanguageCmd, then runs
 * GenerateCopyCmd with its child window. The handler reads the static drawData, builds text for
 * the selected language, copies it if any was built, and closes the window. ShowWSH is Hidden when
 * running as UWP.
 */
using System;
using System.Reflection;
using System.Windows;
using Wpf.Core;
using Wpf.Models;
using static Wpf.Helper.Env;
using MahApps.Metro.SimpleChildWindow;

namespace Wpf.ViewModels.Dialog
{
    class Script_Dlg : ObservableObject
    {
        /// <summary>
        /// Static, so every instance shares it; callers must set it before generating. When it is
        /// null, nothing is copied but the window still closes.
        /// </summary>
        public static DrawData drawData;

        private ScriptType _scriptType_Cmd = ScriptType.Full;
        public ScriptType ScriptTypeCmd
        {
            get { return _scriptType_Cmd; }
            set { _scriptType_Cmd = value; OnPropertyChanged(nameof(ScriptTypeCmd)); }
        }

        private ScriptLanguage _scriptLanguage_Cmd = ScriptLanguage.PowerShell;
        public ScriptLanguage ScriptLanguageCmd
        {
            get { return _scriptLanguage_Cmd; }
            set { _scriptLanguage_Cmd = value; OnPropertyChanged(nameof(ScriptLanguageCmd)); }
        }

        public RelayCommand<ChildWindow> CloseCmd { get; private set; }
        public RelayCommand<ChildWindow> GenerateCopyCmd { get; private set; }

        /// <summary>
        /// Rebuilt on each generate; it is only read to decide what goes on the clipboard.
        /// </summary>
        private string ScriptContent = String.Empty;

        private Visibility _showWSH = Visibility.Visible;
        public Visibility ShowWSH
        {
            get { return _showWSH; }
            set { _showWSH = value; OnPropertyChanged(nameof(ShowWSH)); }
        }

        public Script_Dlg()
        {
            CloseCmd = new RelayCommand<ChildWindow>(OnCloseExec);
            GenerateCopyCmd = new RelayCommand<ChildWindow>(OnGenerateCopy);
            // Hidden, unlike Collapsed, still reserves the layout space in WPF.
            ShowWSH = EnvHelper.IsRunningAsUwp() ? Visibility.Hidden : Visibility.Visible;
        }

        private void OnGenerateCopy(ChildWindow w)
        {
            // Cleared first so a language that matches no branch leaves it empty.
            ScriptContent = String.Empty;
            if (drawData != null)
            {
                // Strips a "\bin\Debug" segment, so C:\App\bin\Debug\App.exe becomes
                // C:\App\App.exe.
                String AppPath = Environment.ProcessPath.Replace("\\bin\\Debug", "");

                if (ScriptLanguageCmd == ScriptLanguage.DOS)
                {
                    // Outside UWP with DrawId 7 this gives the quoted exe path followed by /i=7
                    // /m="relaunch".
                    ScriptContent = EnvHelper.IsRunningAsUwp() == true ? $@"start shell:appsFolder\30344LorsaRix.QuickETL_bd0ny0d62yxt0!App {drawData.DrawId} """"relaunch""""" : $@"""{AppPath}"" /i={drawData.DrawId} /m=""relaunch""";
                }
                else if (ScriptLanguageCmd == ScriptLanguage.WSH)
                {
                    // Full gives a commented multi-line VBScript with variables; Short gives a
                    // single Exec call line.
                    ScriptContent = (ScriptTypeCmd == ScriptType.Full) ? $@"'Create the Windows Script Host object.
Set oShell=CreateObject(""WScript.shell"")
' Variable declarations
Dim i, m
'Variable assignments
i={drawData.DrawId} 'Id of file will relaunch
m=""relaunch""

' Command for executing the script
Set oExec=oShell.Exec(""{AppPath}"" & "" /i="" & i & "" /m="" & """""""" & m & """""""")" : $@"CreateObject(""WScript.shell"").Exec(""{AppPath} /i={drawData.DrawId} /m=""""relaunch""""" + $@""")";

                }
                else if (ScriptLanguageCmd == ScriptLanguage.PowerShell)
                {
                    // The UWP branch ignores ScriptTypeCmd, so full and short give the same line. Its
                    // one argument "/id>relaunch" is single-quoted, so PowerShell passes the '>' on.
                    ScriptContent = EnvHelper.IsRunningAsUwp() ? $"start shell:appsFolder\\30344LorsaRix.QuickETL_bd0ny0d62yxt0!App '/{drawData.DrawId}>relaunch'" : (ScriptTypeCmd == ScriptType.Full) ? $@"# Xml file to split
$i={drawData.DrawId}

$m=""relaunch""

# Command for executing the script
$cmd=""& '{AppPath}' /i=$i /m=$m""

# Execute the script
invoke-expression $cmd
powershell.exe -noexit" : $@"invoke-expression ""& '{AppPath}' /i={drawData.DrawId} /m=""""relaunch""""""";
                }

                // An empty result leaves the clipboard unchanged.
                if (!String.IsNullOrEmpty(ScriptContent))
                {
                    Clipboard.SetText(ScriptContent);
                }
            }

            // Runs even when drawData is null.
            OnCloseExec(w);
        }

        private void OnCloseExec(ChildWindow w)
        {
            // A null window is ignored.
            w?.Close();
        }
    }
}
