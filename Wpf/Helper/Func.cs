/*
 * Imports tabular data from JSON, XML and delimited text files, and from an already loaded
 * DataTable, into a newly created SQL table, and adds small helpers for encryption, resource
 * lookup, type guessing and delimiter detection. Each import method rewrites drawData's names,
 * builds a column list that starts with an identity Id and passes it to DrawTable.CreateDrawTable,
 * then turns every source value into SQL literal text with BuildStructureColumn, chosen by the
 * SqlType of the column at the same position. Finished rows are buffered as parenthesised value
 * tuples and sent through ExecuteSql as multi-row INSERT statements, mostly once the buffer holds
 * 500 rows and once more at the end. Each import returns an empty string on success or on early
 * cancellation; otherwise it returns Msg after a failed insert or the message of a caught
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Xml;

using LorsaRix.Common;

using Microsoft.VisualBasic.FileIO;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Wpf.Models;
using Wpf.ViewModels;

using static DatabaseLibrary.Database;
using static Wpf.Helper.Env;

namespace Wpf.Helper
{
	/// <summary>
	/// Static helpers only; no state is kept between calls apart from what the statically imported
	/// Env and Database members hold.
	/// </summary>
	internal class Func
	{
		/// <summary>
		/// Gives the compile-time type argument, not the runtime type: for object o = "a", the
		/// result is typeof(object).
		/// </summary>
		public static Type GetVariableType<T>(T instance) => typeof(T);

		/// <summary>
		/// Removes carriage returns, line feeds, tabs and vertical tabs, so "a\r\nb\tc" becomes
		/// "abc".
		/// </summary>
		public static string RemoveSpecialCharacters(string str) => Regex.Replace(str, @"\r\n|\t|\n|\r|\v|\n\t", "");

		/// <summary>
		/// drawData.Delimiter carries a JSON object of options, read below by the keys JsonType,
		/// Option and PropName; drawData's names are rewritten in place, so the caller sees the
		/// changed values afterwards.
		/// </summary>
		public static string ImportFromJson(DrawData drawData, ObservableCollection<DrawTable> ListCols, CancellationTokenSource cts)
		{
			string msg = string.Empty;
			if (cts.IsCancellationRequested)
				return msg;
			try
			{
				// The source path is kept before FileSourceName is overwritten with the
				// table-derived name on the next line.
				string sourceFile = drawData.FileSourceName;
				drawData.FileSourceName = drawData.TableName.Replace(prefix, "");
				// Dots become underscores, so a name such as "sales.json" turns into "sales_json".
				drawData.TableName = drawData.TableName.Replace(".", "_");

				// Decimal columns get precision 18 and scale Env.Decimals, so with Decimals = 2 a
				// column Amount is declared "Amount decimal(18, 2)".
				List<string> listCreateTable = new() { "Id INT PRIMARY KEY IDENTITY(1, 1)" };
				List<string> listFieldStruct = new();

				foreach (DrawTable col in ListCols)
				{
					listCreateTable.Add(col.SqlType == SQLType.@decimal ? string.Format("{0} {1}(18, {2})", col.ColsName, col.SqlType, Env.Decimals) : string.Format("{0} {1}", col.ColsName, col.SqlType));
					// The bracketed names form the INSERT column list; its order equals ListCols,
					// and every value tuple must follow that same order.
					listFieldStruct.Add("[" + col.ColsName + "]");
				}

				// msg keeps this result unless a later insert failure or an exception replaces it.
				msg = DrawTable.CreateDrawTable(listCreateTable, drawData);

				List<string> listSqlStr = new();
				// A key missing from the options makes the Dictionary indexer throw
				// KeyNotFoundException, which the catch turns into the returned message.
				Dictionary<string, string> options = JsonConvert.DeserializeObject<Dictionary<string, string>>(drawData.Delimiter);

				using StreamReader sr = new(sourceFile);
				using JsonTextReader reader = new(sr);
				// The whole document is loaded into memory before any row is built.
				JToken root = JToken.Load(reader);
				List<string> tmp = new();
				if (options["JsonType"] == JTokenType.Object.ToString() && root is JObject rootObject)
				{
					// With this option only the root property named PropName is imported; the
					// break at the end of the loop body stops after the first such property.
					if (options["Option"] == OptsJson.Sel.ToString())
					{
						foreach (JProperty item in rootObject.Properties())
						{
							if (item.Name != options["PropName"])
								continue;

							tmp.Clear();
							bool isBreak = false;
							// Scalar elements of the array gather into tmp as one row, element i
							// going to column i; each nested object or array element instead
							// produces its own row.
							if (item.Value is JArray arr)
							{
								bool next = true;
								for (int i = 0; i < arr.Count; i++)
								{
									if (isBreak)
										break;
									if (cts.IsCancellationRequested)
										break;

									JToken token = arr[i];
									if (token is JValue)
									{
										tmp.Add(BuildStructureColumn(token.ToString(), ListCols[i]));
									}
									else
									{
										// next is set to false once a container element is seen,
										// so the scalar-only row check after the loop does not
										// apply to this array.
										next = false;
										tmp.Clear();
										if (token is JObject item2)
										{
											int x1 = 0;
											foreach (JProperty prop in item2.Properties())
											{
												tmp.Add(BuildStructureColumn(prop.Value.ToString(), ListCols[x1]));
												x1++;
											}
										}
										else if (token is JArray a2)
										{
											for (int j = 0; j < a2.Count; j++)
												tmp.Add(BuildStructureColumn(a2[j].ToString(), ListCols[j]));
										}

										// A row whose value count differs from the column count is
										// not added, and tmp keeps its values until the next
										// clear.
										if (tmp.Count == listFieldStruct.Count)
										{
											listSqlStr.Add("(" + string.Join(",", tmp.ToArray()) + ")");
											tmp.Clear();
										}

										// Rows go out in batches of 500; a failed batch records
										// Msg and sets isBreak, which ends the loop at the next
										// element.
										if (listSqlStr.Count >= 500)
										{
											string sql = "insert into [" + drawData.TableName + "] (" + string.Join(",", listFieldStruct.ToArray()) + ") values " + string.Join(",", listSqlStr.ToArray());
											if (!string.IsNullOrEmpty(ExecuteSql(sql)))
											{
												msg = Msg;
												isBreak = true;
											}
											listSqlStr.Clear();
										}
									}
								}
								// For an array of plain values, the values gathered in tmp form a
								// single row only when their count equals the column count, e.g.
								// [1, 2, 3] for three columns.
								if (next && tmp.Count == listFieldStruct.Count)
								{
									listSqlStr.Add("(" + string.Join(",", tmp.ToArray()) + ")");

									string sql = "insert into [" + drawData.TableName + "] (" + string.Join(",", listFieldStruct.ToArray()) + ") values " + string.Join(",", listSqlStr.ToArray());
									if (!string.IsNullOrEmpty(ExecuteSql(sql)))
										msg = Msg;

									listSqlStr.Clear();
								}
								else if (listSqlStr.Count > 0)
								{
									string sql = "insert into [" + drawData.TableName + "] (" + string.Join(",", listFieldStruct.ToArray()) + ") values " + string.Join(",", listSqlStr.ToArray());
									if (!string.IsNullOrEmpty(ExecuteSql(sql)))
										msg = Msg;

									listSqlStr.Clear();
								}
							}
							else if (item.Value is JValue)
							{
								// A lone scalar always goes to the first column, so it forms a row
								// only when the table has exactly one column.
								tmp.Add(BuildStructureColumn(item.Value.ToString(), ListCols[0]));
								if (tmp.Count == listFieldStruct.Count)
								{
									listSqlStr.Add("(" + string.Join(",", tmp.ToArray()) + ")");
									tmp.Clear();
								}

								if (listSqlStr.Count > 0)
								{
									string sql = "insert into [" + drawData.TableName + "] (" + string.Join(",", listFieldStruct.ToArray()) + ") values " + string.Join(",", listSqlStr.ToArray());
									if (!string.IsNullOrEmpty(ExecuteSql(sql)))
										msg = Msg;

									listSqlStr.Clear();
								}
							}
							else if (item.Value is JObject item2)
							{
								// Property values are mapped to columns by their order in the
								// object, not by their names.
								int x1 = 0;
								foreach (JProperty prop in item2.Properties())
								{
									tmp.Add(BuildStructureColumn(prop.Value.ToString(), ListCols[x1]));
									x1++;
								}
								if (tmp.Count == listFieldStruct.Count)
								{
									listSqlStr.Add("(" + string.Join(",", tmp.ToArray()) + ")");
									tmp.Clear();
								}

								if (listSqlStr.Count > 0)
								{
									string sql = "insert into [" + drawData.TableName + "] (" + string.Join(",", listFieldStruct.ToArray()) + ") values " + string.Join(",", listSqlStr.ToArray());
									if (!string.IsNullOrEmpty(ExecuteSql(sql)))
										msg = Msg;

									listSqlStr.Clear();
								}
							}
							// Ends the property loop after the selected property has been handled.
							break;
						}
					}
					else if (options["Option"] == OptsJson.Prop.ToString())
					{
						// The root object's property values, in order, become one row.
						tmp.Clear();
						int x1 = 0;
						foreach (JProperty item in rootObject.Properties())
						{
							tmp.Add(BuildStructureColumn(item.Value.ToString(), ListCols[x1]));
							x1++;
						}
						if (tmp.Count == listFieldStruct.Count)
							listSqlStr.Add("(" + string.Join(",", tmp.ToArray()) + ")");

						if (listSqlStr.Count > 0)
						{
							string sql = "insert into [" + drawData.TableName + "] (" + string.Join(",", listFieldStruct.ToArray()) + ") values " + string.Join(",", listSqlStr.ToArray());
							if (!string.IsNullOrEmpty(ExecuteSql(sql)))
								msg = Msg;

							listSqlStr.Clear();
						}
					}
				}
				else if (options["JsonType"] == JTokenType.Array.ToString() && root is JArray rootArray)
				{
					int x1 = 0;
					// For these options each element of the root array is one column value of a
					// single row: [5, "x"] with two columns yields one tuple.
					if (options["Option"] == OptsJson.Val.ToString() || options["Option"] == OptsJson.Obj.ToString())
					{
						tmp.Clear();
						for (int i = 0; i < rootArray.Count; i++)
						{
							tmp.Add(BuildStructureColumn(rootArray[i].ToString(), ListCols[x1]));
							x1++;
						}

						if (tmp.Count == listFieldStruct.Count)
							listSqlStr.Add("(" + string.Join(",", tmp.ToArray()) + ")");

						if (listSqlStr.Count > 0)
						{
							string sql = "insert into [" + drawData.TableName + "] (" + string.Join(",", listFieldStruct.ToArray()) + ") values " + string.Join(",", listSqlStr.ToArray());
							if (!string.IsNullOrEmpty(ExecuteSql(sql)))
								msg = Msg;

							listSqlStr.Clear();
						}
					}
					else if (options["Option"] == OptsJson.Arr.ToString())
					{
						tmp.Clear();
						for (int i = 0; i < rootArray.Count; i++)
						{
							if (rootArray[i] is JArray item2)
							{
								tmp.Clear();
								for (int a = 0; a < item2.Count; a++)
									tmp.Add(BuildStructureColumn(item2[a].ToString(), ListCols[a]));

								if (tmp.Count == listFieldStruct.Count)
									listSqlStr.Add("(" + string.Join(",", tmp.ToArray()) + ")");
							}

							// The check runs after every element; a failed batch sets msg but the
							// loop keeps going.
							if (listSqlStr.Count >= 500)
							{
								string sql = "insert into [" + drawData.TableName + "] (" + string.Join(",", listFieldStruct.ToArray()) + ") values " + string.Join(",", listSqlStr.ToArray());
								if (!string.IsNullOrEmpty(ExecuteSql(sql)))
									msg = Msg;

								listSqlStr.Clear();
							}
						}

						if (listSqlStr.Count > 0)
						{
							string sql = "insert into [" + drawData.TableName + "] (" + string.Join(",", listFieldStruct.ToArray()) + ") values " + string.Join(",", listSqlStr.ToArray());
							if (!string.IsNullOrEmpty(ExecuteSql(sql)))
								msg = Msg;

							listSqlStr.Clear();
						}
					}
					else if (options["Option"] == OptsJson.Att.ToString())
					{
						// Each object element becomes one row from its property values in order;
						// elements that are not objects are skipped.
						tmp.Clear();
						for (int i = 0; i < rootArray.Count; i++)
						{
							if (rootArray[i] is JObject item2)
							{
								tmp.Clear();
								int x2 = 0;
								foreach (JProperty prop in item2.Properties())
								{
									tmp.Add(BuildStructureColumn(prop.Value.ToString(), ListCols[x2]));
									x2++;
								}

								if (tmp.Count == listFieldStruct.Count)
									listSqlStr.Add("(" + string.Join(",", tmp.ToArray()) + ")");
							}

							if (listSqlStr.Count >= 500)
							{
								string sql = "insert into [" + drawData.TableName + "] (" + string.Join(",", listFieldStruct.ToArray()) + ") values " + string.Join(",", listSqlStr.ToArray());
								if (!string.IsNullOrEmpty(ExecuteSql(sql)))
									msg = Msg;

								listSqlStr.Clear();
							}
						}

						if (listSqlStr.Count > 0)
						{
							string sql = "insert into [" + drawData.TableName + "] (" + string.Join(",", listFieldStruct.ToArray()) + ") values " + string.Join(",", listSqlStr.ToArray());
							if (!string.IsNullOrEmpty(ExecuteSql(sql)))
								msg = Msg;

							listSqlStr.Clear();
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Batches already sent stay in the table; only the message of the exception is
				// returned.
				msg = ex.Message;
			}
			return msg;
		}

		/// <summary>
		/// Encrypts with Windows DPAPI for the current user, so only the same Windows user account
		/// can decrypt it; null or empty input is returned unchanged, and the output is Base64.
		/// </summary>
		public static string EncryptString(string s)
		{
			if (string.IsNullOrEmpty(s))
				return s;

			UTF8Encoding utf8Encoding = new();
			byte[] _encrypted = utf8Encoding.GetBytes(s);
			byte[] protectedBytes = ProtectedData.Protect(_encrypted, null, DataProtectionScope.CurrentUser);
			return Convert.ToBase64String(protectedBytes);
		}

		/// <summary>
		/// Reverses EncryptString; text that is not Base64 makes Convert throw FormatException, and
		/// data protected for another user makes Unprotect throw CryptographicException.
		/// </summary>
		public static string DecryptString(string s)
		{
			if (string.IsNullOrEmpty(s))
				return s;

			byte[] base64Bytes = Convert.FromBase64String(s);
			byte[] unprotectedBytes = ProtectedData.Unprotect(base64Bytes, null, DataProtectionScope.CurrentUser);
			UTF8Encoding utf8Encoding = new();
			return utf8Encoding.GetString(unprotectedBytes);
		}

		public static bool IsValidEmailAddress(string s)
		{
			Regex r = new(@"^[\w-\.]+@([\w-]+\.)+[\w-]{2,4}$");
			return r.IsMatch(s);
		}

		/// <summary>
		/// The rows come from dataTable, whose column i feeds ListCols[i]; an empty return means
		/// success or cancellation before the start.
		/// </summary>
		public static string ImportFromExcel(DrawData drawData, ObservableCollection<DrawTable> ListCols, CancellationTokenSource cts, DataTable dataTable)
		{
			string msg = string.Empty;
			try
			{
				if (cts.IsCancellationRequested)
					return msg;

				// Besides prefix, the text "_" + Delimiter is removed, so a table name ending in
				// "_X" with Delimiter "X" loses that suffix.
				drawData.FileSourceName = drawData.TableName.Replace(prefix, "").Replace("_" + drawData.Delimiter, "");
				drawData.TableName = drawData.TableName.Replace(".", "_");

				List<string> listCreateTable = new() { "Id INT PRIMARY KEY IDENTITY(1, 1)" };
				List<string> listFieldStruct = new();

				foreach (DrawTable col in ListCols)
				{
					listCreateTable.Add(col.SqlType == SQLType.@decimal ? string.Format("{0} {1}(18, {2})", col.ColsName, col.SqlType, Env.Decimals) : string.Format("{0} {1}", col.ColsName, col.SqlType));
					listFieldStruct.Add("[" + col.ColsName + "]");
				}

				msg = DrawTable.CreateDrawTable(listCreateTable, drawData);

				List<string> listSqlStr = new();
				// Rows are inserted only when the table creation call returned an empty message.
				if (string.IsNullOrEmpty(msg))
				{
					bool isBreak = false;
					foreach (DataRow dataRow in dataTable.Rows)
					{
						if (isBreak || cts.IsCancellationRequested)
							break;

						List<string> listField = new();
						listField.Clear();
						// Values are read by column position; a DataRow with fewer columns than
						// ListCols throws, which ends the import through the catch.
						for (int col = 0; col < listFieldStruct.Count; col++)
						{
							if (cts.IsCancellationRequested)
								break;

							// A DBNull cell formats as an empty string, which BuildStructureColumn
							// turns into 0, the current time or a new Guid depending on the type.
							listField.Add(BuildStructureColumn($"{dataRow[col]}", ListCols[col]));
						}
						// A row cut short by cancellation has too few values and is not added.
						if (listField.Count == listFieldStruct.Count)
							listSqlStr.Add("(" + string.Join(",", listField.ToArray()) + ")");

						if (listSqlStr.Count >= 500)
						{
							string sql = "insert into [" + drawData.TableName + "] (" + string.Join(",", listFieldStruct.ToArray()) + ") values " + string.Join(",", listSqlStr.ToArray());
							if (!string.IsNullOrEmpty(ExecuteSql(sql)))
							{
								isBreak = true;
								msg = Msg;
							}
							listSqlStr.Clear();
						}
					}
					if (listSqlStr.Count > 0)
					{
						string sql = "insert into [" + drawData.TableName + "] (" + string.Join(",", listFieldStruct.ToArray()) + ") values " + string.Join(",", listSqlStr.ToArray());
						if (!string.IsNullOrEmpty(ExecuteSql(sql)))
							msg = Msg;
					}
				}
			}
			catch (Exception ex)
			{
				msg = ex.Message;
			}
			return msg;
		}

		/// <summary>
		/// Looks up a WPF resource by key; a missing key or no current Application throws inside
		/// the try and yields an empty string.
		/// </summary>
		public static string Lang(string key)
		{
			try
			{
				return Application.Current.FindResource(key).ToString();
			}
			catch
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Converts one value to SQL literal text for the column's type; empty numbers become 0,
		/// empty date and time values become the current time, and an empty uniqueidentifier
		/// becomes a new Guid. A number that does not parse is emitted as a quoted string, except
		/// bigint, which becomes 0.
		/// </summary>
		private static string BuildStructureColumn(string value, DrawTable column)
		{
			switch (column.SqlType)
			{
				case SQLType.@decimal:
					// Commas are turned into dots before an invariant parse: "1,5" gives 1.5,
					// while "1.234,5" becomes "1.234.5", fails, and is emitted as '1.234.5'.
					value = string.IsNullOrEmpty(value) ? "0" : value.Replace(",", ".");
					return decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal decimalValue) ? string.Format(CultureInfo.InvariantCulture, "{0}", decimalValue) : SqlLiteral(value);
				case SQLType.bigint:
					value = string.IsNullOrEmpty(value) ? "0" : value;
					return long.TryParse(value, out long longValue) ? string.Format("{0}", longValue) : "0";
				case SQLType.bit:
					// Only "true" or "false" in any letter case parse; "1" is emitted as the
					// quoted text '1'.
					return bool.TryParse(value, out bool bitValue) ? (bitValue ? "1" : "0") : SqlLiteral(value);
				case SQLType.@float:
					value = string.IsNullOrEmpty(value) ? "0" : value;
					// Parsing uses the current culture, but the output uses the invariant culture,
					// so the decimal separator written is always a dot.
					return double.TryParse(value, out double floatValue) ? string.Format(CultureInfo.InvariantCulture, "{0}", floatValue) : SqlLiteral(value);
				case SQLType.@int:
					value = string.IsNullOrEmpty(value) ? "0" : value;
					return int.TryParse(value, out int intValue) ? string.Format("{0}", intValue) : SqlLiteral(value);
				case SQLType.real:
					value = string.IsNullOrEmpty(value) ? "0" : value;
					return float.TryParse(value, out float realValue) ? string.Format(CultureInfo.InvariantCulture, "{0}", realValue) : SqlLiteral(value);
				case SQLType.date:
					value = string.IsNullOrEmpty(value) ? DateTime.Now.ToString() : value;
					// Dashes become slashes before an exact match against DateFormats; on a match
					// the literal is written without zero padding, e.g. '2021/3/5', otherwise the
					// original text is quoted with doubled single quotes.
					return DateTime.TryParseExact(value.Replace("-", "/"), DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dateValue) ? string.Format("'{0}/{1}/{2}'", dateValue.Year, dateValue.Month, dateValue.Day) : "'" + value.Replace("'", "''") + "'";
				case SQLType.datetime:
					value = string.IsNullOrEmpty(value) ? DateTime.Now.ToString() : value;
					// Output keeps a 12-hour clock with AM/PM only when the input contains "AM" or
					// "PM"; "2021-03-05 14:30" becomes '2021-03-05 14:30:00'.
					return DateTime.TryParse(value.Replace("-", "/"), out DateTime dateTimeValue) ? (value.Contains("AM") || value.Contains("PM")) ? string.Format(CultureInfo.InvariantCulture, "'{0:yyyy-MM-dd hh:mm:ss tt}'", dateTimeValue) : string.Format(CultureInfo.InvariantCulture, "'{0:yyyy-MM-dd HH:mm:ss}'", dateTimeValue) : "'" + value.Replace("'", "''") + "'";
				case SQLType.smallint:
					value = string.IsNullOrEmpty(value) ? "0" : value;
					return short.TryParse(value, out short smallIntValue) ? string.Format("{0}", smallIntValue) : SqlLiteral(value);
				case SQLType.datetimeoffset:
					// An empty value becomes the current local time labelled with a fixed +01:00
					// offset; a value matching DateTimeOffsetFormats after the dash swap is
					// written as e.g. '2021-03-05T14:30:00+01:00'.
					value = string.IsNullOrEmpty(value) ? new DateTimeOffset(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second,  new TimeSpan(1, 0, 0)).ToString() : value;
					DateTimeOffset dateTimeOffsetValue = new();
					bool success = true;
					try
					{
						dateTimeOffsetValue = DateTimeOffset.ParseExact(value.Replace("-", "/"), DateTimeOffsetFormats, CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.None);
					}
					catch
					{
						success = false;
					}
					return success ? string.Format(CultureInfo.InvariantCulture, "'{0:yyyy-MM-ddTHH:mm:sszzz}'", dateTimeOffsetValue) : "'" + value.Replace("'", "''") + "'";
				case SQLType.time:
					// An empty value becomes the current hour, minute and second, written as
					// 'hh:mm:ss'.
					value = string.IsNullOrEmpty(value) ? new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second).ToString() : value;
					return TimeSpan.TryParse(value, out TimeSpan timeValue) ? string.Format("'{0}'", timeValue) : "'" + value.Replace("'", "''") + "'";
				case SQLType.uniqueidentifier:
					value = string.IsNullOrEmpty(value) ? Guid.NewGuid().ToString() : value;
					return Guid.TryParse(value, out Guid guidValue) ? string.Format("'{0}'", guidValue) : SqlLiteral(value);
				case SQLType.tinyint:
					value = string.IsNullOrEmpty(value) ? "0" : value;
					return byte.TryParse(value, out byte tinyIntValue) ? string.Format("{0}", tinyIntValue) : SqlLiteral(value);
				default:
					// All other types are written as Unicode strings with single quotes doubled:
					// O'Brien becomes N'O''Brien'.
					return "N'" + value.Replace("'", "''") + "'";
			}
		}

		/// <summary>
		/// Quotes any text as a SQL string with single quotes doubled; null becomes ''.
		/// </summary>
		private static string SqlLiteral(string v) => "'" + (v ?? "").Replace("'", "''") + "'";

		/// <summary>
		/// Streams the XML file and reads options from drawData.Delimiter by the keys NodeName and
		/// Option, where Option is Attribute, Node or Row.
		/// </summary>
		public static string XmlImportProcess(DrawData drawData, ObservableCollection<DrawTable> ListCols, CancellationTokenSource cts)
		{
			string msg = string.Empty;
			if (cts.IsCancellationRequested)
				return msg;

			string sourceFile = drawData.FileSourceName;
			string delimiterType = drawData.Delimiter;
			drawData.FileSourceName = drawData.TableName.Replace(prefix, "");
			drawData.TableName = drawData.TableName.Replace(".", "_");
			// The options deserialized further down are read from this replaced text, not from
			// delimiterType.
			drawData.Delimiter = delimiterType.Replace("\t", tab);

			XmlDocument xDoc = new();
			try
			{
				List<string> listCreateTable = new() { "Id INT PRIMARY KEY IDENTITY(1, 1)" };
				List<string> listFieldStruct = new();
				foreach (DrawTable col in ListCols)
				{
					listCreateTable.Add(col.SqlType == SQLType.@decimal ? string.Format("{0} {1}(18, {2})", col.ColsName, col.SqlType, Env.Decimals) : string.Format("{0} {1}", col.ColsName, col.SqlType));
					listFieldStruct.Add("[" + col.ColsName + "]");
				}
				msg = DrawTable.CreateDrawTable(listCreateTable, drawData);

				List<string> listSqlStr = new();
				// When table creation failed or the file is missing, nothing is read and msg keeps
				// the creation result.
				if (string.IsNullOrEmpty(msg) && File.Exists(sourceFile))
				{
					XmlReaderSettings xmlReaderSettings = new()
					{
						IgnoreWhitespace = true, // Ignore indentation
						IgnoreComments = true, // Ignore Comments <!-- -->
						IgnoreProcessingInstructions = true // Ignore <? ?>
					};
					using XmlReader reader = XmlReader.Create(sourceFile, xmlReaderSettings);
					// Skips the declaration and other non-content nodes so Read starts from the
					// root element.
					reader.MoveToContent();
					bool isBreak = false;
					Dictionary<string, string> options = JsonConvert.DeserializeObject<Dictionary<string, string>>(drawData.Delimiter);
					while (reader.Read() && !isBreak && !cts.IsCancellationRequested)
					{
						if (reader.NodeType == XmlNodeType.Element && reader.Name == options["NodeName"])
						{
							List<string> tmp = new();
							// Attribute i of a matching element goes to column i, so column order
							// follows attribute order in the file.
							if (options["Option"] == "Attribute" && reader.HasAttributes)
							{
								tmp.Clear();
								for (int a = 0; a < reader.AttributeCount; a++)
								{
									reader.MoveToAttribute(a);
									tmp.Add(BuildStructureColumn($"{reader.Value}", ListCols[a]));
								}
								// Returns from the last attribute to the element so the next Read
								// continues after it.
								_ = reader.MoveToElement();
								if (tmp.Count == listFieldStruct.Count)
									listSqlStr.Add("(" + string.Join(",", tmp.ToArray()) + ")");
							}
							else if (options["Option"] == "Node")
							{
								// Node: the element's content is copied into a detached element,
								// and each child element supplies one column value from its inner
								// XML with CRLF removed.
								XmlElement wrapper = xDoc.CreateElement(options["NodeName"]);
								// Disposing the subtree reader leaves the outer reader on the end
								// of this element, so the next Read continues after it.
								using (XmlReader inner = reader.ReadSubtree()) { inner.MoveToContent(); wrapper.InnerXml = inner.ReadInnerXml(); }
								int x1 = 0;
								tmp.Clear();
								foreach (XmlNode xNode in wrapper.ChildNodes)
								{
									if (xNode.NodeType == XmlNodeType.Element)
									{
										tmp.Add(BuildStructureColumn(xNode.InnerXml.Replace("\r\n", string.Empty), ListCols[x1]));
										x1++;
									}
								}
								if (tmp.Count == listFieldStruct.Count)
									listSqlStr.Add("(" + string.Join(",", tmp.ToArray()) + ")");
							}
							else if (options["Option"] == "Row")
							{
								// Row: each child element of the matching node is one row, and
								// that child's own child elements are its columns; any beyond
								// ListCols.Count are ignored.
								XmlElement wrapper = xDoc.CreateElement(options["NodeName"]);
								using (XmlReader inner = reader.ReadSubtree()) { inner.MoveToContent(); wrapper.InnerXml = inner.ReadInnerXml(); }
								foreach (XmlNode node in wrapper.ChildNodes)
								{
									if (node.NodeType != XmlNodeType.Element)
										continue;

									// Reassigning wrapper does not change the running loop,
									// because foreach took the enumerator from the first wrapper's
									// children.
									wrapper = xDoc.CreateElement(node.Name);
									wrapper.InnerXml = node.InnerXml;

									int x1 = 0;
									tmp.Clear();
									foreach (XmlNode xNode in wrapper.ChildNodes)
									{
										if (xNode.NodeType == XmlNodeType.Element && x1 < ListCols.Count)
										{
											tmp.Add(BuildStructureColumn(xNode.InnerXml.Replace("\r\n", string.Empty), ListCols[x1]));
											x1++;
										}
									}
									if (tmp.Count == listFieldStruct.Count)
										listSqlStr.Add("(" + string.Join(",", tmp.ToArray()) + ")");
								}
							}
						}

						// The batch check runs after every node read, not only after matching
						// elements.
						if (listSqlStr.Count >= 500)
						{
							string sql = "insert into [" + drawData.TableName + "] (" + string.Join(",", listFieldStruct.ToArray()) + ") values " + string.Join(",", listSqlStr.ToArray());
							if (!string.IsNullOrEmpty(ExecuteSql(sql)))
							{
								isBreak = true;
								msg = Msg;
							}
							listSqlStr.Clear();
						}

						_ = reader.MoveToElement();
					}
					if (listSqlStr.Count > 0)
					{
						string sql = "insert into [" + drawData.TableName + "] (" + string.Join(",", listFieldStruct.ToArray()) + ") values " + string.Join(",", listSqlStr.ToArray());
						if (!string.IsNullOrEmpty(ExecuteSql(sql)))
						{
							msg = Msg;
						}
					}
				}
			}
			catch (Exception ex)
			{
				msg = ex.Message;
			}

			return msg;
		}

		/// <summary>
		/// Converts one split text line field by field; an empty line or one with more fields than
		/// columns returns an empty list, and fewer fields return a shorter list, which
		/// ImportProcess then ignores.
		/// </summary>
		public static List<string> BuildStructureColumn(string[] line, ObservableCollection<DrawTable> ListCols)
		{
			List<string> fields = new();
			if (line.Length == 0 || line.Length > ListCols.Count)
				return fields;

			for (int a = 0; a < line.Length; a++)
			{
				string literal = string.Empty;
				string value = line[a];

				switch (ListCols[a].SqlType)
				{
					case SQLType.@decimal:
						value = string.IsNullOrEmpty(value) ? "0" : value.Replace(",", ".");
						literal = decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal decimalValue) ? string.Format(CultureInfo.InvariantCulture, "{0}", decimalValue) : SqlLiteral(value);
						break;
					case SQLType.bigint:
						value = string.IsNullOrEmpty(value) ? "0" : value;
						literal = long.TryParse(value, out long longValue) ? string.Format("{0}", longValue) : "0";
						break;
					case SQLType.bit:
						literal = bool.TryParse(value, out bool bitValue) ? (bitValue ? "1" : "0") : SqlLiteral(value);
						break;
					case SQLType.@float:
						value = string.IsNullOrEmpty(value) ? "0" : value;
						literal = double.TryParse(value, out double floatValue) ? string.Format(CultureInfo.InvariantCulture, "{0}", floatValue) : SqlLiteral(value);
						break;
					case SQLType.@int:
						value = string.IsNullOrEmpty(value) ? "0" : value;
						literal = int.TryParse(value, out int intValue) ? string.Format("{0}", intValue) : SqlLiteral(value);
						break;
					case SQLType.real:
						value = string.IsNullOrEmpty(value) ? "0" : value;
						literal = float.TryParse(value, out float realValue) ? string.Format(CultureInfo.InvariantCulture, "{0}", realValue) : SqlLiteral(value);
						break;
					case SQLType.date:
						value = string.IsNullOrEmpty(value) ? DateTime.Now.ToString() : value;
						// Unlike the single-value overload, dates are parsed with the current
						// culture and written with a time part, e.g. '2021-03-05T00:00:00'.
						literal = DateTime.TryParse(value, out DateTime dateValue) ? string.Format(CultureInfo.InvariantCulture, "'{0:yyyy-MM-ddTHH:mm:ss}'", dateValue) : "'" + value.Replace("'", "''") + "'";
						break;
					case SQLType.datetime:
						value = string.IsNullOrEmpty(value) ? DateTime.Now.ToString() : value;
						literal = DateTime.TryParse(value, out DateTime dateTimeValue) ? string.Format(CultureInfo.InvariantCulture, "'{0:yyyy-MM-ddTHH:mm:ss}'", dateTimeValue) : "'" + value.Replace("'", "''") + "'";
						break;
					case SQLType.smallint:
						value = string.IsNullOrEmpty(value) ? "0" : value;
						literal = short.TryParse(value, out short smallIntValue) ? string.Format("{0}", smallIntValue) : SqlLiteral(value);
						break;
					case SQLType.datetimeoffset:
						value = string.IsNullOrEmpty(value) ? new DateTimeOffset(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second, new TimeSpan(1, 0, 0)).ToString() : value;
						// Parsing here is culture-based TryParse rather than an exact match
						// against DateTimeOffsetFormats.
						literal = DateTimeOffset.TryParse(value, out DateTimeOffset dateTimeOffsetValue) ? string.Format(CultureInfo.InvariantCulture, "'{0:yyyy-MM-ddTHH:mm:sszzz}'", dateTimeOffsetValue) : "'" + value.Replace("'", "''") + "'";
						break;
					case SQLType.time:
						value = string.IsNullOrEmpty(value) ? new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second).ToString() : value;
						literal = TimeSpan.TryParse(value, out TimeSpan timeValue) ? string.Format("'{0}'", timeValue) : "'" + value.Replace("'", "''") + "'";
						break;
					case SQLType.uniqueidentifier:
						value = string.IsNullOrEmpty(value) ? Guid.NewGuid().ToString() : value;
						literal = Guid.TryParse(value, out Guid guidValue) ? string.Format("'{0}'", guidValue) : SqlLiteral(value);
						break;
					case SQLType.tinyint:
						value = string.IsNullOrEmpty(value) ? "0" : value;
						literal = byte.TryParse(value, out byte tinyIntValue) ? string.Format("{0}", tinyIntValue) : SqlLiteral(value);
						break;
					default:
						literal = "N'" + value.Replace("'", "''") + "'";
						break;
				}

				fields.Add(literal);
			}
			return fields;
		}

		/// <summary>
		/// Imports a delimited text file; drawData.HeaderColumn set means the first record is
		/// skipped as a header.
		/// </summary>
		public static string ImportProcess(DrawData drawData, ObservableCollection<DrawTable> ListCols, CancellationTokenSource cts)
		{
			string sourceFile = drawData.FileSourceName;
			// The parser below splits on this captured original delimiter, not on the replaced
			// value stored back into drawData.
			string delimiterType = drawData.Delimiter;
			drawData.FileSourceName = drawData.TableName.Replace(prefix, "");
			drawData.TableName = drawData.TableName.Replace(".", "_");
			drawData.Delimiter = delimiterType.Replace("\t", tab);
			string msg = string.Empty;
			try
			{
				List<string> listCreateTable = new() { "Id INT PRIMARY KEY IDENTITY(1, 1)" };
				List<string> listFieldStruct = new();

				foreach (DrawTable col in ListCols)
				{
					listCreateTable.Add(col.SqlType == SQLType.@decimal ? string.Format("{0} {1}(18, {2})", col.ColsName, col.SqlType, Env.Decimals) : string.Format("{0} {1}", col.ColsName, col.SqlType));
					listFieldStruct.Add("[" + col.ColsName + "]");
				}

				msg = DrawTable.CreateDrawTable(listCreateTable, drawData);

				if (string.IsNullOrEmpty(msg) && File.Exists(sourceFile))
				{
					List<string> listSqlStr = new();
					using StreamReader sr = new(sourceFile);
					using TextFieldParser tfp = new(sr);
					tfp.TrimWhiteSpace = true;
					tfp.Delimiters = new string[] { delimiterType };
					// Quoted fields may contain the delimiter and line breaks, and surrounding
					// whitespace is trimmed from each field.
					tfp.HasFieldsEnclosedInQuotes = true;
					bool isBreak = false;
					bool isHeaderColumn = drawData.HeaderColumn;
					while (!isBreak && !tfp.EndOfData && !cts.IsCancellationRequested)
					{
						string[] line = tfp.ReadFields();

						if (isHeaderColumn)
						{
							isHeaderColumn = false;
							continue;
						}

						// The buffer is flushed before the current line is added, and the test
						// adds the line's field count to the buffered row count: with 10 fields
						// per line the flush happens at 490 rows.
						if (listSqlStr.Count + line.Length >= 500)
						{
							string sql = "insert into [" + drawData.TableName + "] (" + string.Join(",", listFieldStruct.ToArray()) + ") values " + string.Join(",", listSqlStr.ToArray());
							if (!string.IsNullOrEmpty(ExecuteSql(sql)))
							{
								isBreak = true;
								msg = Msg;
							}
							listSqlStr.Clear();
						}

						List<string> fields = BuildStructureColumn(line, ListCols);
						// Lines whose field count differs from the column count produce no row.
						if (fields.Count > 0 && fields.Count == ListCols.Count)
							listSqlStr.Add("(" + string.Join(",", fields.ToArray()) + ")");
					}

					if (listSqlStr.Count > 0)
					{
						string sql = "insert into [" + drawData.TableName + "] (" + string.Join(",", listFieldStruct.ToArray()) + ") values " + string.Join(",", listSqlStr.ToArray());
						if (!string.IsNullOrEmpty(ExecuteSql(sql)))
							msg = Msg;
					}
				}
			}
			catch (Exception ex)
			{
				msg = ex.Message;
			}
			return msg;
		}

		public static SQLType ParseDataType(string o)
		{
			// Numeric text becomes decimal when it also parses as int or decimal and contains a
			// comma or dot, and float otherwise, so "12" gives float and "12.5" decimal. Other
			// text is tried, with dashes as slashes, against the DateTimeOffset, DateTime and date
			// formats in that order, then as Guid, then as bool, and falls back to text.
			return Microsoft.VisualBasic.Information.IsNumeric(o) ? (int.TryParse(o, out _) || decimal.TryParse(o, out _)) && (o.Contains(",") || o.Contains(".")) ? SQLType.@decimal : SQLType.@float : IsValidDate(o.Replace("-", "/"), DateTimeOffsetFormats, true) ? SQLType.datetimeoffset : IsValidDate(o.Replace("-", "/"), DateTimeFormats, false) ? SQLType.datetime : IsValidDate(o.Replace("-", "/"), DateFormats, false) ? SQLType.date : Guid.TryParse(o, out _) ? SQLType.uniqueidentifier : bool.TryParse(o, out _) ? SQLType.bit : SQLType.text;
		}

		/// <summary>
		/// Reads up to rowCount lines and counts each separator found outside quoted fields,
		/// returning the most frequent one, or '\0' when none appear; the reader is consumed. For
		/// a;b,"c;d" with separators [',', ';'] both counts are 1, and the tie goes to ',' as the
		/// earlier entry.
		/// </summary>
		public static char DetectDelimiter(TextReader reader, int rowCount, IList<char> separators)
		{
			IList<int> separatorsCount = new int[separators.Count];

			int i = 0;
			bool insideQuotes = false;
			bool firstChar = true;

			while (i < rowCount)
			{
				int current = reader.Read();

				switch (current)
				{
					case '\"':
						if (insideQuotes)
						{
							// Inside quotes, a doubled quote is an escaped quote and is consumed
							// without closing the field.
							if (reader.Peek() != '\"')
							{
								insideQuotes = false;
							}
							else
							{
								reader.Read();
							}
						}
						else
						{
							// A quote opens a quoted field only as the first character of a field.
							if (firstChar)
							{
								insideQuotes = true;
							}
						}
						break;
					// Only '\n' ends a line; a '\r' before it counts as an ordinary character.
					case '\n':
						if (!insideQuotes)
						{
							++i;
							firstChar = true;
							continue;
						}
						break;
					case -1:
						// End of input ends the loop even when fewer than rowCount lines were
						// read.
						i = rowCount;
						break;
					default:
						if (!insideQuotes)
						{
							int index = separators.IndexOf((char)current);
							if (index != -1)
							{
								++separatorsCount[index];
								firstChar = true;
								continue;
							}
						}
						break;
				}

				// Any character that is not a separator clears firstChar, so a quote in the middle
				// of a field does not start quoting.
				if (firstChar)
				{
					firstChar = false;
				}

			}

			// An empty separators list makes Max throw InvalidOperationException.
			int maxCount = separatorsCount.Max();
			return maxCount == 0 ? '\0' : separators[separatorsCount.IndexOf(maxCount)];
		}

		/// <summary>
		/// Exact parse with the invariant culture against the given formats; the flag chooses
		/// DateTimeOffset or DateTime parsing.
		/// </summary>
		public static bool IsValidDate(string value, string[] dateFormats, bool isDateTimeOffset) => isDateTimeOffset ? DateTimeOffset.TryParseExact(value, dateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out _) : DateTime.TryParseExact(value, dateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out _);
	}
}
