using System;
using System.Collections;
using System.IO;

namespace QuickFix
{
	#region HTMLTableExporter class

	/// <summary>
	/// Exports messages to dynamically updated HTML tables. One table is created for each type of message. The main
	/// web page contains links to each HTML table.
	/// 
	/// For preformance reasons, this class looks for HTML files that have already been created and appends messages
	/// to them whenever possible.
	/// 
	/// This class assumes that the tables dictionary contains all possible fields. Adding extra fields to the data
	/// dictionary will result in errors occuring.
	/// </summary>
	public class HTMLTableExporter 
	{
		#region private members
		private string rootPath;
		private string folderPath;
		private string folderName;
		private Tables tables;
		private FieldDictionary fieldDict;
		private int trailerLength;
		#endregion

		#region constructors
		/// <summary>
		/// Creates a new instance of the HTMLTableExporter class. Will create a new data dictionary to import messages.
		/// </summary>
		/// <param name="path">Path to the directory where the HTML Files will be stored.</param>
		/// <param name="newFolderName">The root folder of the HTML Files</param>
		/// <param name="dictionaryFilename">The path and filename of the data dictionary.</param>
		public HTMLTableExporter(string path, string newFolderName, string dictionaryFilename)
		{
			rootPath = path;
			folderName = newFolderName;

			tables = new Tables(new FieldDictionary(dictionaryFilename));
			fieldDict = tables.Dictionary;

			InitializeComponent();
		}

		/// <summary>
		/// Creates a new instance of the HTMLTableExporter class. Uses and existing Table instance.
		/// </summary>
		/// <param name="path">Path to the directory where the HTML Files will be stored.</param>
		/// <param name="newFolderName">The root folder of the HTML Files</param>
		/// <param name="tables"></param>
		public HTMLTableExporter(string path, string newFolderName, Tables tables)
		{
			rootPath = path;
			folderName = newFolderName;

			this.tables = tables;
			fieldDict = tables.Dictionary;

			InitializeComponent();
		}
		#endregion

		#region public methods
		/// <summary>
		/// Gets an instance of the Table class that provides a method of importing messages that can be exported.
		/// </summary>
		public Tables GetTables 
		{
			get { return this.tables; }
		}

		/// <summary>
		/// Exports messages to dynamically updated HTML tables. One table is created for each type of message. The main
		/// web page contains links to each HTML table.
		/// </summary>
		public void ExportTables() 
		{
			try 
			{
				if (tables.QueueCount > 0) 
				{
					foreach (Table table in tables.GetTables) 
					{
						if (table.QueueCount > 0) 
						{
							ArrayList rowArr = new ArrayList();
							rowArr.Clear();
							
							// get new rows
							rowArr = GetTableRows(table, rowArr);

							// open HTML table and remove HTML trailer
							if (rowArr != null) 
							{
								StreamWriter htmlTableSW = GetTableFile(table);
								if (htmlTableSW != null) 
								{
									// add new rows
									foreach (string row in rowArr) 
									{
										htmlTableSW.WriteLine(row);
										htmlTableSW.Flush();
									}
										
									// add HTML trailer and close HTML table
									string[] htmlTrailerArr = this.GetHTMLTrailer;
									for (int i = 0; i < htmlTrailerArr.GetLength(0); i++) 
									{
										htmlTableSW.WriteLine(htmlTrailerArr[i]);
										htmlTableSW.Flush();
									}
									htmlTableSW.Close();
								}
							}
						}
					}
				}
			}
			catch {}
		}
		#endregion

		#region private methods
		/// <summary>
		/// Initial setup of class. It creates the main folder and index file. It then checks for existing tables for export.
		/// </summary>
		private void InitializeComponent() 
		{
			try 
			{
				trailerLength = 0;
				foreach (string trailerLine in this.GetHTMLTrailer)
				{
					trailerLength += trailerLine.Length + Environment.NewLine.Length;
				}

				folderPath = rootPath + Path.DirectorySeparatorChar + folderName;
				if (Directory.Exists(folderPath)) 
				{
					Directory.Delete(folderPath, true);
				}
				Directory.CreateDirectory(folderPath); 

				StreamWriter indexSW = GetIndexFile;
				if (indexSW != null) 
				{
					string[] htmlTrailerArr = this.GetHTMLTrailer;
					for (int i = 0; i < htmlTrailerArr.GetLength(0); i++) 
					{
						indexSW.WriteLine(htmlTrailerArr[i]);
						indexSW.Flush();
					}
					indexSW.Close();
				}
				
				foreach (Table table in this.GetTables.GetTables) 
				{
					indexSW = GetTableFile(table);
					if (indexSW != null) 
					{
						string[] htmlTrailerArr = this.GetHTMLTrailer;
						for (int i = 0; i < htmlTrailerArr.GetLength(0); i++) 
						{
							indexSW.WriteLine(htmlTrailerArr[i]);
							indexSW.Flush();
						}
						indexSW.Close();
					}
				}
			} 
			catch {}
		}

