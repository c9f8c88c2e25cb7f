/*
 * Holds one row made of a sequence number, fifty text columns and an Id, each exposed as a
 * settable property. Every setter stores the value in its private backing field and then calls
 * OnPropertyChanged, inherited from ObservableObject, with that property's own name. Nothing is
 * computed, validated or cross-checked, so each property acts on its own. Getters only return the
 * backing field, so the order in which callers set properties makes no difference to what is later
 * read back.
 */
using Wpf.Core;
namespace Wpf.Models
{
    public partial class CustomTable : ObservableObject
    {
        /// <summary>
        /// No starts at 0 and is a plain int with no range check, so any value, zero or negative
        /// included, is stored and passed on to OnPropertyChanged as it is.
        /// </summary>
        private int _No = 0;
        //순번
        public int No { set { _No = value; OnPropertyChanged("No"); } get { return _No; } }
        /// <summary>
        /// ColName1 through ColName50 share one pattern: the field starts as string.Empty, so a new
        /// row reads empty strings rather than null, while assigning null stores null and is
        /// reported like any other value.
        /// </summary>
        private string _ColName1 = string.Empty;
        //COL_NM_1  컬럼명 1
        public string ColName1 { set { _ColName1 = value; OnPropertyChanged("ColName1"); } get { return _ColName1; } }
        /// <summary>
        /// There is no equality check before storing, so setting ColName2 to "A" and then to "A"
        /// again calls OnPropertyChanged twice with "ColName2".
        /// </summary>
        private string _ColName2 = string.Empty;
        //COL_NM_2  컬럼명 2
        public string ColName2 { set { _ColName2 = value; OnPropertyChanged("ColName2"); } get { return _ColName2; } }
        private string _ColName3 = string.Empty;
        //COL_NM_3  컬럼명 3
        public string ColName3 { set { _ColName3 = value; OnPropertyChanged("ColName3"); } get { return _ColName3; } }
        /// <summary>
        /// The name handed to OnPropertyChanged is a string literal that the compiler does not tie
        /// to the property, so renaming ColName4 alone would leave "ColName4" in the setter's call
        /// unless that literal is edited as well.
        /// </summary>
        private string _ColName4 = string.Empty;
        //COL_NM_4  컬럼명 4
        public string ColName4 { set { _ColName4 = value; OnPropertyChanged("ColName4"); } get { return _ColName4; } }
        private string _ColName5 = string.Empty;
        //COL_NM_5  컬럼명 5
        public string ColName5 { set { _ColName5 = value; OnPropertyChanged("ColName5"); } get { return _ColName5; } }
        /// <summary>
        /// The field is written before OnPropertyChanged runs, so any code reacting to that call
        /// and reading ColName6 already sees the new value.
        /// </summary>
        private string _ColName6 = string.Empty;
        //COL_NM_6  컬럼명 6
        public string ColName6 { set { _ColName6 = value; OnPropertyChanged("ColName6"); } get { return _ColName6; } }
        private string _ColName7 = string.Empty;
        //COL_NM_7  컬럼명 7
        public string ColName7 { set { _ColName7 = value; OnPropertyChanged("ColName7"); } get { return _ColName7; } }
        private string _ColName8 = string.Empty;
        //COL_NM_8  컬럼명 8
        public string ColName8 { set { _ColName8 = value; OnPropertyChanged("ColName8"); } get { return _ColName8; } }
        private string _ColName9 = string.Empty;
        //COL_NM_9  컬럼명 9
        public string ColName9 { set { _ColName9 = value; OnPropertyChanged("ColName9"); } get { return _ColName9; } }
        /// <summary>
        /// Column number N maps to field _ColNameN and property ColNameN, e.g. column 10 is
        /// _ColName10 behind ColName10; the class has no indexer or array over the columns, so each
        /// one is reached only through its own property name.
        /// </summary>
        private string _ColName10 = string.Empty;
        //COL_NM_10  컬럼명 10
        public string ColName10 { set { _ColName10 = value; OnPropertyChanged("ColName10"); } get { return _ColName10; } }
        private string _ColName11 = string.Empty;
        //COL_NM_11  컬럼명 11
        public string ColName11 { set { _ColName11 = value; OnPropertyChanged("ColName11"); } get { return _ColName11; } }
        private string _ColName12 = string.Empty;
        //COL_NM_12  컬럼명 12
        public string ColName12 { set { _ColName12 = value; OnPropertyChanged("ColName12"); } get { return _ColName12; } }
        private string _ColName13 = string.Empty;
        //COL_NM_13  컬럼명 13
        public string ColName13 { set { _ColName13 = value; OnPropertyChanged("ColName13"); } get { return _ColName13; } }
        private string _ColName14 = string.Empty;
        //COL_NM_14  컬럼명 14
        public string ColName14 { set { _ColName14 = value; OnPropertyChanged("ColName14"); } get { return _ColName14; } }
        /// <summary>
        /// Setting one column neither clears nor reports a change on any other column; ColName15
        /// changing calls OnPropertyChanged only with "ColName15".
        /// </summary>
        private string _ColName15 = string.Empty;
        //COL_NM_15  컬럼명 15
        public string ColName15 { set { _ColName15 = value; OnPropertyChanged("ColName15"); } get { return _ColName15; } }
        private string _ColName16 = string.Empty;
        //COL_NM_16  컬럼명 16
        public string ColName16 { set { _ColName16 = value; OnPropertyChanged("ColName16"); } get { return _ColName16; } }
        private string _ColName17 = string.Empty;
        //COL_NM_17  컬럼명 17
        public string ColName17 { set { _ColName17 = value; OnPropertyChanged("ColName17"); } get { return _ColName17; } }
        private string _ColName18 = string.Empty;
        //COL_NM_18  컬럼명 18
        public string ColName18 { set { _ColName18 = value; OnPropertyChanged("ColName18"); } get { return _ColName18; } }
        private string _ColName19 = string.Empty;
        //COL_NM_19  컬럼명 19
        public string ColName19 { set { _ColName19 = value; OnPropertyChanged("ColName19"); } get { return _ColName19; } }
        private string _ColName20 = string.Empty;
        //COL_NM_20  컬럼명 20
        public string ColName20 { set { _ColName20 = value; OnPropertyChanged("ColName20"); } get { return _ColName20; } }
        /// <summary>
        /// An empty string is an ordinary stored value here, and no flag records whether a column
        /// was ever assigned, so an untouched ColName21 and one set to string.Empty read the same.
        /// </summary>
        private string _ColName21 = string.Empty;
        //COL_NM_21  컬럼명 21
        public string ColName21 { set { _ColName21 = value; OnPropertyChanged("ColName21"); } get { return _ColName21; } }
        private string _ColName22 = string.Empty;
        //COL_NM_22  컬럼명 22
        public string ColName22 { set { _ColName22 = value; OnPropertyChanged("ColName22"); } get { return _ColName22; } }
        private string _ColName23 = string.Empty;
        //COL_NM_23  컬럼명 23
        public string ColName23 { set { _ColName23 = value; OnPropertyChanged("ColName23"); } get { return _ColName23; } }
        private string _ColName24 = string.Empty;
        //COL_NM_24  컬럼명 24
        public string ColName24 { set { _ColName24 = value; OnPropertyChanged("ColName24"); } get { return _ColName24; } }
        private string _ColName25 = string.Empty;
        //COL_NM_25  컬럼명 25
        public string ColName25 { set { _ColName25 = value; OnPropertyChanged("ColName25"); } get { return _ColName25; } }
        private string _ColName26 = string.Empty;
        //COL_NM_26  컬럼명 26
        public string ColName26 { set { _ColName26 = value; OnPropertyChanged("ColName26"); } get { return _ColName26; } }
        private string _ColName27 = string.Empty;
        //COL_NM_27  컬럼명 27
        public string ColName27 { set { _ColName27 = value; OnPropertyChanged("ColName27"); } get { return _ColName27; } }
        private string _ColName28 = string.Empty;
        //COL_NM_28  컬럼명 28
        public string ColName28 { set { _ColName28 = value; OnPropertyChanged("ColName28"); } get { return _ColName28; } }
        private string _ColName29 = string.Empty;
        //COL_NM_29  컬럼명 29
        public string ColName29 { set { _ColName29 = value; OnPropertyChanged("ColName29"); } get { return _ColName29; } }
        private string _ColName30 = string.Empty;
        //COL_NM_30  컬럼명 30
        public string ColName30 { set { _ColName30 = value; OnPropertyChanged("ColName30"); } get { return _ColName30; } }
        /// <summary>
        /// The same get/set shape repeats for every member, so a change to how changes are reported
        /// has to be applied to each of the fifty column setters and to No and Id one by one.
        /// </summary>
        private string _ColName31 = string.Empty;
        //COL_NM_31  컬럼명 31
        public string ColName31 { set { _ColName31 = value; OnPropertyChanged("ColName31"); } get { return _ColName31; } }
        private string _ColName32 = string.Empty;
        //COL_NM_32  컬럼명 32
        public string ColName32 { set { _ColName32 = value; OnPropertyChanged("ColName32"); } get { return _ColName32; } }
        private string _ColName33 = string.Empty;
        //COL_NM_33  컬럼명 33
        public string ColName33 { set { _ColName33 = value; OnPropertyChanged("ColName33"); } get { return _ColName33; } }
        private string _ColName34 = string.Empty;
        //COL_NM_34  컬럼명 34
        public string ColName34 { set { _ColName34 = value; OnPropertyChanged("ColName34"); } get { return _ColName34; } }
        private string _ColName35 = string.Empty;
        //COL_NM_35  컬럼명 35
        public string ColName35 { set { _ColName35 = value; OnPropertyChanged("ColName35"); } get { return _ColName35; } }
        private string _ColName36 = string.Empty;
        //COL_NM_36  컬럼명 36
        public string ColName36 { set { _ColName36 = value; OnPropertyChanged("ColName36"); } get { return _ColName36; } }
        private string _ColName37 = string.Empty;
        //COL_NM_37  컬럼명 37
        public string ColName37 { set { _ColName37 = value; OnPropertyChanged("ColName37"); } get { return _ColName37; } }
        private string _ColName38 = string.Empty;
        //COL_NM_38  컬럼명 38
        public string ColName38 { set { _ColName38 = value; OnPropertyChanged("ColName38"); } get { return _ColName38; } }
        private string _ColName39 = string.Empty;
        //COL_NM_39  컬럼명 39
        public string ColName39 { set { _ColName39 = value; OnPropertyChanged("ColName39"); } get { return _ColName39; } }
        /// <summary>
        /// Reading ColName40 does nothing but return the field, so getters never call
        /// OnPropertyChanged and reading has no side effects.
        /// </summary>
        private string _ColName40 = string.Empty;
        //COL_NM_40  컬럼명 40
        public string ColName40 { set { _ColName40 = value; OnPropertyChanged("ColName40"); } get { return _ColName40; } }
        private string _ColName41 = string.Empty;
        //COL_NM_41  컬럼명 41
        public string ColName41 { set { _ColName41 = value; OnPropertyChanged("ColName41"); } get { return _ColName41; } }
        private string _ColName42 = string.Empty;
        //COL_NM_42  컬럼명 42
        public string ColName42 { set { _ColName42 = value; OnPropertyChanged("ColName42"); } get { return _ColName42; } }
        private string _ColName43 = string.Empty;
        //COL_NM_43  컬럼명 43
        public string ColName43 { set { _ColName43 = value; OnPropertyChanged("ColName43"); } get { return _ColName43; } }
        private string _ColName44 = string.Empty;
        //COL_NM_44  컬럼명 44
        public string ColName44 { set { _ColName44 = value; OnPropertyChanged("ColName44"); } get { return _ColName44; } }
        private string _ColName45 = string.Empty;
        //COL_NM_45  컬럼명 45
        public string ColName45 { set { _ColName45 = value; OnPropertyChanged("ColName45"); } get { return _ColName45; } }
        private string _ColName46 = string.Empty;
        //COL_NM_46  컬럼명 46
        public string ColName46 { set { _ColName46 = value; OnPropertyChanged("ColName46"); } get { return _ColName46; } }
        private string _ColName47 = string.Empty;
        //COL_NM_47  컬럼명 47
        public string ColName47 { set { _ColName47 = value; OnPropertyChanged("ColName47"); } get { return _ColName47; } }
        private string _ColName48 = string.Empty;
        //COL_NM_48  컬럼명 48
        public string ColName48 { set { _ColName48 = value; OnPropertyChanged("ColName48"); } get { return _ColName48; } }
        private string _ColName49 = string.Empty;
        //COL_NM_49  컬럼명 49
        public string ColName49 { set { _ColName49 = value; OnPropertyChanged("ColName49"); } get { return _ColName49; } }
        /// <summary>
        /// ColName50 is the last column slot; the class has fifty string columns in all, so a row
        /// with more than fifty values has no property to hold the extra ones.
        /// </summary>
        private string _ColName50 = string.Empty;
        //COL_NM_50  컬럼명 50
        public string ColName50 { set { _ColName50 = value; OnPropertyChanged("ColName50"); } get { return _ColName50; } }
        /// <summary>
        /// Id, like No, starts at 0 and uses the same store-then-notify setter; a row whose Id was
        /// never set and one whose Id was set to 0 cannot be told apart from the value alone.
        /// </summary>
        private int _Id = 0;
        //Id  ID
        public int Id { set { _Id = value; OnPropertyChanged("Id"); } get { return _Id; } }
    }
}
