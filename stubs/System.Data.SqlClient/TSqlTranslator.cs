// Stand-in for System.Data.SqlClient (SQL Server) over SQLite, for builds off Windows.
// Turns a T-SQL batch into SQLite statements plus IF/ELSE nodes, token by token.
using System.Collections.Generic;
using System.Text;

namespace System.Data.SqlClient
{
    /// <summary>
    /// Turns a T-SQL batch into a list of nodes: Tokenize splits the text into tokens, ParseList,
    /// ParseBranch, ParseIf and ParseStatement group them into statements and IF/ELSE blocks, and
    /// Rewrite then Render give each statement or condition as SQLite text. SQL Server itself runs
    /// T-SQL as sent, with no such step.
    /// </summary>
    internal static class TSqlTranslator
    {
        internal abstract class Node { }
        internal sealed class Statement : Node { public string Sql; public bool IsDml; }   // IsDml: counts rows affected
        internal sealed class IfBlock : Node { public string Condition; public List<Node> Then, Else = new List<Node>(); }

        private enum Kind { Word, Ident, Str, Num, Punct }

        private sealed class Token
        {
            public Kind Kind;
            public string Text;    // SQLite text of the token
            public string Name;    // words and identifiers: the unquoted name
            public bool Space;     // whitespace before it in the source

            public bool Is(string name) => Name != null && string.Equals(Name, name, StringComparison.OrdinalIgnoreCase);
            public bool IsWord(string word) => Kind == Kind.Word && Is(word);
            public bool IsP(string p) => Kind == Kind.Punct && Text == p;
        }

        private static readonly HashSet<string> StatementWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "CREATE", "INSERT", "SELECT", "UPDATE", "DELETE", "DROP", "SET", "ALTER" };

