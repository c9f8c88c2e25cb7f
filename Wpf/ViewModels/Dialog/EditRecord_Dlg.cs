/*
 * Drives a child-window form that edits one database row of up to 50 columns. The caller fills the
 * static tblName, customTable, ocdt and EditEventHandler before creating it. The constructor then
 * shows one text field per ocdt entry and seeds each from customTable. Save checks and normalizes
 * every field by its ocdt column type, stopping at the first failure with ErrMsg and ShowErr set,
 * and otherwise passes one list of bracketed column=value items to Models.CustomTable.Update for
 * customTable.Id. An empty result from Update closes the window, copies all 50 field texts back
 * into customTable and raises EditEventHandler, while Cancel only closes the window.
 */
using MahApps.Metro.SimpleChildWindow;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace Wpf.ViewModels.Dialog
{
    /// <summary>
    /// View model behind the edit-record child window. The static fields act as its parameters, so
    /// the caller sets tblName, customTable, ocdt and EditEventHandler before creating it. Being
    /// static, they are shared by every instance. OnSaveExec reads them again at save time, so
    /// setting them for a second dialog changes what an open first dialog saves.
    /// </summary>
    class EditRecord_Dlg : Wpf.Core.ObservableObject
    {
        /// <summary>
        /// Table that Update applies the SET list to.
        /// </summary>
        public static string tblName = string.Empty;
        /// <summary>
        /// The record being edited. Its ColName1..ColName50 supply the initial field text and its
        /// Id picks the row to update. After a successful save it receives the edited text.
        /// </summary>
        public static Models.CustomTable customTable = null;
        /// <summary>
        /// One entry per table column, in field order. Its Count decides how many fields are shown
        /// and saved. Each entry's DataType picks the check, and its ColsName names the column in
        /// the SET list and in error messages.
        /// </summary>
        public static ObservableCollection<Models.DrawTable> ocdt = null;
        /// <summary>
        /// Raised once after a successful save only, never on cancel or failure.
        /// </summary>
        public static EventHandler EditEventHandler = null;

        /// <summary>
        /// Column1..Column50 control which input fields are visible; the constructor makes the
        /// first numOfCols of them Visible and leaves the rest Collapsed.
        /// </summary>
        private Visibility _b1 = Visibility.Collapsed;
        /// <summary>
        /// The only field shown for every ocdt size, including the default case that counts of 0
        /// and 1 reach.
        /// </summary>
        public Visibility Column1
        {
            get { return _b1; }
            // The setter has no equality check, so every assignment raises PropertyChanged, even
            // when the value does not change.
            set { _b1 = value; OnPropertyChanged(nameof(Column1)); }
        }
        private Visibility _b2 = Visibility.Collapsed;
        /// <summary>
        /// Visible when ocdt has 2 or more entries; a one-column or empty ocdt leaves it Collapsed.
        /// </summary>
        public Visibility Column2
        {
            get { return _b2; }
            set { _b2 = value; OnPropertyChanged(nameof(Column2)); }
        }
        private Visibility _b3 = Visibility.Collapsed;
        /// <summary>
        /// Visible when numOfCols is 3 or more, from case 3 up to case 50.
        /// </summary>
        public Visibility Column3
        {
            get { return _b3; }
            set { _b3 = value; OnPropertyChanged(nameof(Column3)); }
        }
        private Visibility _b4 = Visibility.Collapsed;
        /// <summary>
        /// Visible when numOfCols is 4 or more; smaller tables keep the Collapsed initializer.
        /// </summary>
        public Visibility Column4
        {
            get { return _b4; }
            set { _b4 = value; OnPropertyChanged(nameof(Column4)); }
        }
        private Visibility _b5 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 5 through 50.
        /// </summary>
        public Visibility Column5
        {
            get { return _b5; }
            set { _b5 = value; OnPropertyChanged(nameof(Column5)); }
        }
        private Visibility _b6 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 6 through 50, including any larger ocdt after the cap.
        /// </summary>
        public Visibility Column6
        {
            get { return _b6; }
            set { _b6 = value; OnPropertyChanged(nameof(Column6)); }
        }
        private Visibility _b7 = Visibility.Collapsed;
        /// <summary>
        /// Visible when ocdt has at least 7 entries.
        /// </summary>
        public Visibility Column7
        {
            get { return _b7; }
            set { _b7 = value; OnPropertyChanged(nameof(Column7)); }
        }
        private Visibility _b8 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 8 through 50.
        /// </summary>
        public Visibility Column8
        {
            get { return _b8; }
            set { _b8 = value; OnPropertyChanged(nameof(Column8)); }
        }
        private Visibility _b9 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 9 through 50.
        /// </summary>
        public Visibility Column9
        {
            get { return _b9; }
            set { _b9 = value; OnPropertyChanged(nameof(Column9)); }
        }
        private Visibility _b10 = Visibility.Collapsed;
        /// <summary>
        /// Visible when numOfCols is 10 or more.
        /// </summary>
        public Visibility Column10
        {
            get { return _b10; }
            set { _b10 = value; OnPropertyChanged(nameof(Column10)); }
        }
        private Visibility _b11 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 11 through 50.
        /// </summary>
        public Visibility Column11
        {
            get { return _b11; }
            set { _b11 = value; OnPropertyChanged(nameof(Column11)); }
        }
        private Visibility _b12 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 12 through 50.
        /// </summary>
        public Visibility Column12
        {
            get { return _b12; }
            set { _b12 = value; OnPropertyChanged(nameof(Column12)); }
        }
        private Visibility _b13 = Visibility.Collapsed;
        /// <summary>
        /// Visible when ocdt has at least 13 entries.
        /// </summary>
        public Visibility Column13
        {
            get { return _b13; }
            set { _b13 = value; OnPropertyChanged(nameof(Column13)); }
        }
        private Visibility _b14 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 14 through 50.
        /// </summary>
        public Visibility Column14
        {
            get { return _b14; }
            set { _b14 = value; OnPropertyChanged(nameof(Column14)); }
        }
        private Visibility _b15 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 15 through 50.
        /// </summary>
        public Visibility Column15
        {
            get { return _b15; }
            set { _b15 = value; OnPropertyChanged(nameof(Column15)); }
        }
        private Visibility _b16 = Visibility.Collapsed;
        /// <summary>
        /// Visible when numOfCols is 16 or more.
        /// </summary>
        public Visibility Column16
        {
            get { return _b16; }
            set { _b16 = value; OnPropertyChanged(nameof(Column16)); }
        }
        private Visibility _b17 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 17 through 50.
        /// </summary>
        public Visibility Column17
        {
            get { return _b17; }
            set { _b17 = value; OnPropertyChanged(nameof(Column17)); }
        }
        private Visibility _b18 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 18 through 50.
        /// </summary>
        public Visibility Column18
        {
            get { return _b18; }
            set { _b18 = value; OnPropertyChanged(nameof(Column18)); }
        }
        private Visibility _b19 = Visibility.Collapsed;
        /// <summary>
        /// Visible when ocdt has at least 19 entries.
        /// </summary>
        public Visibility Column19
        {
            get { return _b19; }
            set { _b19 = value; OnPropertyChanged(nameof(Column19)); }
        }
        private Visibility _b20 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 20 through 50; it is the last property on the first assignment
        /// line from case 29 on.
        /// </summary>
        public Visibility Column20
        {
            get { return _b20; }
            set { _b20 = value; OnPropertyChanged(nameof(Column20)); }
        }
        private Visibility _b21 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 21 through 50. It ends the first assignment line in cases 22 to
        /// 28 and starts the second line from case 29.
        /// </summary>
        public Visibility Column21
        {
            get { return _b21; }
            set { _b21 = value; OnPropertyChanged(nameof(Column21)); }
        }

        private Visibility _b22 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 22 through 50; cases 22 to 28 set it on the second of their two
        /// assignment lines.
        /// </summary>
        public Visibility Column22
        {
            get { return _b22; }
            set { _b22 = value; OnPropertyChanged(nameof(Column22)); }
        }
        private Visibility _b23 = Visibility.Collapsed;
        /// <summary>
        /// Visible when numOfCols is 23 or more.
        /// </summary>
        public Visibility Column23
        {
            get { return _b23; }
            set { _b23 = value; OnPropertyChanged(nameof(Column23)); }
        }
        private Visibility _b24 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 24 through 50.
        /// </summary>
        public Visibility Column24
        {
            get { return _b24; }
            set { _b24 = value; OnPropertyChanged(nameof(Column24)); }
        }
        private Visibility _b25 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 25 through 50.
        /// </summary>
        public Visibility Column25
        {
            get { return _b25; }
            set { _b25 = value; OnPropertyChanged(nameof(Column25)); }
        }
        private Visibility _b26 = Visibility.Collapsed;
        /// <summary>
        /// Visible when ocdt has at least 26 entries.
        /// </summary>
        public Visibility Column26
        {
            get { return _b26; }
            set { _b26 = value; OnPropertyChanged(nameof(Column26)); }
        }
        private Visibility _b27 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 27 through 50.
        /// </summary>
        public Visibility Column27
        {
            get { return _b27; }
            set { _b27 = value; OnPropertyChanged(nameof(Column27)); }
        }
        private Visibility _b28 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 28 through 50.
        /// </summary>
        public Visibility Column28
        {
            get { return _b28; }
            set { _b28 = value; OnPropertyChanged(nameof(Column28)); }
        }
        private Visibility _b29 = Visibility.Collapsed;
        /// <summary>
        /// Visible when numOfCols is 29 or more.
        /// </summary>
        public Visibility Column29
        {
            get { return _b29; }
            set { _b29 = value; OnPropertyChanged(nameof(Column29)); }
        }
        private Visibility _b30 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 30 through 50.
        /// </summary>
        public Visibility Column30
        {
            get { return _b30; }
            set { _b30 = value; OnPropertyChanged(nameof(Column30)); }
        }
        private Visibility _b31 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 31 through 50.
        /// </summary>
        public Visibility Column31
        {
            get { return _b31; }
            set { _b31 = value; OnPropertyChanged(nameof(Column31)); }
        }
        private Visibility _b32 = Visibility.Collapsed;
        /// <summary>
        /// Visible when ocdt has at least 32 entries.
        /// </summary>
        public Visibility Column32
        {
            get { return _b32; }
            set { _b32 = value; OnPropertyChanged(nameof(Column32)); }
        }
        private Visibility _b33 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 33 through 50.
        /// </summary>
        public Visibility Column33
        {
            get { return _b33; }
            set { _b33 = value; OnPropertyChanged(nameof(Column33)); }
        }
        private Visibility _b34 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 34 through 50.
        /// </summary>
        public Visibility Column34
        {
            get { return _b34; }
            set { _b34 = value; OnPropertyChanged(nameof(Column34)); }
        }
        private Visibility _b35 = Visibility.Collapsed;
        /// <summary>
        /// Visible when numOfCols is 35 or more.
        /// </summary>
        public Visibility Column35
        {
            get { return _b35; }
            set { _b35 = value; OnPropertyChanged(nameof(Column35)); }
        }
        private Visibility _b36 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 36 through 50.
        /// </summary>
        public Visibility Column36
        {
            get { return _b36; }
            set { _b36 = value; OnPropertyChanged(nameof(Column36)); }
        }
        private Visibility _b37 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 37 through 50.
        /// </summary>
        public Visibility Column37
        {
            get { return _b37; }
            set { _b37 = value; OnPropertyChanged(nameof(Column37)); }
        }
        private Visibility _b38 = Visibility.Collapsed;
        /// <summary>
        /// Visible when ocdt has at least 38 entries.
        /// </summary>
        public Visibility Column38
        {
            get { return _b38; }
            set { _b38 = value; OnPropertyChanged(nameof(Column38)); }
        }
        private Visibility _b39 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 39 through 50.
        /// </summary>
        public Visibility Column39
        {
            get { return _b39; }
            set { _b39 = value; OnPropertyChanged(nameof(Column39)); }
        }
        private Visibility _b40 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 40 through 50; from case 41 on it ends the second assignment
        /// line.
        /// </summary>
        public Visibility Column40
        {
            get { return _b40; }
            set { _b40 = value; OnPropertyChanged(nameof(Column40)); }
        }
        private Visibility _b41 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 41 through 50. It is the first property on the third assignment
        /// line that those cases add.
        /// </summary>
        public Visibility Column41
        {
            get { return _b41; }
            set { _b41 = value; OnPropertyChanged(nameof(Column41)); }
        }
        private Visibility _b42 = Visibility.Collapsed;
        /// <summary>
        /// Visible when numOfCols is 42 or more.
        /// </summary>
        public Visibility Column42
        {
            get { return _b42; }
            set { _b42 = value; OnPropertyChanged(nameof(Column42)); }
        }
        private Visibility _b43 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 43 through 50.
        /// </summary>
        public Visibility Column43
        {
            get { return _b43; }
            set { _b43 = value; OnPropertyChanged(nameof(Column43)); }
        }
        private Visibility _b44 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 44 through 50.
        /// </summary>
        public Visibility Column44
        {
            get { return _b44; }
            set { _b44 = value; OnPropertyChanged(nameof(Column44)); }
        }
        private Visibility _b45 = Visibility.Collapsed;
        /// <summary>
        /// Visible when ocdt has at least 45 entries.
        /// </summary>
        public Visibility Column45
        {
            get { return _b45; }
            set { _b45 = value; OnPropertyChanged(nameof(Column45)); }
        }
        private Visibility _b46 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 46 through 50.
        /// </summary>
        public Visibility Column46
        {
            get { return _b46; }
            set { _b46 = value; OnPropertyChanged(nameof(Column46)); }
        }
        private Visibility _b47 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 47 through 50.
        /// </summary>
        public Visibility Column47
        {
            get { return _b47; }
            set { _b47 = value; OnPropertyChanged(nameof(Column47)); }
        }
        private Visibility _b48 = Visibility.Collapsed;
        /// <summary>
        /// Visible when numOfCols is 48 or more.
        /// </summary>
        public Visibility Column48
        {
            get { return _b48; }
            set { _b48 = value; OnPropertyChanged(nameof(Column48)); }
        }
        private Visibility _b49 = Visibility.Collapsed;
        /// <summary>
        /// Visible for numOfCols of 49 and 50.
        /// </summary>
        public Visibility Column49
        {
            get { return _b49; }
            set { _b49 = value; OnPropertyChanged(nameof(Column49)); }
        }
        private Visibility _b50 = Visibility.Collapsed;
        /// <summary>
        /// Visible only in case 50, which any ocdt of 50 or more entries reaches through the cap.
        /// </summary>
        public Visibility Column50
        {
            get { return _b50; }
            set { _b50 = value; OnPropertyChanged(nameof(Column50)); }
        }
        private Visibility _b51 = Visibility.Collapsed;
        public Visibility TextJson1
        {
            get { return _b51; }
            set { _b51 = value; OnPropertyChanged(nameof(TextJson1)); }
        }
        private Visibility _b52 = Visibility.Collapsed;
        public Visibility TextJson2
        {
            get { return _b52; }
            set { _b52 = value; OnPropertyChanged(nameof(TextJson2)); }
        }
        private Visibility _b53 = Visibility.Collapsed;
        public Visibility TextJson3
        {
            get { return _b53; }
            set { _b53 = value; OnPropertyChanged(nameof(TextJson3)); }
        }
        private Visibility _b54 = Visibility.Collapsed;
        public Visibility TextJson4
        {
            get { return _b54; }
            set { _b54 = value; OnPropertyChanged(nameof(TextJson4)); }
        }
        private Visibility _b55 = Visibility.Collapsed;
        public Visibility TextJson5
        {
            get { return _b55; }
            set { _b55 = value; OnPropertyChanged(nameof(TextJson5)); }
        }
        private Visibility _b56 = Visibility.Collapsed;
        public Visibility TextJson6
        {
            get { return _b56; }
            set { _b56 = value; OnPropertyChanged(nameof(TextJson6)); }
        }
        private Visibility _b57 = Visibility.Collapsed;
        public Visibility TextJson7
        {
            get { return _b57; }
            set { _b57 = value; OnPropertyChanged(nameof(TextJson7)); }
        }
        private Visibility _b58 = Visibility.Collapsed;
        public Visibility TextJson8
        {
            get { return _b58; }
            set { _b58 = value; OnPropertyChanged(nameof(TextJson8)); }
        }
        private Visibility _b59 = Visibility.Collapsed;
        public Visibility TextJson9
        {
            get { return _b59; }
            set { _b59 = value; OnPropertyChanged(nameof(TextJson9)); }
        }
        private Visibility _b60 = Visibility.Collapsed;
        public Visibility TextJson10
        {
            get { return _b60; }
            set { _b60 = value; OnPropertyChanged(nameof(TextJson10)); }
        }
        private Visibility _b61 = Visibility.Collapsed;
        public Visibility TextJson11
        {
            get { return _b61; }
            set { _b61 = value; OnPropertyChanged(nameof(TextJson11)); }
        }
        private Visibility _b62 = Visibility.Collapsed;
        public Visibility TextJson12
        {
            get { return _b62; }
            set { _b62 = value; OnPropertyChanged(nameof(TextJson12)); }
        }
        private Visibility _b63 = Visibility.Collapsed;
        public Visibility TextJson13
        {
            get { return _b63; }
            set { _b63 = value; OnPropertyChanged(nameof(TextJson13)); }
        }
        private Visibility _b64 = Visibility.Collapsed;
        public Visibility TextJson14
        {
            get { return _b64; }
            set { _b64 = value; OnPropertyChanged(nameof(TextJson14)); }
        }
        private Visibility _b65 = Visibility.Collapsed;
        public Visibility TextJson15
        {
            get { return _b65; }
            set { _b65 = value; OnPropertyChanged(nameof(TextJson15)); }
        }
        private Visibility _b66 = Visibility.Collapsed;
        public Visibility TextJson16
        {
            get { return _b66; }
            set { _b66 = value; OnPropertyChanged(nameof(TextJson16)); }
        }
        private Visibility _b67 = Visibility.Collapsed;
        public Visibility TextJson17
        {
            get { return _b67; }
            set { _b67 = value; OnPropertyChanged(nameof(TextJson17)); }
        }
        private Visibility _b68 = Visibility.Collapsed;
        public Visibility TextJson18
        {
            get { return _b68; }
            set { _b68 = value; OnPropertyChanged(nameof(TextJson18)); }
        }
        private Visibility _b69 = Visibility.Collapsed;
        public Visibility TextJson19
        {
            get { return _b69; }
            set { _b69 = value; OnPropertyChanged(nameof(TextJson19)); }
        }
        private Visibility _b70 = Visibility.Collapsed;
        public Visibility TextJson20
        {
            get { return _b70; }
            set { _b70 = value; OnPropertyChanged(nameof(TextJson20)); }
        }
        private Visibility _b71 = Visibility.Collapsed;
        public Visibility TextJson21
        {
            get { return _b71; }
            set { _b71 = value; OnPropertyChanged(nameof(TextJson21)); }
        }
        private Visibility _b72 = Visibility.Collapsed;
        public Visibility TextJson22
        {
            get { return _b72; }
            set { _b72 = value; OnPropertyChanged(nameof(TextJson22)); }
        }
        private Visibility _b73 = Visibility.Collapsed;
        public Visibility TextJson23
        {
            get { return _b73; }
            set { _b73 = value; OnPropertyChanged(nameof(TextJson23)); }
        }
        private Visibility _b74 = Visibility.Collapsed;
        public Visibility TextJson24
        {
            get { return _b74; }
            set { _b74 = value; OnPropertyChanged(nameof(TextJson24)); }
        }
        private Visibility _b75 = Visibility.Collapsed;
        public Visibility TextJson25
        {
            get { return _b75; }
            set { _b75 = value; OnPropertyChanged(nameof(TextJson25)); }
        }
        private Visibility _b76 = Visibility.Collapsed;
        public Visibility TextJson26
        {
            get { return _b76; }
            set { _b76 = value; OnPropertyChanged(nameof(TextJson26)); }
        }
        private Visibility _b77 = Visibility.Collapsed;
        public Visibility TextJson27
        {
            get { return _b77; }
            set { _b77 = value; OnPropertyChanged(nameof(TextJson27)); }
        }
        private Visibility _b78 = Visibility.Collapsed;
        public Visibility TextJson28
        {
            get { return _b78; }
            set { _b78 = value; OnPropertyChanged(nameof(TextJson28)); }
        }
        private Visibility _b79 = Visibility.Collapsed;
        public Visibility TextJson29
        {
            get { return _b79; }
            set { _b79 = value; OnPropertyChanged(nameof(TextJson29)); }
        }
        private Visibility _b80 = Visibility.Collapsed;
        public Visibility TextJson30
        {
            get { return _b80; }
            set { _b80 = value; OnPropertyChanged(nameof(TextJson30)); }
        }
        private Visibility _b81 = Visibility.Collapsed;
        public Visibility TextJson31
        {
            get { return _b81; }
            set { _b81 = value; OnPropertyChanged(nameof(TextJson31)); }
        }
        private Visibility _b82 = Visibility.Collapsed;
        public Visibility TextJson32
        {
            get { return _b82; }
            set { _b82 = value; OnPropertyChanged(nameof(TextJson32)); }
        }
        private Visibility _b83 = Visibility.Collapsed;
        public Visibility TextJson33
        {
            get { return _b83; }
            set { _b83 = value; OnPropertyChanged(nameof(TextJson33)); }
        }
        private Visibility _b84 = Visibility.Collapsed;
        public Visibility TextJson34
        {
            get { return _b84; }
            set { _b84 = value; OnPropertyChanged(nameof(TextJson34)); }
        }
        private Visibility _b85 = Visibility.Collapsed;
        public Visibility TextJson35
        {
            get { return _b85; }
            set { _b85 = value; OnPropertyChanged(nameof(TextJson35)); }
        }
        private Visibility _b86 = Visibility.Collapsed;
        public Visibility TextJson36
        {
            get { return _b86; }
            set { _b86 = value; OnPropertyChanged(nameof(TextJson36)); }
        }
        private Visibility _b87 = Visibility.Collapsed;
        public Visibility TextJson37
        {
            get { return _b87; }
            set { _b87 = value; OnPropertyChanged(nameof(TextJson37)); }
        }
        private Visibility _b88 = Visibility.Collapsed;
        public Visibility TextJson38
        {
            get { return _b88; }
            set { _b88 = value; OnPropertyChanged(nameof(TextJson38)); }
        }
        private Visibility _b89 = Visibility.Collapsed;
        public Visibility TextJson39
        {
            get { return _b89; }
            set { _b89 = value; OnPropertyChanged(nameof(TextJson39)); }
        }
        private Visibility _b90 = Visibility.Collapsed;
        public Visibility TextJson40
        {
            get { return _b90; }
            set { _b90 = value; OnPropertyChanged(nameof(TextJson40)); }
        }
        private Visibility _b91 = Visibility.Collapsed;
        public Visibility TextJson41
        {
            get { return _b91; }
            set { _b91 = value; OnPropertyChanged(nameof(TextJson41)); }
        }
        private Visibility _b92 = Visibility.Collapsed;
        public Visibility TextJson42
        {
            get { return _b92; }
            set { _b92 = value; OnPropertyChanged(nameof(TextJson42)); }
        }
        private Visibility _b93 = Visibility.Collapsed;
        public Visibility TextJson43
        {
            get { return _b93; }
            set { _b93 = value; OnPropertyChanged(nameof(TextJson43)); }
        }
        private Visibility _b94 = Visibility.Collapsed;
        public Visibility TextJson44
        {
            get { return _b94; }
            set { _b94 = value; OnPropertyChanged(nameof(TextJson44)); }
        }
        private Visibility _b95 = Visibility.Collapsed;
        public Visibility TextJson45
        {
            get { return _b95; }
            set { _b95 = value; OnPropertyChanged(nameof(TextJson45)); }
        }
        private Visibility _b96 = Visibility.Collapsed;
        public Visibility TextJson46
        {
            get { return _b96; }
            set { _b96 = value; OnPropertyChanged(nameof(TextJson46)); }
        }
        private Visibility _b97 = Visibility.Collapsed;
        public Visibility TextJson47
        {
            get { return _b97; }
            set { _b97 = value; OnPropertyChanged(nameof(TextJson47)); }
        }
        private Visibility _b98 = Visibility.Collapsed;
        public Visibility TextJson48
        {
            get { return _b98; }
            set { _b98 = value; OnPropertyChanged(nameof(TextJson48)); }
        }
        private Visibility _b99 = Visibility.Collapsed;
        public Visibility TextJson49
        {
            get { return _b99; }
            set { _b99 = value; OnPropertyChanged(nameof(TextJson49)); }
        }
        private Visibility _b100 = Visibility.Collapsed;
        public Visibility TextJson50
        {
            get { return _b100; }
            set { _b100 = value; OnPropertyChanged(nameof(TextJson50)); }
        }
        /// <summary>
        /// ValCol1..ValCol50 hold the edited text of each field and are read back by position in
        /// OnSaveExec, so ValColN belongs to ocdt[N-1].
        /// </summary>
        private string _b101 = String.Empty;
        /// <summary>
        /// Seeded from ColName1 in every constructor case, read when i is 0, checked against
        /// ocdt[0].DataType and copied back to ColName1 after a successful save.
        /// </summary>
        public string ValCol1
        {
            get { return _b101; }
            // No check happens on set; the text is only validated when OnSaveExec runs.
            set { _b101 = value; OnPropertyChanged(nameof(ValCol1)); }
        }
        private string _b102 = String.Empty;
        /// <summary>
        /// Seeded from ColName2 when numOfCols is 2 or more, checked against ocdt[1] when i is 1,
        /// and copied to ColName2 after any successful save, seeded or not.
        /// </summary>
        public string ValCol2
        {
            get { return _b102; }
            set { _b102 = value; OnPropertyChanged(nameof(ValCol2)); }
        }
        private string _b103 = String.Empty;
        /// <summary>
        /// Seeded from ColName3 when numOfCols is at least 3 and read at save when i is 2, with
        /// ocdt[2] giving its type.
        /// </summary>
        public string ValCol3
        {
            get { return _b103; }
            set { _b103 = value; OnPropertyChanged(nameof(ValCol3)); }
        }
        private string _b104 = String.Empty;
        /// <summary>
        /// Seeded from ColName4 for numOfCols of 4 or more, read when i is 3 and checked by
        /// ocdt[3].
        /// </summary>
        public string ValCol4
        {
            get { return _b104; }
            set { _b104 = value; OnPropertyChanged(nameof(ValCol4)); }
        }
        private string _b105 = String.Empty;
        /// <summary>
        /// Seeded from ColName5 when five or more columns exist, read at i = 4 with ocdt[4] as its
        /// column.
        /// </summary>
        public string ValCol5
        {
            get { return _b105; }
            set { _b105 = value; OnPropertyChanged(nameof(ValCol5)); }
        }
        private string _b106 = String.Empty;
        /// <summary>
        /// Seeded from ColName6 for numOfCols of 6 or more, read at i = 5 and typed by ocdt[5].
        /// </summary>
        public string ValCol6
        {
            get { return _b106; }
            set { _b106 = value; OnPropertyChanged(nameof(ValCol6)); }
        }
        private string _b107 = String.Empty;
        /// <summary>
        /// Seeded from ColName7 when numOfCols is at least 7, read at i = 6 against ocdt[6].
        /// </summary>
        public string ValCol7
        {
            get { return _b107; }
            set { _b107 = value; OnPropertyChanged(nameof(ValCol7)); }
        }
        private string _b108 = String.Empty;
        /// <summary>
        /// Seeded from ColName8 for numOfCols of 8 or more, read at i = 7 against ocdt[7].
        /// </summary>
        public string ValCol8
        {
            get { return _b108; }
            set { _b108 = value; OnPropertyChanged(nameof(ValCol8)); }
        }
        private string _b109 = String.Empty;
        /// <summary>
        /// Seeded from ColName9 when numOfCols is at least 9, read at i = 8 against ocdt[8].
        /// </summary>
        public string ValCol9
        {
            get { return _b109; }
            set { _b109 = value; OnPropertyChanged(nameof(ValCol9)); }
        }
        private string _b110 = String.Empty;
        /// <summary>
        /// Seeded from ColName10 for numOfCols of 10 or more, read at i = 9 against ocdt[9].
        /// </summary>
        public string ValCol10
        {
            get { return _b110; }
            set { _b110 = value; OnPropertyChanged(nameof(ValCol10)); }
        }
        private string _b111 = String.Empty;
        /// <summary>
        /// Seeded from ColName11 when numOfCols is at least 11, read at i = 10 against ocdt[10].
        /// </summary>
        public string ValCol11
        {
            get { return _b111; }
            set { _b111 = value; OnPropertyChanged(nameof(ValCol11)); }
        }
        private string _b112 = String.Empty;
        /// <summary>
        /// Seeded from ColName12 for numOfCols of 12 or more, read at i = 11 against ocdt[11].
        /// </summary>
        public string ValCol12
        {
            get { return _b112; }
            set { _b112 = value; OnPropertyChanged(nameof(ValCol12)); }
        }
        private string _b113 = String.Empty;
        /// <summary>
        /// Seeded from ColName13 when numOfCols is at least 13, read at i = 12 against ocdt[12].
        /// </summary>
        public string ValCol13
        {
            get { return _b113; }
            set { _b113 = value; OnPropertyChanged(nameof(ValCol13)); }
        }
        private string _b114 = String.Empty;
        /// <summary>
        /// Seeded from ColName14 for numOfCols of 14 or more, read at i = 13 against ocdt[13].
        /// </summary>
        public string ValCol14
        {
            get { return _b114; }
            set { _b114 = value; OnPropertyChanged(nameof(ValCol14)); }
        }
        private string _b115 = String.Empty;
        /// <summary>
        /// Seeded from ColName15 when numOfCols is at least 15, read at i = 14 against ocdt[14].
        /// </summary>
        public string ValCol15
        {
            get { return _b115; }
            set { _b115 = value; OnPropertyChanged(nameof(ValCol15)); }
        }
        private string _b116 = String.Empty;
        /// <summary>
        /// Seeded from ColName16 for numOfCols of 16 or more, read at i = 15 against ocdt[15].
        /// </summary>
        public string ValCol16
        {
            get { return _b116; }
            set { _b116 = value; OnPropertyChanged(nameof(ValCol16)); }
        }
        private string _b117 = String.Empty;
        /// <summary>
        /// Seeded from ColName17 when numOfCols is at least 17, read at i = 16 against ocdt[16].
        /// </summary>
        public string ValCol17
        {
            get { return _b117; }
            set { _b117 = value; OnPropertyChanged(nameof(ValCol17)); }
        }
        private string _b118 = String.Empty;
        /// <summary>
        /// Seeded from ColName18 for numOfCols of 18 or more, read at i = 17 against ocdt[17].
        /// </summary>
        public string ValCol18
        {
            get { return _b118; }
            set { _b118 = value; OnPropertyChanged(nameof(ValCol18)); }
        }
        private string _b119 = String.Empty;
        /// <summary>
        /// Seeded from ColName19 when numOfCols is at least 19, read at i = 18 against ocdt[18].
        /// </summary>
        public string ValCol19
        {
            get { return _b119; }
            set { _b119 = value; OnPropertyChanged(nameof(ValCol19)); }
        }
        private string _b120 = String.Empty;
        /// <summary>
        /// Seeded from ColName20 for numOfCols of 20 or more, read at i = 19 against ocdt[19].
        /// </summary>
        public string ValCol20
        {
            get { return _b120; }
            set { _b120 = value; OnPropertyChanged(nameof(ValCol20)); }
        }
        private string _b121 = String.Empty;
        /// <summary>
        /// Seeded from ColName21 when numOfCols is at least 21, read at i = 20 against ocdt[20].
        /// </summary>
        public string ValCol21
        {
            get { return _b121; }
            set { _b121 = value; OnPropertyChanged(nameof(ValCol21)); }
        }
        private string _b122 = String.Empty;
        /// <summary>
        /// Seeded from ColName22 for numOfCols of 22 or more, read at i = 21 against ocdt[21].
        /// </summary>
        public string ValCol22
        {
            get { return _b122; }
            set { _b122 = value; OnPropertyChanged(nameof(ValCol22)); }
        }
        private string _b123 = String.Empty;
        /// <summary>
        /// Seeded from ColName23 when numOfCols is at least 23, read at i = 22 against ocdt[22].
        /// </summary>
        public string ValCol23
        {
            get { return _b123; }
            set { _b123 = value; OnPropertyChanged(nameof(ValCol23)); }
        }
        private string _b124 = String.Empty;
        /// <summary>
        /// Seeded from ColName24 for numOfCols of 24 or more, read at i = 23 against ocdt[23].
        /// </summary>
        public string ValCol24
        {
            get { return _b124; }
            set { _b124 = value; OnPropertyChanged(nameof(ValCol24)); }
        }
        private string _b125 = String.Empty;
        /// <summary>
        /// Seeded from ColName25 when numOfCols is at least 25, read at i = 24 against ocdt[24].
        /// </summary>
        public string ValCol25
        {
            get { return _b125; }
            set { _b125 = value; OnPropertyChanged(nameof(ValCol25)); }
        }
        private string _b126 = String.Empty;
        /// <summary>
        /// Seeded from ColName26 for numOfCols of 26 or more, read at i = 25 against ocdt[25].
        /// </summary>
        public string ValCol26
        {
            get { return _b126; }
            set { _b126 = value; OnPropertyChanged(nameof(ValCol26)); }
        }
        private string _b127 = String.Empty;
        /// <summary>
        /// Seeded from ColName27 when numOfCols is at least 27, read at i = 26 against ocdt[26].
        /// </summary>
        public string ValCol27
        {
            get { return _b127; }
            set { _b127 = value; OnPropertyChanged(nameof(ValCol27)); }
        }
        private string _b128 = String.Empty;
        /// <summary>
        /// Seeded from ColName28 for numOfCols of 28 or more, read at i = 27 against ocdt[27].
        /// </summary>
        public string ValCol28
        {
            get { return _b128; }
            set { _b128 = value; OnPropertyChanged(nameof(ValCol28)); }
        }
        private string _b129 = String.Empty;
        /// <summary>
        /// Seeded from ColName29 when numOfCols is at least 29, read at i = 28 against ocdt[28].
        /// </summary>
        public string ValCol29
        {
            get { return _b129; }
            set { _b129 = value; OnPropertyChanged(nameof(ValCol29)); }
        }
        private string _b130 = String.Empty;
        /// <summary>
        /// Seeded from ColName30 for numOfCols of 30 or more, read at i = 29 against ocdt[29].
        /// </summary>
        public string ValCol30
        {
            get { return _b130; }
            set { _b130 = value; OnPropertyChanged(nameof(ValCol30)); }
        }
        private string _b131 = String.Empty;
        /// <summary>
        /// Seeded from ColName31 when numOfCols is at least 31, read at i = 30 against ocdt[30].
        /// </summary>
        public string ValCol31
        {
            get { return _b131; }
            set { _b131 = value; OnPropertyChanged(nameof(ValCol31)); }
        }
        private string _b132 = String.Empty;
        /// <summary>
        /// Seeded from ColName32 for numOfCols of 32 or more, read at i = 31 against ocdt[31].
        /// </summary>
        public string ValCol32
        {
            get { return _b132; }
            set { _b132 = value; OnPropertyChanged(nameof(ValCol32)); }
        }
        private string _b133 = String.Empty;
        /// <summary>
        /// Seeded from ColName33 when numOfCols is at least 33, read at i = 32 against ocdt[32].
        /// </summary>
        public string ValCol33
        {
            get { return _b133; }
            set { _b133 = value; OnPropertyChanged(nameof(ValCol33)); }
        }
        private string _b134 = String.Empty;
        /// <summary>
        /// Seeded from ColName34 for numOfCols of 34 or more, read at i = 33 against ocdt[33].
        /// </summary>
        public string ValCol34
        {
            get { return _b134; }
            set { _b134 = value; OnPropertyChanged(nameof(ValCol34)); }
        }
        private string _b135 = String.Empty;
        /// <summary>
        /// Seeded from ColName35 when numOfCols is at least 35, read at i = 34 against ocdt[34].
        /// </summary>
        public string ValCol35
        {
            get { return _b135; }
            set { _b135 = value; OnPropertyChanged(nameof(ValCol35)); }
        }
        private string _b136 = String.Empty;
        /// <summary>
        /// Seeded from ColName36 for numOfCols of 36 or more, read at i = 35 against ocdt[35].
        /// </summary>
        public string ValCol36
        {
            get { return _b136; }
            set { _b136 = value; OnPropertyChanged(nameof(ValCol36)); }
        }
        private string _b137 = String.Empty;
        /// <summary>
        /// Seeded from ColName37 when numOfCols is at least 37, read at i = 36 against ocdt[36].
        /// </summary>
        public string ValCol37
        {
            get { return _b137; }
            set { _b137 = value; OnPropertyChanged(nameof(ValCol37)); }
        }
        private string _b138 = String.Empty;
        /// <summary>
        /// Seeded from ColName38 for numOfCols of 38 or more, read at i = 37 against ocdt[37].
        /// </summary>
        public string ValCol38
        {
            get { return _b138; }
            set { _b138 = value; OnPropertyChanged(nameof(ValCol38)); }
        }
        private string _b139 = String.Empty;
        /// <summary>
        /// Seeded from ColName39 when numOfCols is at least 39, read at i = 38 against ocdt[38].
        /// </summary>
        public string ValCol39
        {
            get { return _b139; }
            set { _b139 = value; OnPropertyChanged(nameof(ValCol39)); }
        }
        private string _b140 = String.Empty;
        /// <summary>
        /// Seeded from ColName40 for numOfCols of 40 or more, read at i = 39 against ocdt[39].
        /// </summary>
        public string ValCol40
        {
            get { return _b140; }
            set { _b140 = value; OnPropertyChanged(nameof(ValCol40)); }
        }
        private string _b141 = String.Empty;
        /// <summary>
        /// Seeded from ColName41 when numOfCols is at least 41, read at i = 40 against ocdt[40].
        /// </summary>
        public string ValCol41
        {
            get { return _b141; }
            set { _b141 = value; OnPropertyChanged(nameof(ValCol41)); }
        }
        private string _b142 = String.Empty;
        /// <summary>
        /// Seeded from ColName42 for numOfCols of 42 or more, read at i = 41 against ocdt[41].
        /// </summary>
        public string ValCol42
        {
            get { return _b142; }
            set { _b142 = value; OnPropertyChanged(nameof(ValCol42)); }
        }
        private string _b143 = String.Empty;
        /// <summary>
        /// Seeded from ColName43 when numOfCols is at least 43, read at i = 42 against ocdt[42].
        /// </summary>
        public string ValCol43
        {
            get { return _b143; }
            set { _b143 = value; OnPropertyChanged(nameof(ValCol43)); }
        }
        private string _b144 = String.Empty;
        /// <summary>
        /// Seeded from ColName44 for numOfCols of 44 or more, read at i = 43 against ocdt[43].
        /// </summary>
        public string ValCol44
        {
            get { return _b144; }
            set { _b144 = value; OnPropertyChanged(nameof(ValCol44)); }
        }
        private string _b145 = String.Empty;
        /// <summary>
        /// Seeded from ColName45 when numOfCols is at least 45, read at i = 44 against ocdt[44].
        /// </summary>
        public string ValCol45
        {
            get { return _b145; }
            set { _b145 = value; OnPropertyChanged(nameof(ValCol45)); }
        }
        private string _b146 = String.Empty;
        /// <summary>
        /// Seeded from ColName46 for numOfCols of 46 or more, read at i = 45 against ocdt[45].
        /// </summary>
        public string ValCol46
        {
            get { return _b146; }
            set { _b146 = value; OnPropertyChanged(nameof(ValCol46)); }
        }
        private string _b147 = String.Empty;
        /// <summary>
        /// Seeded from ColName47 when numOfCols is at least 47, read at i = 46 against ocdt[46].
        /// </summary>
        public string ValCol47
        {
            get { return _b147; }
            set { _b147 = value; OnPropertyChanged(nameof(ValCol47)); }
        }
        private string _b148 = String.Empty;
        /// <summary>
        /// Seeded from ColName48 for numOfCols of 48 or more, read at i = 47 against ocdt[47].
        /// </summary>
        public string ValCol48
        {
            get { return _b148; }
            set { _b148 = value; OnPropertyChanged(nameof(ValCol48)); }
        }
        private string _b149 = String.Empty;
        /// <summary>
        /// Seeded from ColName49 when numOfCols is 49 or 50, read at i = 48 against ocdt[48].
        /// </summary>
        public string ValCol49
        {
            get { return _b149; }
            set { _b149 = value; OnPropertyChanged(nameof(ValCol49)); }
        }
        private string _b150 = String.Empty;
        /// <summary>
        /// Seeded from ColName50 only in case 50 and read at i = 49, the last index the save loop
        /// can reach, against ocdt[49].
        /// </summary>
        public string ValCol50
        {
            get { return _b150; }
            set { _b150 = value; OnPropertyChanged(nameof(ValCol50)); }
        }
        /// <summary>
        /// The command parameter is the hosting ChildWindow; Save closes it only after a successful
        /// update.
        /// </summary>
        public Core.RelayCommand<ChildWindow> SaveCmd
        {
            // Assigned once in the constructor; the private setter keeps bindings from replacing
            // it.
            get; private set;
        }
        /// <summary>
        /// Its handler touches neither customTable nor the database, so cancelling leaves the
        /// record exactly as it was.
        /// </summary>
        public Core.RelayCommand<ChildWindow> CancelCmd
        {
            get; private set;
        }
        /// <summary>
        /// Fixed at construction from ocdt.Count, capped at the 50 fields; OnSaveExec loops exactly
        /// this many times.
        /// </summary>
        int numOfCols = 0;
        /// <summary>
        /// Reads the static ocdt and customTable, so both must be set before the dialog is created;
        /// a null in either throws here. numOfCols is taken once, so later changes to ocdt do not
        /// change how many fields are shown or saved.
        /// </summary>
        public EditRecord_Dlg()
        {
            // The commands are created first, so they exist even if the constructor later throws
            // on a null ocdt or customTable.
            SaveCmd = new Core.RelayCommand<ChildWindow>(OnSaveExec);
            CancelCmd = new Core.RelayCommand<ChildWindow>(OnCancelExec);
            // Worked cases: an ocdt of 12 entries gives 12, one of 60 gives 50, and an empty one
            // gives 0. The save loop later runs exactly this many passes.
            numOfCols = Math.Min(ocdt.Count, 50);
            // Shows fields 1..numOfCols and seeds each from the matching customTable.ColNameN; the
            // rest stay Collapsed and String.Empty. C# cases do not fall through, so each case
            // lists every field up to its count. Columns past the 50th are neither shown nor
            // saved, so their values stay as they are.
            switch (numOfCols)
            {
                // With two columns, only fields 1 and 2 open, and a successful save sends two SET
                // items.
                case 2:
                    Column1 = Column2 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    break;
                case 3:
                    Column1 = Column2 = Column3 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    break;
                case 4:
                    Column1 = Column2 = Column3 = Column4 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    break;
                case 5:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    break;
                case 6:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    break;
                case 7:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    break;
                case 8:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    break;
                case 9:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    break;
                case 10:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    break;
                case 11:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    break;
                case 12:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    break;
                case 13:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    break;
                case 14:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    break;
                case 15:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    break;
                case 16:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    break;
                case 17:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    break;
                case 18:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    break;
                case 19:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    break;
                case 20:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    break;
                case 21:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    break;
                case 22:
                    // Split over two lines only for length; each property is still set to Visible
                    // and raises its own change notification.
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Visibility.Visible;
                    Column22 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    break;
                // Cases 22 to 28 share the same first line of 21 properties and put the remaining
                // ones on a second line.
                case 23:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Visibility.Visible;
                    Column22 = Column23 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    ValCol23 = customTable.ColName23;
                    break;
                case 24:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Visibility.Visible;
                    Column22 = Column23 = Column24 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    ValCol23 = customTable.ColName23;
                    ValCol24 = customTable.ColName24;
                    break;
                case 25:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Visibility.Visible;
                    Column22 = Column23 = Column24 = Column25 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    ValCol23 = customTable.ColName23;
                    ValCol24 = customTable.ColName24;
                    ValCol25 = customTable.ColName25;
                    break;
                case 26:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Visibility.Visible;
                    Column22 = Column23 = Column24 = Column25 = Column26 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    ValCol23 = customTable.ColName23;
                    ValCol24 = customTable.ColName24;
                    ValCol25 = customTable.ColName25;
                    ValCol26 = customTable.ColName26;
                    break;
                case 27:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Visibility.Visible;
                    Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    ValCol23 = customTable.ColName23;
                    ValCol24 = customTable.ColName24;
                    ValCol25 = customTable.ColName25;
                    ValCol26 = customTable.ColName26;
                    ValCol27 = customTable.ColName27;
                    break;
                case 28:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Column21 = Visibility.Visible;
                    Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    ValCol23 = customTable.ColName23;
                    ValCol24 = customTable.ColName24;
                    ValCol25 = customTable.ColName25;
                    ValCol26 = customTable.ColName26;
                    ValCol27 = customTable.ColName27;
                    ValCol28 = customTable.ColName28;
                    break;
                // From here the first line stops at Column20 and the second starts at Column21;
                // which line sets a property makes no difference.
                case 29:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Visibility.Visible;
                    Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    ValCol23 = customTable.ColName23;
                    ValCol24 = customTable.ColName24;
                    ValCol25 = customTable.ColName25;
                    ValCol26 = customTable.ColName26;
                    ValCol27 = customTable.ColName27;
                    ValCol28 = customTable.ColName28;
                    ValCol29 = customTable.ColName29;
                    break;
                case 30:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Visibility.Visible;
                    Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    ValCol23 = customTable.ColName23;
                    ValCol24 = customTable.ColName24;
                    ValCol25 = customTable.ColName25;
                    ValCol26 = customTable.ColName26;
                    ValCol27 = customTable.ColName27;
                    ValCol28 = customTable.ColName28;
                    ValCol29 = customTable.ColName29;
                    ValCol30 = customTable.ColName30;
                    break;
                case 31:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Visibility.Visible;
                    Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    ValCol23 = customTable.ColName23;
                    ValCol24 = customTable.ColName24;
                    ValCol25 = customTable.ColName25;
                    ValCol26 = customTable.ColName26;
                    ValCol27 = customTable.ColName27;
                    ValCol28 = customTable.ColName28;
                    ValCol29 = customTable.ColName29;
                    ValCol30 = customTable.ColName30;
                    ValCol31 = customTable.ColName31;
                    break;
                case 32:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Visibility.Visible;
                    Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    ValCol23 = customTable.ColName23;
                    ValCol24 = customTable.ColName24;
                    ValCol25 = customTable.ColName25;
                    ValCol26 = customTable.ColName26;
                    ValCol27 = customTable.ColName27;
                    ValCol28 = customTable.ColName28;
                    ValCol29 = customTable.ColName29;
                    ValCol30 = customTable.ColName30;
                    ValCol31 = customTable.ColName31;
                    ValCol32 = customTable.ColName32;
                    break;
                case 33:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Visibility.Visible;
                    Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    ValCol23 = customTable.ColName23;
                    ValCol24 = customTable.ColName24;
                    ValCol25 = customTable.ColName25;
                    ValCol26 = customTable.ColName26;
                    ValCol27 = customTable.ColName27;
                    ValCol28 = customTable.ColName28;
                    ValCol29 = customTable.ColName29;
                    ValCol30 = customTable.ColName30;
                    ValCol31 = customTable.ColName31;
                    ValCol32 = customTable.ColName32;
                    ValCol33 = customTable.ColName33;
                    break;
                case 34:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Visibility.Visible;
                    Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    ValCol23 = customTable.ColName23;
                    ValCol24 = customTable.ColName24;
                    ValCol25 = customTable.ColName25;
                    ValCol26 = customTable.ColName26;
                    ValCol27 = customTable.ColName27;
                    ValCol28 = customTable.ColName28;
                    ValCol29 = customTable.ColName29;
                    ValCol30 = customTable.ColName30;
                    ValCol31 = customTable.ColName31;
                    ValCol32 = customTable.ColName32;
                    ValCol33 = customTable.ColName33;
                    ValCol34 = customTable.ColName34;
                    break;
                case 35:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Visibility.Visible;
                    Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    ValCol23 = customTable.ColName23;
                    ValCol24 = customTable.ColName24;
                    ValCol25 = customTable.ColName25;
                    ValCol26 = customTable.ColName26;
                    ValCol27 = customTable.ColName27;
                    ValCol28 = customTable.ColName28;
                    ValCol29 = customTable.ColName29;
                    ValCol30 = customTable.ColName30;
                    ValCol31 = customTable.ColName31;
                    ValCol32 = customTable.ColName32;
                    ValCol33 = customTable.ColName33;
                    ValCol34 = customTable.ColName34;
                    ValCol35 = customTable.ColName35;
                    break;
                case 36:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Visibility.Visible;
                    Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    ValCol23 = customTable.ColName23;
                    ValCol24 = customTable.ColName24;
                    ValCol25 = customTable.ColName25;
                    ValCol26 = customTable.ColName26;
                    ValCol27 = customTable.ColName27;
                    ValCol28 = customTable.ColName28;
                    ValCol29 = customTable.ColName29;
                    ValCol30 = customTable.ColName30;
                    ValCol31 = customTable.ColName31;
                    ValCol32 = customTable.ColName32;
                    ValCol33 = customTable.ColName33;
                    ValCol34 = customTable.ColName34;
                    ValCol35 = customTable.ColName35;
                    ValCol36 = customTable.ColName36;
                    break;
                case 37:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Visibility.Visible;
                    Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Column37 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    ValCol23 = customTable.ColName23;
                    ValCol24 = customTable.ColName24;
                    ValCol25 = customTable.ColName25;
                    ValCol26 = customTable.ColName26;
                    ValCol27 = customTable.ColName27;
                    ValCol28 = customTable.ColName28;
                    ValCol29 = customTable.ColName29;
                    ValCol30 = customTable.ColName30;
                    ValCol31 = customTable.ColName31;
                    ValCol32 = customTable.ColName32;
                    ValCol33 = customTable.ColName33;
                    ValCol34 = customTable.ColName34;
                    ValCol35 = customTable.ColName35;
                    ValCol36 = customTable.ColName36;
                    ValCol37 = customTable.ColName37;
                    break;
                case 38:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Visibility.Visible;
                    Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Column37 = Column38 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    ValCol23 = customTable.ColName23;
                    ValCol24 = customTable.ColName24;
                    ValCol25 = customTable.ColName25;
                    ValCol26 = customTable.ColName26;
                    ValCol27 = customTable.ColName27;
                    ValCol28 = customTable.ColName28;
                    ValCol29 = customTable.ColName29;
                    ValCol30 = customTable.ColName30;
                    ValCol31 = customTable.ColName31;
                    ValCol32 = customTable.ColName32;
                    ValCol33 = customTable.ColName33;
                    ValCol34 = customTable.ColName34;
                    ValCol35 = customTable.ColName35;
                    ValCol36 = customTable.ColName36;
                    ValCol37 = customTable.ColName37;
                    ValCol38 = customTable.ColName38;
                    break;
                case 39:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Visibility.Visible;
                    Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Column37 = Column38 = Column39 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    ValCol23 = customTable.ColName23;
                    ValCol24 = customTable.ColName24;
                    ValCol25 = customTable.ColName25;
                    ValCol26 = customTable.ColName26;
                    ValCol27 = customTable.ColName27;
                    ValCol28 = customTable.ColName28;
                    ValCol29 = customTable.ColName29;
                    ValCol30 = customTable.ColName30;
                    ValCol31 = customTable.ColName31;
                    ValCol32 = customTable.ColName32;
                    ValCol33 = customTable.ColName33;
                    ValCol34 = customTable.ColName34;
                    ValCol35 = customTable.ColName35;
                    ValCol36 = customTable.ColName36;
                    ValCol37 = customTable.ColName37;
                    ValCol38 = customTable.ColName38;
                    ValCol39 = customTable.ColName39;
                    break;
                case 40:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Visibility.Visible;
                    Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Column37 = Column38 = Column39 = Column40 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    ValCol23 = customTable.ColName23;
                    ValCol24 = customTable.ColName24;
                    ValCol25 = customTable.ColName25;
                    ValCol26 = customTable.ColName26;
                    ValCol27 = customTable.ColName27;
                    ValCol28 = customTable.ColName28;
                    ValCol29 = customTable.ColName29;
                    ValCol30 = customTable.ColName30;
                    ValCol31 = customTable.ColName31;
                    ValCol32 = customTable.ColName32;
                    ValCol33 = customTable.ColName33;
                    ValCol34 = customTable.ColName34;
                    ValCol35 = customTable.ColName35;
                    ValCol36 = customTable.ColName36;
                    ValCol37 = customTable.ColName37;
                    ValCol38 = customTable.ColName38;
                    ValCol39 = customTable.ColName39;
                    ValCol40 = customTable.ColName40;
                    break;
                // Cases 41 to 50 use three assignment lines of 20, 20 and the remainder, so case
                // 41 adds only Column41 on the third.
                case 41:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Visibility.Visible;
                    Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Column37 = Column38 = Column39 = Column40 = Visibility.Visible;
                    Column41 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    ValCol23 = customTable.ColName23;
                    ValCol24 = customTable.ColName24;
                    ValCol25 = customTable.ColName25;
                    ValCol26 = customTable.ColName26;
                    ValCol27 = customTable.ColName27;
                    ValCol28 = customTable.ColName28;
                    ValCol29 = customTable.ColName29;
                    ValCol30 = customTable.ColName30;
                    ValCol31 = customTable.ColName31;
                    ValCol32 = customTable.ColName32;
                    ValCol33 = customTable.ColName33;
                    ValCol34 = customTable.ColName34;
                    ValCol35 = customTable.ColName35;
                    ValCol36 = customTable.ColName36;
                    ValCol37 = customTable.ColName37;
                    ValCol38 = customTable.ColName38;
                    ValCol39 = customTable.ColName39;
                    ValCol40 = customTable.ColName40;
                    ValCol41 = customTable.ColName41;
                    break;
                case 42:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Visibility.Visible;
                    Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Column37 = Column38 = Column39 = Column40 = Visibility.Visible;
                    Column41 = Column42 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    ValCol23 = customTable.ColName23;
                    ValCol24 = customTable.ColName24;
                    ValCol25 = customTable.ColName25;
                    ValCol26 = customTable.ColName26;
                    ValCol27 = customTable.ColName27;
                    ValCol28 = customTable.ColName28;
                    ValCol29 = customTable.ColName29;
                    ValCol30 = customTable.ColName30;
                    ValCol31 = customTable.ColName31;
                    ValCol32 = customTable.ColName32;
                    ValCol33 = customTable.ColName33;
                    ValCol34 = customTable.ColName34;
                    ValCol35 = customTable.ColName35;
                    ValCol36 = customTable.ColName36;
                    ValCol37 = customTable.ColName37;
                    ValCol38 = customTable.ColName38;
                    ValCol39 = customTable.ColName39;
                    ValCol40 = customTable.ColName40;
                    ValCol41 = customTable.ColName41;
                    ValCol42 = customTable.ColName42;
                    break;
                case 43:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Visibility.Visible;
                    Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Column37 = Column38 = Column39 = Column40 = Visibility.Visible;
                    Column41 = Column42 = Column43 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    ValCol23 = customTable.ColName23;
                    ValCol24 = customTable.ColName24;
                    ValCol25 = customTable.ColName25;
                    ValCol26 = customTable.ColName26;
                    ValCol27 = customTable.ColName27;
                    ValCol28 = customTable.ColName28;
                    ValCol29 = customTable.ColName29;
                    ValCol30 = customTable.ColName30;
                    ValCol31 = customTable.ColName31;
                    ValCol32 = customTable.ColName32;
                    ValCol33 = customTable.ColName33;
                    ValCol34 = customTable.ColName34;
                    ValCol35 = customTable.ColName35;
                    ValCol36 = customTable.ColName36;
                    ValCol37 = customTable.ColName37;
                    ValCol38 = customTable.ColName38;
                    ValCol39 = customTable.ColName39;
                    ValCol40 = customTable.ColName40;
                    ValCol41 = customTable.ColName41;
                    ValCol42 = customTable.ColName42;
                    ValCol43 = customTable.ColName43;
                    break;
                case 44:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Visibility.Visible;
                    Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Column37 = Column38 = Column39 = Column40 = Visibility.Visible;
                    Column41 = Column42 = Column43 = Column44 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    ValCol23 = customTable.ColName23;
                    ValCol24 = customTable.ColName24;
                    ValCol25 = customTable.ColName25;
                    ValCol26 = customTable.ColName26;
                    ValCol27 = customTable.ColName27;
                    ValCol28 = customTable.ColName28;
                    ValCol29 = customTable.ColName29;
                    ValCol30 = customTable.ColName30;
                    ValCol31 = customTable.ColName31;
                    ValCol32 = customTable.ColName32;
                    ValCol33 = customTable.ColName33;
                    ValCol34 = customTable.ColName34;
                    ValCol35 = customTable.ColName35;
                    ValCol36 = customTable.ColName36;
                    ValCol37 = customTable.ColName37;
                    ValCol38 = customTable.ColName38;
                    ValCol39 = customTable.ColName39;
                    ValCol40 = customTable.ColName40;
                    ValCol41 = customTable.ColName41;
                    ValCol42 = customTable.ColName42;
                    ValCol43 = customTable.ColName43;
                    ValCol44 = customTable.ColName44;
                    break;
                case 45:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Visibility.Visible;
                    Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Column37 = Column38 = Column39 = Column40 = Visibility.Visible;
                    Column41 = Column42 = Column43 = Column44 = Column45 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    ValCol23 = customTable.ColName23;
                    ValCol24 = customTable.ColName24;
                    ValCol25 = customTable.ColName25;
                    ValCol26 = customTable.ColName26;
                    ValCol27 = customTable.ColName27;
                    ValCol28 = customTable.ColName28;
                    ValCol29 = customTable.ColName29;
                    ValCol30 = customTable.ColName30;
                    ValCol31 = customTable.ColName31;
                    ValCol32 = customTable.ColName32;
                    ValCol33 = customTable.ColName33;
                    ValCol34 = customTable.ColName34;
                    ValCol35 = customTable.ColName35;
                    ValCol36 = customTable.ColName36;
                    ValCol37 = customTable.ColName37;
                    ValCol38 = customTable.ColName38;
                    ValCol39 = customTable.ColName39;
                    ValCol40 = customTable.ColName40;
                    ValCol41 = customTable.ColName41;
                    ValCol42 = customTable.ColName42;
                    ValCol43 = customTable.ColName43;
                    ValCol44 = customTable.ColName44;
                    ValCol45 = customTable.ColName45;
                    break;
                case 46:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Visibility.Visible;
                    Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Column37 = Column38 = Column39 = Column40 = Visibility.Visible;
                    Column41 = Column42 = Column43 = Column44 = Column45 = Column46 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    ValCol23 = customTable.ColName23;
                    ValCol24 = customTable.ColName24;
                    ValCol25 = customTable.ColName25;
                    ValCol26 = customTable.ColName26;
                    ValCol27 = customTable.ColName27;
                    ValCol28 = customTable.ColName28;
                    ValCol29 = customTable.ColName29;
                    ValCol30 = customTable.ColName30;
                    ValCol31 = customTable.ColName31;
                    ValCol32 = customTable.ColName32;
                    ValCol33 = customTable.ColName33;
                    ValCol34 = customTable.ColName34;
                    ValCol35 = customTable.ColName35;
                    ValCol36 = customTable.ColName36;
                    ValCol37 = customTable.ColName37;
                    ValCol38 = customTable.ColName38;
                    ValCol39 = customTable.ColName39;
                    ValCol40 = customTable.ColName40;
                    ValCol41 = customTable.ColName41;
                    ValCol42 = customTable.ColName42;
                    ValCol43 = customTable.ColName43;
                    ValCol44 = customTable.ColName44;
                    ValCol45 = customTable.ColName45;
                    ValCol46 = customTable.ColName46;
                    break;
                case 47:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Visibility.Visible;
                    Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Column37 = Column38 = Column39 = Column40 = Visibility.Visible;
                    Column41 = Column42 = Column43 = Column44 = Column45 = Column46 = Column47 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    ValCol23 = customTable.ColName23;
                    ValCol24 = customTable.ColName24;
                    ValCol25 = customTable.ColName25;
                    ValCol26 = customTable.ColName26;
                    ValCol27 = customTable.ColName27;
                    ValCol28 = customTable.ColName28;
                    ValCol29 = customTable.ColName29;
                    ValCol30 = customTable.ColName30;
                    ValCol31 = customTable.ColName31;
                    ValCol32 = customTable.ColName32;
                    ValCol33 = customTable.ColName33;
                    ValCol34 = customTable.ColName34;
                    ValCol35 = customTable.ColName35;
                    ValCol36 = customTable.ColName36;
                    ValCol37 = customTable.ColName37;
                    ValCol38 = customTable.ColName38;
                    ValCol39 = customTable.ColName39;
                    ValCol40 = customTable.ColName40;
                    ValCol41 = customTable.ColName41;
                    ValCol42 = customTable.ColName42;
                    ValCol43 = customTable.ColName43;
                    ValCol44 = customTable.ColName44;
                    ValCol45 = customTable.ColName45;
                    ValCol46 = customTable.ColName46;
                    ValCol47 = customTable.ColName47;
                    break;
                case 48:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Visibility.Visible;
                    Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Column37 = Column38 = Column39 = Column40 = Visibility.Visible;
                    Column41 = Column42 = Column43 = Column44 = Column45 = Column46 = Column47 = Column48 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    ValCol23 = customTable.ColName23;
                    ValCol24 = customTable.ColName24;
                    ValCol25 = customTable.ColName25;
                    ValCol26 = customTable.ColName26;
                    ValCol27 = customTable.ColName27;
                    ValCol28 = customTable.ColName28;
                    ValCol29 = customTable.ColName29;
                    ValCol30 = customTable.ColName30;
                    ValCol31 = customTable.ColName31;
                    ValCol32 = customTable.ColName32;
                    ValCol33 = customTable.ColName33;
                    ValCol34 = customTable.ColName34;
                    ValCol35 = customTable.ColName35;
                    ValCol36 = customTable.ColName36;
                    ValCol37 = customTable.ColName37;
                    ValCol38 = customTable.ColName38;
                    ValCol39 = customTable.ColName39;
                    ValCol40 = customTable.ColName40;
                    ValCol41 = customTable.ColName41;
                    ValCol42 = customTable.ColName42;
                    ValCol43 = customTable.ColName43;
                    ValCol44 = customTable.ColName44;
                    ValCol45 = customTable.ColName45;
                    ValCol46 = customTable.ColName46;
                    ValCol47 = customTable.ColName47;
                    ValCol48 = customTable.ColName48;
                    break;
                case 49:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Visibility.Visible;
                    Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Column37 = Column38 = Column39 = Column40 = Visibility.Visible;
                    Column41 = Column42 = Column43 = Column44 = Column45 = Column46 = Column47 = Column48 = Column49 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    ValCol23 = customTable.ColName23;
                    ValCol24 = customTable.ColName24;
                    ValCol25 = customTable.ColName25;
                    ValCol26 = customTable.ColName26;
                    ValCol27 = customTable.ColName27;
                    ValCol28 = customTable.ColName28;
                    ValCol29 = customTable.ColName29;
                    ValCol30 = customTable.ColName30;
                    ValCol31 = customTable.ColName31;
                    ValCol32 = customTable.ColName32;
                    ValCol33 = customTable.ColName33;
                    ValCol34 = customTable.ColName34;
                    ValCol35 = customTable.ColName35;
                    ValCol36 = customTable.ColName36;
                    ValCol37 = customTable.ColName37;
                    ValCol38 = customTable.ColName38;
                    ValCol39 = customTable.ColName39;
                    ValCol40 = customTable.ColName40;
                    ValCol41 = customTable.ColName41;
                    ValCol42 = customTable.ColName42;
                    ValCol43 = customTable.ColName43;
                    ValCol44 = customTable.ColName44;
                    ValCol45 = customTable.ColName45;
                    ValCol46 = customTable.ColName46;
                    ValCol47 = customTable.ColName47;
                    ValCol48 = customTable.ColName48;
                    ValCol49 = customTable.ColName49;
                    break;
                // The only case that shows and seeds every field; any ocdt with 50 or more entries
                // lands here through the cap.
                case 50:
                    Column1 = Column2 = Column3 = Column4 = Column5 = Column6 = Column7 = Column8 = Column9 = Column10 = Column11 = Column12 = Column13 = Column14 = Column15 = Column16 = Column17 = Column18 = Column19 = Column20 = Visibility.Visible;
                    Column21 = Column22 = Column23 = Column24 = Column25 = Column26 = Column27 = Column28 = Column29 = Column30 = Column31 = Column32 = Column33 = Column34 = Column35 = Column36 = Column37 = Column38 = Column39 = Column40 = Visibility.Visible;
                    Column41 = Column42 = Column43 = Column44 = Column45 = Column46 = Column47 = Column48 = Column49 = Column50 = Visibility.Visible;
                    ValCol1 = customTable.ColName1;
                    ValCol2 = customTable.ColName2;
                    ValCol3 = customTable.ColName3;
                    ValCol4 = customTable.ColName4;
                    ValCol5 = customTable.ColName5;
                    ValCol6 = customTable.ColName6;
                    ValCol7 = customTable.ColName7;
                    ValCol8 = customTable.ColName8;
                    ValCol9 = customTable.ColName9;
                    ValCol10 = customTable.ColName10;
                    ValCol11 = customTable.ColName11;
                    ValCol12 = customTable.ColName12;
                    ValCol13 = customTable.ColName13;
                    ValCol14 = customTable.ColName14;
                    ValCol15 = customTable.ColName15;
                    ValCol16 = customTable.ColName16;
                    ValCol17 = customTable.ColName17;
                    ValCol18 = customTable.ColName18;
                    ValCol19 = customTable.ColName19;
                    ValCol20 = customTable.ColName20;
                    ValCol21 = customTable.ColName21;
                    ValCol22 = customTable.ColName22;
                    ValCol23 = customTable.ColName23;
                    ValCol24 = customTable.ColName24;
                    ValCol25 = customTable.ColName25;
                    ValCol26 = customTable.ColName26;
                    ValCol27 = customTable.ColName27;
                    ValCol28 = customTable.ColName28;
                    ValCol29 = customTable.ColName29;
                    ValCol30 = customTable.ColName30;
                    ValCol31 = customTable.ColName31;
                    ValCol32 = customTable.ColName32;
                    ValCol33 = customTable.ColName33;
                    ValCol34 = customTable.ColName34;
                    ValCol35 = customTable.ColName35;
                    ValCol36 = customTable.ColName36;
                    ValCol37 = customTable.ColName37;
                    ValCol38 = customTable.ColName38;
                    ValCol39 = customTable.ColName39;
                    ValCol40 = customTable.ColName40;
                    ValCol41 = customTable.ColName41;
                    ValCol42 = customTable.ColName42;
                    ValCol43 = customTable.ColName43;
                    ValCol44 = customTable.ColName44;
                    ValCol45 = customTable.ColName45;
                    ValCol46 = customTable.ColName46;
                    ValCol47 = customTable.ColName47;
                    ValCol48 = customTable.ColName48;
                    ValCol49 = customTable.ColName49;
                    ValCol50 = customTable.ColName50;
                    break;
                // Counts of 0 and 1 end up here with only the first field visible and seeded.
                default:
                    // Only Column1 is turned on; Column2 to Column50 keep their Collapsed
                    // initializers.
                    Column1 = Visibility.Visible;
                    // With a count of 0 this field is still shown and seeded, but numOfCols stays
                    // 0, so pressing Save writes nothing and the window stays open.
                    ValCol1 = customTable.ColName1;
                    break;
            }
        }
        /// <summary>
        /// Closes without saving or raising EditEventHandler; a null window is ignored.
        /// </summary>
        private void OnCancelExec(ChildWindow w)
        {
            // Save and Cancel both close with a null result, so the result alone does not tell
            // them apart; only EditEventHandler firing marks a save.
            w?.Close(null);
        }
        /// <summary>
        /// Wraps a column name in square brackets and doubles any closing bracket inside it, so a]b
        /// becomes [a]]b] and cannot end the identifier early. A null name yields [].
        /// </summary>
        private static string QuoteName(string name)
        {
            // Only the closing bracket needs doubling in this form; an opening bracket inside the
            // name stays as is, so [x becomes [[x].
            return "[" + (name ?? String.Empty).Replace("]", "]]") + "]";
        }
        /// <summary>
        /// Checks each shown field against its column type and builds one "[column]=value" item per
        /// field. The items are written in a single Update call for customTable.Id, and nothing is
        /// written if any field fails.
        /// </summary>
        private void OnSaveExec(ChildWindow w)
        {
            // Counts the fields processed and doubles as the index into ocdt and into the field
            // switch below.
            int i = 0;
            // Starts true so the loop can enter, and stays true when numOfCols is 0.
            bool valid = true;
            // Items are added in field order; three passing fields yield three items, for ocdt[0],
            // ocdt[1] and ocdt[2].
            List<string> setVal = new List<string>();
            // The loop stops at the first value that fails its type check. valid is then false,
            // ErrMsg names that column, and nothing is written. Later fields are not checked, so
            // the user sees one error at a time.
            while ((i < numOfCols) && valid)
            {
                // Reset on every pass so no text from the previous field can carry over.
                string val = String.Empty;
                // Maps the 0-based loop index to its field: i = 0 reads ValCol1, i = 49 reads
                // ValCol50.
                switch (i)
                {
                    case 0: val = ValCol1; break;
                    case 1: val = ValCol2; break;
                    case 2: val = ValCol3; break;
                    case 3: val = ValCol4; break;
                    case 4: val = ValCol5; break;
                    case 5: val = ValCol6; break;
                    case 6: val = ValCol7; break;
                    case 7: val = ValCol8; break;
                    case 8: val = ValCol9; break;
                    case 9: val = ValCol10; break;
                    case 10: val = ValCol11; break;
                    case 11: val = ValCol12; break;
                    case 12: val = ValCol13; break;
                    case 13: val = ValCol14; break;
                    case 14: val = ValCol15; break;
                    case 15: val = ValCol16; break;
                    case 16: val = ValCol17; break;
                    case 17: val = ValCol18; break;
                    case 18: val = ValCol19; break;
                    case 19: val = ValCol20; break;
                    case 20: val = ValCol21; break;
                    case 21: val = ValCol22; break;
                    case 22: val = ValCol23; break;
                    case 23: val = ValCol24; break;
                    case 24: val = ValCol25; break;
                    case 25: val = ValCol26; break;
                    case 26: val = ValCol27; break;
                    case 27: val = ValCol28; break;
                    case 28: val = ValCol29; break;
                    case 29: val = ValCol30; break;
                    case 30: val = ValCol31; break;
                    case 31: val = ValCol32; break;
                    case 32: val = ValCol33; break;
                    case 33: val = ValCol34; break;
                    case 34: val = ValCol35; break;
                    case 35: val = ValCol36; break;
                    case 36: val = ValCol37; break;
                    case 37: val = ValCol38; break;
                    case 38: val = ValCol39; break;
                    case 39: val = ValCol40; break;
                    case 40: val = ValCol41; break;
                    case 41: val = ValCol42; break;
                    case 42: val = ValCol43; break;
                    case 43: val = ValCol44; break;
                    case 44: val = ValCol45; break;
                    case 45: val = ValCol46; break;
                    case 46: val = ValCol47; break;
                    case 47: val = ValCol48; break;
                    case 48: val = ValCol49; break;
                    // numOfCols is capped at 50, so i never passes 49 and every pass hits one of
                    // these cases.
                    case 49: val = ValCol50; break;
                }
                // ocdt[i] must describe the column shown in field i+1, so ocdt has to be in the
                // same order as ColName1..ColName50. The type name is upper-cased before matching,
                // so "bigint" and "BigInt" both reach the BIGINT branch.
                switch (ocdt[i].DataType.ToUpper())
                {
                    // Only these exact words after upper-casing are matched; SMALLINT or TINYINT
                    // columns go to the default branch and are quoted as text.
                    case "BIGINT":
                        // An empty field is saved as 0 rather than rejected. long.TryParse runs
                        // under the current culture and accepts surrounding whitespace and a
                        // leading sign, so " -7 " is written as =-7. Fractions such as 1.5 and
                        // values outside the long range fail.
                        if (String.IsNullOrEmpty(val))
                        {
                            // Only the local copy changes; the ValCol property keeps its empty
                            // text.
                            val = "0";
                        }
                        // All switch sections share one declaration space, so each branch uses its
                        // own variable name, such as l1, d1, d2, b and d.
                        long l1;
                        // valid is reassigned on every pass, so the loop condition sees this
                        // field's result alone.
                        valid = long.TryParse(val, out l1);
                        if (valid)
                        {
                            // The parsed number is written, not the raw text, so whitespace or
                            // leading zeros the user typed never reach the SET list.
                            setVal.Add($"{QuoteName(ocdt[i].ColsName)}={l1}");
                        }
                        else
                        {
                            // The message uses the bare ColsName, without the brackets that
                            // QuoteName adds for the SET list.
                            ErrMsg = "The value of " + ocdt[i].ColsName + " must be integer number";
                            // Nothing in this class sets ShowErr back to Collapsed, so once shown
                            // it stays Visible while the dialog is open.
                            ShowErr = Visibility.Visible;
                        }
                        break;
                    // An exact match only: SMALLDATETIME reaches neither this branch nor the
                    // DATETIME branch and is written as quoted text by the default branch.
                    case "DATE":
                        // An empty field defaults to the current moment, formatted with the
                        // current culture's general pattern.
                        if (String.IsNullOrEmpty(val))
                        {
                            val = DateTime.Now.ToString();
                        }
                        DateTime d1;
                        // Dashes are turned into slashes before matching, so text typed as
                        // yyyy-MM-dd is tried as yyyy/MM/dd. Matching is against Env.DateFormats
                        // under the invariant culture. The empty-field default is DateTime.Now in
                        // the current culture's general pattern. It passes only if one of
                        // Env.DateFormats matches that text exactly.
                        valid = DateTime.TryParseExact(val.Replace("-", "/"), Wpf.Helper.Env.DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out d1);
                        if (valid)
                        {
                            // Month and day are written without padding, so a single-digit month
                            // or day appears as one digit between the slashes. Only the date part
                            // reaches the SET list; any time of day is dropped.
                            setVal.Add(String.Format($"{QuoteName(ocdt[i].ColsName)}='{d1.Year}/{d1.Month}/{d1.Day}'"));
                        }
                        else
                        {
                            // The column name appears as stored in ocdt, without brackets.
                            ErrMsg = "The value of " + ocdt[i].ColsName + " must be a date";
                            // Same error display as the other branches; the loop then ends because
                            // valid is false.
                            ShowErr = Visibility.Visible;
                        }
                        break;
                    // DATETIME2 or DATETIMEOFFSET columns do not match here and fall to the
                    // default branch as N'...' text.
                    case "DATETIME":
                        // An empty field defaults to the current moment in the current culture,
                        // the same culture TryParse uses below.
                        if (String.IsNullOrEmpty(val))
                        {
                            val = DateTime.Now.ToString();
                        }
                        DateTime d2;
                        // Unlike DATE, this parses under the current culture with no fixed format
                        // list. The same text can therefore pass or fail depending on the
                        // machine's regional settings. As for DATE, dashes become slashes first.
                        valid = DateTime.TryParse(val.Replace("-", "/"), out d2);
                        // Each branch below replaces this with a quoted literal, so the SET item
                        // always carries its own single quotes.
                        string datetimeVal = "";
                        if (!valid)
                        {
                            datetimeVal = "'" + val + "'";
                        }
                        else
                        {
                            // The check runs on the typed text, not the parsed value, and is
                            // case-sensitive, so "am" or "pm" in lower case takes the second
                            // branch. An empty field was replaced by DateTime.Now.ToString(). That
                            // text carries AM or PM whenever the current culture's time pattern
                            // uses those designators.
                            if (val.Contains("AM") || val.Contains("PM"))
                            {
                                // hh is the 12-hour clock and tt the current culture's designator,
                                // so a time of 15:30 is written as 03:30:00 PM. The colon in a
                                // custom format stands for the culture's time separator.
                                datetimeVal = $"'{d2:yyyy-MM-dd hh:mm:ss tt}'";
                            }
                            else
                            {
                                // HH keeps the 24-hour clock, so 15:30 stays 15:30:00, with
                                // seconds padded to two digits.
                                datetimeVal = $"'{d2:yyyy-MM-dd HH:mm:ss}'";
                            }
                        }

                        // valid still holds the TryParse result; the AM and PM check above does
                        // not change it.
                        if (valid)
                        {
                            // Plain concatenation works here because datetimeVal already includes
                            // its own quotes.
                            setVal.Add(QuoteName(ocdt[i].ColsName) + "=" + datetimeVal);
                        }
                        else
                        {
                            // Shown for any text the current culture cannot parse as a date and
                            // time, after dashes became slashes.
                            ErrMsg = "The value of " + ocdt[i].ColsName + " must be a datetime";
                            // ErrMsg is filled first, so the message is already in place when
                            // ShowErr turns Visible.
                            ShowErr = Visibility.Visible;
                        }
                        break;
                    case "BIT":
                        // bool.TryParse accepts only "true" or "false" in any case, with
                        // surrounding whitespace allowed. "1", "0" and an empty field all fail.
                        // Unlike the numeric and date types, there is no default for an empty
                        // field here.
                        valid = bool.TryParse(val, out var b);
                        // On a failed parse b is false and b2 is 0, but b2 is only used on the
                        // valid branch.
                        int b2 = b == true ? 1 : 0;
                        // Only "true" or "false" in any letter case gets this far, so b2 is
                        // exactly 1 or 0.
                        if (valid)
                        {
                            // The item has no quotes, so TRUE is written as =1 and False as =0.
                            setVal.Add($"{QuoteName(ocdt[i].ColsName)}={b2}");
                        }
                        else
                        {
                            // Typing 1 or 0 also leads here, since bool.TryParse accepts only the
                            // words.
                            ErrMsg = "The value of " + ocdt[i].ColsName + " must be bit number";
                            // The loop stops here, and later fields keep their text unchecked.
                            ShowErr = Visibility.Visible;
                        }
                        break;
                    // Only DECIMAL matches; NUMERIC, MONEY or FLOAT columns go to the default
                    // branch and are written as quoted text.
                    case "DECIMAL":
                        // Null is treated like empty, so an unseeded or cleared field becomes 0.
                        if (String.IsNullOrEmpty(val))
                        {
                            // As with BIGINT, only the local copy becomes 0; the field and the
                            // later copy-back keep the empty text.
                            val = "0";
                        }
                        // Commas become dots before parsing, and the parse runs under the current
                        // culture. Where that culture's decimal separator is a dot, "1,5" parses
                        // as 1.5. A value with a thousands separator such as "1,000.5" turns into
                        // "1.000.5" and is rejected.
                        var val2 = val.Replace(",", ".");
                        // decimal.TryParse with no style or provider uses the current culture and
                        // NumberStyles.Number, which allows a leading sign and surrounding
                        // whitespace but not an exponent, so 1e3 fails.
                        valid = decimal.TryParse(val2, out var d);
                        if (valid)
                        {
                            // decimal keeps the scale it was parsed with, so 1.50 is written with
                            // both decimals rather than as 1.5.
                            setVal.Add($"{QuoteName(ocdt[i].ColsName)}={d}");
                        }
                        else
                        {
                            // Raised both for non-numeric text and for values whose separators
                            // fail under the current culture once commas became dots.
                            ErrMsg = "The value of " + ocdt[i].ColsName + " must be decimal number";
                            // Validation stops here; no SET item for this or any later column is
                            // built.
                            ShowErr = Visibility.Visible;
                        }
                        break;
                    default:
                        // Any type not matched above, for example INT or NVARCHAR, lands here. It
                        // is written as an N'...' Unicode literal with single quotes doubled, so
                        // O'Brien becomes N'O''Brien'. An empty field is saved as N'' rather than
                        // defaulted.
                        setVal.Add(QuoteName(ocdt[i].ColsName) + "=N'" + val.Replace("'", "''") + "'");
                        break;
                }
                // Incremented after the switch; when a check failed, the loop condition ends the
                // loop before the next field.
                i++;
            }
            // Update runs only when every field passed and at least one SET item exists. With
            // numOfCols of 0 the loop never runs and Save does nothing.
            if (valid && (setVal.Count > 0))
            {
                // A null or empty result from Update means success. Any other text is taken as the
                // error message and shown as is.
                var ret = Models.CustomTable.Update(customTable.Id, tblName, setVal);
                // The closing branch needs both an empty result and a non-null window.
                if (String.IsNullOrEmpty(ret) && w != null)
                {
                    // The window is closed before the cached record is updated and before
                    // listeners are told, so handlers run after the dialog has gone.
                    w.Close(null);
                    // Copies the raw field text back, not the normalized value that was written.
                    // An empty BIGINT field was saved as 0, but customTable keeps the empty text.
                    // ValCol properties the constructor did not seed are copied too, so their
                    // ColName values become whatever those hold, String.Empty by default.
                    customTable.ColName1 = ValCol1;
                    customTable.ColName2 = ValCol2;
                    customTable.ColName3 = ValCol3;
                    customTable.ColName4 = ValCol4;
                    customTable.ColName5 = ValCol5;
                    customTable.ColName6 = ValCol6;
                    customTable.ColName7 = ValCol7;
                    customTable.ColName8 = ValCol8;
                    customTable.ColName9 = ValCol9;
                    customTable.ColName10 = ValCol10;
                    customTable.ColName11 = ValCol11;
                    customTable.ColName12 = ValCol12;
                    customTable.ColName13 = ValCol13;
                    customTable.ColName14 = ValCol14;
                    customTable.ColName15 = ValCol15;
                    customTable.ColName16 = ValCol16;
                    customTable.ColName17 = ValCol17;
                    customTable.ColName18 = ValCol18;
                    customTable.ColName19 = ValCol19;
                    customTable.ColName20 = ValCol20;
                    customTable.ColName21 = ValCol21;
                    customTable.ColName22 = ValCol22;
                    customTable.ColName23 = ValCol23;
                    customTable.ColName24 = ValCol24;
                    customTable.ColName25 = ValCol25;
                    customTable.ColName26 = ValCol26;
                    customTable.ColName27 = ValCol27;
                    customTable.ColName28 = ValCol28;
                    customTable.ColName29 = ValCol29;
                    customTable.ColName30 = ValCol30;
                    customTable.ColName31 = ValCol31;
                    customTable.ColName32 = ValCol32;
                    customTable.ColName33 = ValCol33;
                    customTable.ColName34 = ValCol34;
                    customTable.ColName35 = ValCol35;
                    customTable.ColName36 = ValCol36;
                    customTable.ColName37 = ValCol37;
                    customTable.ColName38 = ValCol38;
                    customTable.ColName39 = ValCol39;
                    customTable.ColName40 = ValCol40;
                    customTable.ColName41 = ValCol41;
                    customTable.ColName42 = ValCol42;
                    customTable.ColName43 = ValCol43;
                    customTable.ColName44 = ValCol44;
                    customTable.ColName45 = ValCol45;
                    customTable.ColName46 = ValCol46;
                    customTable.ColName47 = ValCol47;
                    customTable.ColName48 = ValCol48;
                    customTable.ColName49 = ValCol49;
                    customTable.ColName50 = ValCol50;

                    // Listeners receive the updated customTable as sender and null in place of
                    // EventArgs, so they must not read the second argument.
                    EditEventHandler?.Invoke(customTable, null);
                }
                else
                {
                    // The dialog stays open here so the values can be corrected and saved again;
                    // customTable keeps its previous values because the copy-back above did not
                    // run.
                    ErrMsg = ret;
                    // Update's text replaces any earlier validation message in ErrMsg.
                    ShowErr = Visibility.Visible;
                }
            }
        }
        /// <summary>
        /// Backing field for ErrMsg; it starts empty, so no message shows when the dialog opens.
        /// </summary>
        private string _b151 = String.Empty;
        /// <summary>
        /// Holds the message of the first failing check or the error text returned by Update.
        /// </summary>
        public string ErrMsg
        {
            // Returns the message of the last failure, which persists until a later failure
            // replaces it.
            get { return _b151; }
            // Raises PropertyChanged on every set, including a repeat of the same text.
            set { _b151 = value; OnPropertyChanged(nameof(ErrMsg)); }
        }
        /// <summary>
        /// Backing field for ShowErr; it starts Collapsed, so the error area is hidden when the
        /// dialog opens.
        /// </summary>
        private Visibility _b152 = Visibility.Collapsed;
        /// <summary>
        /// Set to Visible on any validation or update failure.
        /// </summary>
        public Visibility ShowErr
        {
            // Returns Visible after any failure recorded in this dialog's lifetime.
            get { return _b152; }
            // Raises PropertyChanged on every assignment, so a second failure notifies the view
            // again even though the value is already Visible.
            set { _b152 = value; OnPropertyChanged(nameof(ShowErr)); }
        }
    }
}