		/// <summary>
		/// Gets a StreamWriter that represents the index file that contains links to the messages tables.
		/// </summary>
		private StreamWriter GetIndexFile 
		{
			get 
			{
				try
				{
					string HTMLfilename = folderPath + Path.DirectorySeparatorChar + "Index";
					string HTMLpath = HTMLfilename + ".htm";
					string TEMPpath = HTMLfilename + ".tmp";
					FileStream fsFull = new FileStream(TEMPpath, FileMode.Create);
					StreamWriter htmlSWFull = new StreamWriter(fsFull);
					
					if (File.Exists(HTMLpath)) 
					{
						// Open file and get content to RAM
						FileStream fs = new FileStream(HTMLpath, FileMode.Open);
						StreamReader htmlSR = new StreamReader(fs);
						
						while (htmlSR.Peek() >= 0) 
						{
							string line = htmlSR.ReadLine();
							if (line.Equals("    </table>")) 
							{
								break;
							}
							else 
							{
								htmlSWFull.WriteLine(line);
								htmlSWFull.Flush();
							}
						}
						htmlSR.Close();
					}
					else 
					{
						string[] htmlHeaderArr = this.GetIndexHeader;
						if (htmlHeaderArr != null) 
						{
							for (int i = 0; i < htmlHeaderArr.GetLength(0); i++) 
							{
								htmlSWFull.WriteLine(htmlHeaderArr[i]);
								htmlSWFull.Flush();
							}
						}
					}
					htmlSWFull.Close();

					// Redo File
					if (File.Exists(TEMPpath)) 
					{
						if (File.Exists(HTMLpath)) 
						{
							File.Delete(HTMLpath);
						}
						File.Move(TEMPpath, HTMLpath);
					}

					// Open File for writing
					FileStream FS = new FileStream(HTMLpath, FileMode.Append);
					StreamWriter htmlSW = new StreamWriter(FS);

					return htmlSW;
				} 
				catch 
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Gets a HTML header that is created in a string array.
		/// </summary>
		private string[] GetIndexHeader 
		{
			get 
			{
				string[] strArr = new string[10];
				strArr[0] = "<html>";
				strArr[1] = "  <style \"type=text/css\">";
				strArr[2] = "    *  { font-size: 10; font-family: Helvetica, Arial }";
				strArr[3] = "    TH { vertical-align: bottom; height: 19 }";
				strArr[4] = "  </style>";
				strArr[5] = "  <body>";
				strArr[6] = "    <table border>";
				strArr[7] = "      <tr>";
				strArr[8] = "        <th>Messages</th>";
				strArr[9] = "      </tr>";

				return strArr;
			}
		}

		/// <summary>
		/// Gets a HTML lines that is created in a string array.
		/// </summary>
		/// <param name="table"></param>
		private string[] GetIndexRow(Table table) 
		{
			string href = "./" + table.Name + ".htm";

			string[] strArr = new string[3];
			strArr[0] = "      <tr>";
			strArr[1] = "        <td><a href=" + href + ">" + table.Name + "</a></td>";
			strArr[2] = "      </tr>";

			return strArr;
		}

		/// <summary>
		/// Gets a HTML trailer that is created in a string array.
		/// </summary>
		private string[] GetHTMLTrailer 
		{
			get 
			{
				string[] strArr = new string[3];
				strArr[0] = "    </table>";
				strArr[1] = "  </body>";
				strArr[2] = "</html>";

				return strArr;
			}
		}

		/// <summary>
		/// Gets a StreamWriter that contains the message fields as its columns. It also adds links to each cell where the width
		/// for this field is greater than 1.
		/// </summary>
		/// <param name="table">Table provides all fields that to create the column headers, the table name and wether additional
		/// tables for group key need to be linked to.</param>
		/// <returns>Streamwriter that contains the HTML file for this table.</returns>
		private StreamWriter GetTableFile(Table table) 
		{
			try 
			{
				string path;

				path = folderPath + Path.DirectorySeparatorChar + table.Name + ".htm";

				if (File.Exists(path)) 
				{
					// move the writer and remove the trailer
					FileStream fs = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
					fs.Seek(trailerLength * -1, SeekOrigin.End);
					StreamWriter htmlTableSW = new StreamWriter(fs);
					return htmlTableSW;
				}
				else 
				{
					// create the table
					FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
					StreamWriter htmlTableSW = new StreamWriter(fs);

					// write the header
					string[] htmlTableHeader = this.GetTableHeader(table);
					if (htmlTableHeader != null) 
					{
						for (int i = 0; i < htmlTableHeader.GetLength(0); i++) 
						{
							htmlTableSW.WriteLine(htmlTableHeader[i]);
							htmlTableSW.Flush();
						}

						// add index entry
						StreamWriter htmlTableIndexSW = this.GetIndexFile;
						if (htmlTableIndexSW != null) 
						{
							string[] indexLinesArr = GetIndexRow(table);

							for (int i = 0; i < indexLinesArr.GetLength(0); i++) 
							{
								htmlTableIndexSW.WriteLine(indexLinesArr[i]);
								htmlTableIndexSW.Flush();
							}

							string[] htmlTrailerArr = GetHTMLTrailer;
							for (int i = 0; i < htmlTrailerArr.GetLength(0); i++) 
							{
								htmlTableIndexSW.WriteLine(htmlTrailerArr[i]);
								htmlTableIndexSW.Flush();
							}
							htmlTableIndexSW.Close();
						}
					}

					return htmlTableSW;
				}
			} 
			catch 
			{
				return null;
			}
		}

		/// <summary>
		/// Gets an HTML table header that is created in a string array. The number of columns needed is based
		/// upon the number of fields needing to be exported.
		/// </summary>
		/// <param name="table">Table provides all fields that to create the column headers and the table name.</param>
		private string[] GetTableHeader(Table table) 
		{
			int rowOffset = 8;
			int rowOffsetTrailer = rowOffset + table.ColumnNames.Count + 1;

			string[] strArr = new string[rowOffsetTrailer];
			strArr[0] = "<html>";
			strArr[1] = "  <style \"type=text/css\">";
			strArr[2] = "    *  { font-size: 10; font-family: Helvetica, Arial }";
			strArr[3] = "    TH { vertical-align: bottom; height: 19 }";
			strArr[4] = "  </style>";
			strArr[5] = "  <body>";
			strArr[6] = "    <table border>";
			strArr[7] = "      <tr>";
			foreach (object columnValue in table.ColumnNames) 
			{
				strArr[rowOffset] = "        <th>" + columnValue.ToString() + "</th>";
				rowOffset++;
			}
			strArr[rowOffset] = "      </tr>";

			return strArr;
		}

		private ArrayList GetTableRows(Table table, ArrayList arrRows) 
		{
			ArrayList arrRow = new ArrayList();
			while (table.QueueCount > 0) 
			{
				arrRow.Clear();
				arrRow = table.DequeueRow();
				string rowLink = arrRow[0].ToString();

				arrRows.Add("      <tr>");
					
				int i = 0;
				if (table.Name.Equals("AllMessages")) 
				{
					string prevRowLink = arrRow[0].ToString() + "_" + arrRow[1].ToString();
					string prevTableLink = "./" + fieldDict.GetMessage(arrRow[2].ToString()) + ".htm#" + prevRowLink;
					arrRows.Add("        <td>" + HtmlEncode(arrRow[0].ToString()) + "</td>");
					arrRows.Add("        <td>" + HtmlEncode(arrRow[1].ToString()) + "</td>");
					arrRows.Add("        <td>" + HtmlEncode(arrRow[2].ToString()) + "</td>");
					arrRows.Add("        <td><a href=\"" + HtmlEncode(prevTableLink) + "\">" + HtmlEncode(arrRow[3].ToString()) + "</a></td>");
				}
				else 
				{
					// create columns for each field and add group links too
					foreach (object obj in arrRow) 
					{
						string tag = table.ColumnNames[i].ToString();
						string tagNum = fieldDict.GetTagNumber(tag);
						int tagNumInt = Convert.ToInt32(tagNum);
						string value = HtmlEncode(GetStringValue(tagNum, obj, fieldDict));

						if (i == 0) 
						{
							value = "<a name=\"" + HtmlEncode(rowLink) + "\">" + value + "</a>";
						}
						else if (table.Groups.Contains(tagNumInt)) 
						{
							// add a link to the number of elements in this row
							string suffixTableLink = rowLink + "_" + 1.ToString();
							string prevTableLink = table.Name + "_" + tag;
							value = "<a href=\"" + HtmlEncode("./" + prevTableLink + ".htm#" + suffixTableLink) + "\">" + value + "</a>";
						}

						// write cell to table row
						arrRows.Add("        <td>" + value + "</td>");

						i++;
					}
				}
				arrRows.Add("      </tr>");
			}

			return arrRows;
		}

		/// <summary>
		/// Encodes text for output as HTML element content or attribute value.
		/// </summary>
		/// <param name="text">Plain text.</param>
		/// <returns>HTML encoded text.</returns>
		private static string HtmlEncode(string text) 
		{
			if (text == null) 
			{
				return string.Empty;
			}
			return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&#39;");
		}

		/// <summary>
		/// Utility function used to convert a string to the correct type for output to the HTML file. 
		/// </summary>
		/// <param name="obj">Original data stored in an object.</param>
		/// <returns>String that can be written to the HTML files.</returns>
		private string GetStringValue(string tagNumStr, object obj, FieldDictionary fieldDict) 
		{
			string tempStr = string.Empty;

			try 
			{
				switch (fieldDict.GetTagType(tagNumStr)) 
				{
					case FieldDictionary.TagType.AMT:
						tempStr = obj.ToString();
						break;
					case FieldDictionary.TagType.BOOLEAN:
						tempStr = obj.ToString();
						break;
					case FieldDictionary.TagType.CHAR:
						tempStr = obj.ToString();
						break;
					case FieldDictionary.TagType.COUNTRY:
						tempStr = obj.ToString();
						break;
					case FieldDictionary.TagType.CURRENCY:
						tempStr = obj.ToString();
						break;
					case FieldDictionary.TagType.EXCHANGE:
						tempStr = obj.ToString();
						break;
					case FieldDictionary.TagType.FLOAT:
						tempStr = obj.ToString();
						break;
					case FieldDictionary.TagType.INT:
						tempStr = obj.ToString();
						break;
					case FieldDictionary.TagType.LENGTH:
						tempStr = obj.ToString();
						break;
					case FieldDictionary.TagType.LOCALMKTDATE:
						tempStr = obj.ToString();
						break;
					case FieldDictionary.TagType.MONTHYEAR:
						tempStr = obj.ToString();
						break;
					case FieldDictionary.TagType.MULTIPLEVALUESTRING:
						tempStr = obj.ToString();
						break;
					case FieldDictionary.TagType.NUMINGROUP:
						tempStr = obj.ToString();
						break;
					case FieldDictionary.TagType.PERCENTAGE:
						tempStr = obj.ToString();
						break;
					case FieldDictionary.TagType.PRICE:
						tempStr = obj.ToString();
						break;
					case FieldDictionary.TagType.PRICEOFFSET:
						tempStr = obj.ToString();
						break;
					case FieldDictionary.TagType.QTY:
						tempStr = obj.ToString();
						break;
					case FieldDictionary.TagType.SEQNUM:
						tempStr = obj.ToString();
						break;
					case FieldDictionary.TagType.STRING:
						tempStr = obj.ToString();
						break;
					case FieldDictionary.TagType.UTCDATETIME:
						tempStr = DateTime.FromOADate(Convert.ToDouble(obj)).ToString("yyyyMMdd-HH:mm:ss");
						break;
					case FieldDictionary.TagType.UTCDATEONLY:
						tempStr = DateTime.FromOADate(Convert.ToDouble(obj)).ToString("yyyyMMdd");
						break;
					case FieldDictionary.TagType.UTCTIMEONLY:
						tempStr = DateTime.FromOADate(Convert.ToDouble(obj)).ToString("HH:mm:ss");
						break;
					default:
						tempStr = obj.ToString();
						break;
				}
			} 
			catch {}

			if (!tempStr.Equals(string.Empty)) 
			{
				return tempStr;
			}
			else 
			{
				return obj.ToString();
			}
		}
		#endregion
	}
	#endregion
}