        // SET options with no meaning for SQLite: such statements are skipped.
        private static readonly HashSet<string> IgnoredSetOptions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "IDENTITY_INSERT", "NOCOUNT", "XACT_ABORT" };

        public static List<Node> Translate(string sql)
        {
            int i = 0;
            return ParseList(Tokenize(sql), ref i, false);
        }

        // ---- tokens: '..' and N'..' strings, [..] and ".." identifiers, numbers, words, punctuation ----

        private static List<Token> Tokenize(string s)
        {
            var list = new List<Token>();
            bool space = false;
            for (int i = 0; i < s.Length;)
            {
                char c = s[i], next = i + 1 < s.Length ? s[i + 1] : '\0';
                if (char.IsWhiteSpace(c)) { space = true; i++; continue; }
                if (c == '-' && next == '-')
                {
                    while (i < s.Length && s[i] != '\n') i++;
                    space = true;
                    continue;
                }
                var t = new Token { Space = space, Kind = Kind.Punct };
                space = false;
                int start = i;
                if (c == '\'' || ((c == 'N' || c == 'n') && next == '\''))
                {
                    if (c != '\'') i++;   // N'..' is just '..' in SQLite
                    t.Kind = Kind.Str;
                    t.Text = "'" + ReadQuoted(s, ref i, '\'').Replace("'", "''") + "'";
                }
                else if (c == '[' || c == '"')
                {
                    t.Kind = Kind.Ident;
                    t.Name = ReadQuoted(s, ref i, c == '[' ? ']' : '"');
                    // `name`: unlike "name", SQLite never reads a backquoted name as a string when no such column exists.
                    t.Text = "`" + t.Name.Replace("`", "``") + "`";
                }
                else if (char.IsDigit(c) || (c == '.' && char.IsDigit(next)))
                {
                    while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < s.Length && (s[i] == 'e' || s[i] == 'E'))
                    {
                        if (++i < s.Length && (s[i] == '+' || s[i] == '-')) i++;
                        while (i < s.Length && char.IsDigit(s[i])) i++;
                    }
                    t.Kind = Kind.Num;
                    t.Text = s.Substring(start, i - start);
                }
                else if (char.IsLetter(c) || c == '_' || c == '@' || c == '#')
                {
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '#' || s[i] == '$')) i++;
                    t.Kind = Kind.Word;
                    t.Text = t.Name = s.Substring(start, i - start);
                }
                else
                {
                    t.Text = c.ToString();
                    i++;
                }
                list.Add(t);
            }
            return list;
        }

        // Reads '..', [..] or ".." starting at s[i]; a doubled closing character stands for itself.
        private static string ReadQuoted(string s, ref int i, char close)
        {
            var sb = new StringBuilder();
            for (int j = i + 1; j < s.Length; j++)
            {
                if (s[j] != close) sb.Append(s[j]);
                else if (j + 1 < s.Length && s[j + 1] == close) sb.Append(s[j++]);
                else { i = j + 1; return sb.ToString(); }
            }
            throw SqlException.Create("Unclosed quotation mark after the character string '" + sb + "'.");
        }

        // ---- batch structure: statements, BEGIN ... END blocks, IF ... [ELSE ...] ----

        private static List<Node> ParseList(List<Token> t, ref int i, bool inBlock)
        {
            var nodes = new List<Node>();
            while (i < t.Count)
            {
                if (t[i].IsP(";")) { i++; continue; }
                if (inBlock && t[i].IsWord("END")) return nodes;
                nodes.AddRange(ParseBranch(t, ref i));
            }
            if (inBlock) throw SqlException.Create("Incorrect syntax: BEGIN without a matching END.");
            return nodes;
        }

        // One statement, one IF, or a BEGIN ... END block.
        private static List<Node> ParseBranch(List<Token> t, ref int i)
        {
            if (i >= t.Count) throw SqlException.Create("Incorrect syntax near the end of the batch.");
            if (t[i].IsWord("BEGIN"))
            {
                i++;
                var body = ParseList(t, ref i, true);
                i++;   // END
                return body;
            }
            var node = t[i].IsWord("IF") ? ParseIf(t, ref i) : ParseStatement(t, ref i);
            return node == null ? new List<Node>() : new List<Node> { node };
        }

        private static Node ParseIf(List<Token> t, ref int i)
        {
            int start = ++i, depth = 0;
            // The condition ends at a depth-0 BEGIN or statement keyword.
            for (; i < t.Count; i++)
            {
                if (t[i].IsP("(")) depth++;
                else if (t[i].IsP(")")) depth--;
                else if (depth == 0 && t[i].Kind == Kind.Word && (t[i].Is("BEGIN") || StatementWords.Contains(t[i].Name))) break;
            }
            if (i == start || i >= t.Count) throw SqlException.Create("Incorrect syntax near 'IF'.");
            var node = new IfBlock { Condition = Render(Rewrite(t.GetRange(start, i - start))) };
            node.Then = ParseBranch(t, ref i);
            int j = i;
            while (j < t.Count && t[j].IsP(";")) j++;
            if (j < t.Count && t[j].IsWord("ELSE"))
            {
                i = j + 1;
                node.Else = ParseBranch(t, ref i);
            }
            return node;
        }

        // A statement runs to a depth-0 ';', END or ELSE (outside CASE ... END).
        private static Node ParseStatement(List<Token> t, ref int i)
        {
            int start = i, depth = 0, cases = 0;
            for (; i < t.Count; i++)
            {
                var k = t[i];
                if (k.IsP("(")) depth++;
                else if (k.IsP(")")) depth--;
                else if (k.IsWord("CASE")) cases++;
                else if (k.IsWord("END") && cases > 0) cases--;
                else if (depth == 0 && cases == 0 && (k.IsP(";") || k.IsWord("END") || k.IsWord("ELSE"))) break;
            }
            if (i == start) throw SqlException.Create("Incorrect syntax near '" + t[i].Text + "'.");
            var s = t.GetRange(start, i - start);
            // SET NOCOUNT, XACT_ABORT and IDENTITY_INSERT give no node, so in this stub they
            // change nothing. On SQL Server, SET NOCOUNT ON stops the row counts of later
            // statements from being sent, and SET XACT_ABORT ON makes a run-time error roll back
            // the whole transaction.
            if (s[0].IsWord("SET") && s.Count > 1 && IgnoredSetOptions.Contains(s[1].Name ?? "")) return null;
            return new Statement { Sql = Render(Rewrite(s)), IsDml = s[0].IsWord("INSERT") || s[0].IsWord("UPDATE") || s[0].IsWord("DELETE") };
        }

        // ---- rewrites where SQLite differs from T-SQL ----

        private static List<Token> Rewrite(List<Token> s)
        {
            var o = new List<Token>();
            List<Token> returning = null;
            for (int i = 0; i < s.Count; i++)
            {
                var k = s[i];
                bool parenNext = i + 1 < s.Count && s[i + 1].IsP("(");
                if (k.Is("dbo") && i + 2 < s.Count && s[i + 1].IsP("."))
                {
                    s[i + 2].Space = k.Space;   // dbo.x -> x
                    i++;
                }
                else if (k.IsWord("CURRENT_TIMESTAMP"))
                {
                    o.Add(Word("datetime('now','localtime')", k.Space));   // SQL Server answers local time
                }
                else if (k.IsWord("IDENTITY") && parenNext)
                {
                    // INT PRIMARY KEY IDENTITY(1, 1) -> INTEGER PRIMARY KEY AUTOINCREMENT; any other IDENTITY(a, b) is dropped.
                    int n = o.Count;
                    // Only INT PRIMARY KEY IDENTITY keeps its numbering, as AUTOINCREMENT, and its
                    // seed and increment are ignored; on SQL Server, IDENTITY(seed, increment)
                    // numbers the column from the seed by the increment.
                    if (n >= 3 && o[n - 3].IsWord("INT") && o[n - 2].IsWord("PRIMARY") && o[n - 1].IsWord("KEY"))
                    {
                        o[n - 3] = Word("INTEGER", o[n - 3].Space);
                        o.Add(Word("AUTOINCREMENT", true));
                    }
                    i = MatchParen(s, i + 1);
                }
                else if (k.IsP("(") && i + 2 < s.Count && s[i + 1].IsWord("MAX") && s[i + 2].IsP(")") && o.Count > 0 && o[o.Count - 1].Kind == Kind.Word)
                {
                    i += 2;   // nvarchar(max) -> nvarchar
                }
                else if (k.IsWord("WITH") && parenNext)
                {
                    // Table hints are dropped, so they take no locks here, unlike on SQL Server,
                    // where TABLOCKX, for example, takes an exclusive table lock.
                    i = MatchParen(s, i + 1);   // table hint such as WITH (tablockx, holdlock)
                }
                else if (k.IsWord("OUTPUT"))
                {
                    i = ReadOutput(s, i + 1, out returning) - 1;
                }
                else if (!(k.IsWord("OFFSET") && TryOffsetFetch(s, ref i, o)))
                {
                    o.Add(k);
                }
            }
            if (returning != null)
            {
                o.Add(Word("RETURNING", true));
                o.AddRange(returning);
            }
            return o;
        }

        // OUTPUT INSERTED.a, DELETED.b -> the column list of a trailing RETURNING.
        private static int ReadOutput(List<Token> s, int i, out List<Token> columns)
        {
            columns = new List<Token>();
            for (int depth = 0; i < s.Count; i++)
            {
                var k = s[i];
                if (depth == 0 && (k.IsWord("VALUES") || k.IsWord("SELECT") || k.IsWord("DEFAULT") || k.IsWord("FROM") || k.IsWord("WHERE"))) break;
                // SQL Server accepts OUTPUT ... INTO a table or a table variable; this stub throws
                // instead.
                if (depth == 0 && k.IsWord("INTO")) throw SqlException.Create("OUTPUT ... INTO is not supported by the SQLite stand-in.");
                if ((k.Is("INSERTED") || k.Is("DELETED")) && i + 2 < s.Count && s[i + 1].IsP("."))
                {
                    s[i + 2].Space = k.Space;
                    i++;
                    continue;
                }
                if (k.IsP("(")) depth++;
                else if (k.IsP(")")) depth--;
                columns.Add(k);
            }
            if (columns.Count > 0) columns[0].Space = true;
            return i;
        }

        // OFFSET n ROWS [FETCH NEXT|FIRST m ROWS ONLY] -> LIMIT m OFFSET n (LIMIT -1 without FETCH).
        private static bool TryOffsetFetch(List<Token> s, ref int i, List<Token> o)
        {
            int rows = FindRows(s, i + 1), end = rows;
            if (rows < 0) return false;
            var limit = new List<Token> { new Token { Kind = Kind.Num, Text = "-1", Space = true } };
            if (rows + 2 < s.Count && s[rows + 1].IsWord("FETCH") && (s[rows + 2].IsWord("NEXT") || s[rows + 2].IsWord("FIRST")))
            {
                end = FindRows(s, rows + 3) + 1;
                if (end <= 0 || end >= s.Count || !s[end].IsWord("ONLY")) return false;
                limit = s.GetRange(rows + 3, end - 1 - (rows + 3));
            }
            o.Add(Word("LIMIT", s[i].Space));
            o.AddRange(limit);
            o.Add(Word("OFFSET", true));
            o.AddRange(s.GetRange(i + 1, rows - i - 1));
            i = end;
            return true;
        }

        private static int FindRows(List<Token> s, int from)
        {
            for (int j = from, depth = 0; j < s.Count; j++)
            {
                if (s[j].IsP("(")) depth++;
                else if (s[j].IsP(")") && --depth < 0) return -1;
                else if (depth == 0 && (s[j].IsWord("ROWS") || s[j].IsWord("ROW"))) return j > from ? j : -1;
            }
            return -1;
        }

        private static int MatchParen(List<Token> s, int open)
        {
            for (int j = open, depth = 0; j < s.Count; j++)
            {
                if (s[j].IsP("(")) depth++;
                else if (s[j].IsP(")") && --depth == 0) return j;
            }
            throw SqlException.Create("Incorrect syntax: missing ')'.");
        }

        private static Token Word(string text, bool space) => new Token { Kind = Kind.Word, Text = text, Name = text, Space = space };

        private static string Render(List<Token> tokens)
        {
            var sb = new StringBuilder();
            foreach (var t in tokens)
            {
                if (sb.Length > 0 && t.Space) sb.Append(' ');
                sb.Append(t.Text);
            }
            return sb.ToString();
        }
    }
}
