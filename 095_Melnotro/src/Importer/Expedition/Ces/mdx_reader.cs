/*
 * Reads a text dump of named properties into typed in-memory tables. TMDx_FileReader.Read walks
 * the file, and each "Prop name:" header line picks a property class by looking the name up in the
 * static name sets. That property's Read takes in its Flags and data lines, returns the next
 * header line and calls Parse. Parse expands the compact encoding (Removed gaps, Repeat runs,
 * counts, deltas) into strings, integers or per-row TNumberArray rows. The file reader keeps the
 * properties for lookup by index or name and can dump them as XML, while TMDx_GroupReader loads
 * uid/model/group triples from a separate file.
 */
namespace Melnotro.Importer.Expedition.Ces
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Text;

	using Melnotro.Importers.Allegro.Utils;
	using Melnotro.Importers.Common.Utils;

	public static class MDx_Reader
	{
		#region Constants
		/// <summary>
		/// Name sets that TMDx_FileReader.Read checks to choose a property class. The static
		/// constructor fills them with case-insensitive comparers, so lookups ignore case. They are
		/// public and mutable, so callers can extend them before reading.
		/// </summary>
		public static HashSet<string> IntegerPropertyNames;
		public static HashSet<string> ArrayListPropertyNames;
		public static HashSet<string> CoordListPropertyNames;
		public static HashSet<string> BoxListPropertyNames;
		public static HashSet<string> PosCoordPropertyNames;
		public static HashSet<string> PairIntPropertyNames;
		public static HashSet<string> IndexPropertyNames;
		/// <summary>
		/// Marker that begins every property header line; GetPropertyName returns the text that
		/// follows it.
		/// </summary>
		private const string pROP_HEADER = "Prop name:";
		private static readonly int lENGTH_PROP_HEADER = pROP_HEADER.Length;
		#endregion

		#region MainClasses
		/// <summary>
		/// Holds one property's raw lines, taken from after its header up to the next header. Read
		/// collects them and Parse expands the Removed/Repeat encoding. Subclasses override Parse
		/// to turn the lines into numbers and then empty FLines.
		/// </summary>
		public class TMDx_BaseProperty
		{
			#region Fileds
			private bool loaded = false; 
			/// <summary>
			/// Decoded data lines. After the base Parse they hold the expanded strings; after a
			/// subclass Parse the list is left empty.
			/// </summary>
			public List<string> FLines = new TStringListEx();
			public string FPropName = "";
			/// <summary>
			/// Parsed as hex from the "Flags:" line. A value above 1 makes Parse pre-fill Flags-1
			/// empty slots before the data.
			/// </summary>
			public uint Flags;
			/// <summary>
			/// Indexer wrapper that exposes GetString as Strings[i]. Callers get the
			/// Removed-to-empty mapping and an empty string past the end instead of an exception.
			/// </summary>
			public struct _Strings
			{
				readonly TMDx_BaseProperty outer;
				public _Strings(TMDx_BaseProperty outer) { this.outer = outer; }
				public string this[int index] => outer.GetString(index);
			}

			private _Strings strings;

			private int GetStringsCount()
			{
				return FLines.Count;
			}

			/// <summary>
			/// A "Removed" line (any case) and any index at or past the end both come back as an
			/// empty string.
			/// </summary>
			private string GetString(int index)
			{
				string Result;
				if (index < FLines.Count)
				{
					Result = FLines[(index)];
					if (DXP.StringUtils.SameText(Result, "Removed"))
						Result = "";
				}
				else
					Result = "";
				return Result;
			}
			#endregion

			private string fileName = "";

			public TMDx_BaseProperty(string aNameLine, string aFileName)
			{
				strings = new _Strings(this);
				FPropName = aNameLine;
				Flags = 0;
				loaded = false;
				fileName = aFileName;
				FLines = new TStringListEx();		
			}

			protected TMDx_BaseProperty()
			{
				strings = new _Strings(this);
				FLines = new TStringListEx();
				FPropName = "";
			}

			/// <summary>
			/// Reads lines until the next header (a line with a property name) or the end of the
			/// stream, and returns that header so the caller can start the next property. Every
			/// line goes through DecodeMultiline first. Parse runs only if at least one line was
			/// taken in, so a property with no data lines keeps an empty FLines.
			/// </summary>
			public virtual string Read(StreamReader inputFile)
			{
				string ReadDecodedLine() => DecodeMultiline(DXP.StringUtils.Unnull(inputFile.ReadLine()));

				// more is taken before each read, so the line read as the stream reaches its end
				// still gets one more pass of the loop.
				bool more = !inputFile.EndOfStream;
				string Str = ReadDecodedLine();
				bool cEstring = false;
				while (string.IsNullOrEmpty(MDx_Reader.GetPropertyName(Str)) && more)
				{
					// A line containing "Flags" sets Flags instead of being stored. For example,
					// "Flags:1A" gives i = 6, the text "1A" and Flags = 26.
					if (Str.IndexOf("Flags") + 1 > 0)
					{
						int i = Str.IndexOf(":") + 1;
						Str = Str.SafeSubstring(i + 1 - 1, Str.Length - i);
						Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(Str, out Flags);
					}
					else
						FLines.Add(Str);
					more = !inputFile.EndOfStream;
					Str = ReadDecodedLine();
					cEstring = true;
				}
				// This is the next header line, or the last text read when the stream ended.
				string Result = Str;
				if (cEstring)
					Parse();
				loaded = true;
				return Result;
			}

			/// <summary>
			/// Expands the base encoding into newList. Plain lines are copied. "Removed" followed
			/// by a hex count N pads the list to N-1 entries with empty strings. "Repeat" followed
			/// by a hex count N appends N+1 copies of the last entry. For example, the lines a,
			/// Repeat, 1, b give a, a, a, b.
			/// </summary>
			public virtual void Parse()
			{
				int idx, i;
				uint itemsToRead = 0;
				string s;
				List<string> newList = new List<string>();
				try
				{
					// A Flags value above 1 means the table starts at slot Flags-1. The inclusive
					// loop adds Flags-1 blanks, so Flags = 4 gives cnt = 2 and three blanks.
					if (Flags > 1u && StringsCount > 0)
					{
						uint cnt = Flags - 2u;
						for (idx = 0; idx <= (long)cnt; idx++)
							newList.Add("");
					}
					idx = 0;
					while (idx < FLines.Count)
					{
						s = FLines[(idx)];
						if (DXP.StringUtils.SameText(s, "Removed"))
						{
							if (idx >= 0)
							{
								idx++;
								// A marker on the last line has no count; the finally block still
								// stores what was built so far.
								if (idx == FLines.Count)
									return;
								s = FLines[(idx)];
								idx++;
								Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(s, out itemsToRead);
								// The subtraction happens in uint before the cast, so N = 0 wraps
								// to uint.MaxValue, casts to -1 and pads nothing. Padding never
								// removes entries that are already present.
								while (newList.Count < (int)(itemsToRead - 1))
									newList.Add("");
							}
							else
								idx += 2;
						}
						else if (DXP.StringUtils.SameText(s, "Repeat"))
						{
							idx++;
							if (idx == FLines.Count)
								return;
							s = FLines[(idx)];
							idx++;
							Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(s, out itemsToRead);
							// The copies come from the entry last appended to newList, not from
							// FLines.
							i = newList.Count - 1;
							for (int rept = 0, _to = (int)itemsToRead; rept <= _to; rept++)
							{
								s = newList[(i)];
								newList.Add(s);
							}
						}
						else
						{
							newList.Add(s);
							idx++;
						}
					}
				}
				finally
				{
					// This runs on every exit, including the early returns, so FLines always ends
					// up holding the expanded list.
					FLines.Clear();
					FLines.AddRange(newList);
				}
			}

			/// <summary>
			/// Does nothing; GetPropByName, GetPropData and Write call it before they use a
			/// property.
			/// </summary>
			public void Load()
			{
			}

			/// <summary>
			/// Replaces the contents of the given list with FLines' entries.
			/// </summary>
			public void AssignTo(List<string> strings)
			{
				strings.Clear();
				strings.AddRange(FLines);
			}

			public int StringsCount => GetStringsCount(); 

			/// <summary>
			/// Returned by reference so the indexer struct is not copied; callers write Strings[i].
			/// </summary>
			public ref _Strings Strings => ref strings;
		}

		/// <summary>
		/// Growable int buffer: FData is the storage, FSize its capacity and FCount the used
		/// length. Add doubles the capacity when the buffer is full, so a buffer of 4 grows to 8 on
		/// the fifth item.
		/// </summary>
		public class TNumberArray
		{
			public int FCount;
			public int FSize;
			public int FIndex;
			
			public struct _Data
			{
				readonly TNumberArray outer;
				public _Data(TNumberArray outer) { this.outer = outer; }
				public int this[int index] => outer.GetData(index);
			}
			private _Data data;

			/// <summary>
			/// Indexes at or beyond FCount return -1 rather than reading stale storage.
			/// </summary>
			private int GetData(int index)
			{
				int result;
				if (index < FCount)
					result = FData[index];
				else
					result = -1;
				return result;
			}
			
			public int[] FData = Array.Empty<int>();
			
			public TNumberArray(int aSize = 0)
			{
				if (aSize > 0)
					Array.Resize(ref FData, aSize);
				FSize = aSize;
				data = new _Data(this);
			}

			
			/// <summary>
			/// Grows before writing at FCount; for example, capacity 10 becomes 20 on the eleventh
			/// Add.
			/// </summary>
			public void Add(int iData)
			{
				if (FCount >= FSize)
				{
					FSize *= 2;
					Array.Resize(ref FData, FSize);
				}

				FData[FCount] = iData;
				FCount++;
			}

			/// <summary>
			/// Takes the source's capacity, then appends each source value through Add. FCount is
			/// not reset, so existing items stay in front. The Repeat branches call it on a new,
			/// empty array, which makes the result an exact copy.
			/// </summary>
			public void Assign(TNumberArray from)
			{
				FSize = from.FSize;
				Array.Resize(ref FData, FSize);

				for (int i = 0, _to = from.COunt; i < _to; i++)
					Add(from.Data[i]);
			}

			public ref _Data Data => ref data;

			public int COunt => FCount;
		}

		/// <summary>
		/// Holds one integer per line in fData. -2 marks slots with no value: leading Flags slots,
		/// Removed gaps and empty lines.
		/// </summary>
		public class TMDx_IntegerProperty : TMDx_BaseProperty
		{
			protected TNumberArray fData;

			public struct _DataStruct
			{
				readonly TMDx_IntegerProperty outer;
				public _DataStruct(TMDx_IntegerProperty outer) { this.outer = outer; }
				public int this[int index] => outer.GetData(index);
			}
			
			private _DataStruct data;

			private int GetCount()
			{
				return fData.FCount;
			}

			/// <summary>
			/// Goes through TNumberArray.Data, so an index past Count yields -1.
			/// </summary>
			private int GetData(int index)
			{
				return fData.Data[(index)];
			}

			public TMDx_IntegerProperty(string aNameLine, string aFileName) : base(aNameLine, aFileName)
			{
				data = new _DataStruct(this);
				fData = new TNumberArray(10);
			}

			public override void Parse()
			{
				uint itemsToRead, cnt;
				uint index = 0;
				int idx;
				string s;
				if (Flags > 1u && StringsCount > 0)
				{
					cnt = Flags - 2u;
					for (idx = 0; idx <= (long)cnt; idx++)
						fData.Add(-2);
				}

				idx = 0;
				try
				{
					while (idx < StringsCount)
					{
						s = FLines[(idx)];
						if (DXP.StringUtils.SameText(s, "Removed"))
						{
							idx++;
							if (idx == StringsCount)
								return;
							// The count is read through Strings, which maps a "Removed" line to an
							// empty string before HexToUInt sees it.
							s = Strings[(idx)];
							idx++;
							Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(s, out index);

							while (fData.FCount < (int)(index - 1))
								fData.Add(-2);
						}
						else if (DXP.StringUtils.SameText(s, "Repeat"))
						{
							idx++;
							if (idx == StringsCount)
								return;
							s = FLines[(idx)];
							idx++;
							Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(s, out index);
							// Repeat takes the last value already in fData. With 7 last and a
							// count of 2, three more 7s are appended.
							itemsToRead = (uint)Data[(Count - 1)];
							for (uint rept = 0, _to = index; rept <= _to; rept++)
								fData.Add((int)itemsToRead);
						}
						else
						{
							if (string.IsNullOrEmpty(s))
								fData.Add(-2);
							else
							{
								Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(s, out index);
								// Values above int.MaxValue become negative through the cast.
								fData.Add((int)index);
							}
							idx++;
						}
					}
				}
				finally
				{
					FLines.Clear();
				}
			}

			public int Count => GetCount();

			public ref _DataStruct Data => ref data;

			/// <summary>
			/// Exposes the underlying TNumberArray directly.
			/// </summary>
			public TNumberArray _Data => fData;
		}

		/// <summary>
		/// Holds one TNumberArray row per entry. arrayList is a List&lt;object&gt; so that skipped
		/// rows can hold a boxed IntPtr.Zero instead of an array.
		/// </summary>
		public class TMDx_ArrayListProperty : TMDx_BaseProperty
		{
			protected List<object> arrayList = null;

			public struct _Data
			{
				readonly TMDx_ArrayListProperty outer;
				public _Data(TMDx_ArrayListProperty outer) { this.outer = outer; }
				public TNumberArray this[int index] => outer.GetData(index);
			}
			private _Data data;

			private int GetCount()
			{
				return arrayList.Count;
			}

			/// <summary>
			/// Returns null past the end of the list.
			/// </summary>
			private TNumberArray GetData(int index)
			{
				TNumberArray result;
				if (index < arrayList.Count)
					result = (TNumberArray)arrayList[(index)];
				else
					result = null;
				return result;
			}
						
			public TMDx_ArrayListProperty(string aNameLine, string aFileName) : base(aNameLine, aFileName)
			{
				arrayList = new List<object>();
				data = new _Data(this);
			}

			public override void Parse()
			{
				uint ColCnt, cnt;
				int idx, _rept, curList;
				string s;
				TNumberArray newNA;
				if (Flags > 1u && StringsCount > 0)
				{
					cnt = Flags - 2u;
					for (idx = 0; idx <= (long)cnt; idx++)
						arrayList.Add(IntPtr.Zero);
				}

				ColCnt = 0;
				idx = 0;
				try
				{
					// Row starts are looked for only before the last line.
					while (idx < StringsCount - 1)
					{
						s = FLines[(idx)];
						if (DXP.StringUtils.SameText(s, "Removed"))
						{
							idx++;
							if (idx == StringsCount)
								return;

							s = FLines[(idx)];
							idx++;
							Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(s, out cnt);

							while (arrayList.Count < (int)(cnt - 1))
								arrayList.Add(IntPtr.Zero);
						}
						else
						{
							if (DXP.StringUtils.SameText(s, "Repeat"))
							{
								idx++;
								if (idx == StringsCount)
									return;
								s = FLines[(idx)];
																
								idx++;
								Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(s, out cnt);
								// ColCnt is reused here as the index of the last row, which every
								// copy is cloned from.
								ColCnt = (uint)(arrayList.Count - 1);
								for (_rept = 0; _rept <= (int)cnt; _rept++)
								{
									newNA = new TNumberArray(0);
									newNA.Assign(Data[(int)ColCnt]);
									arrayList.Add(newNA);
								}
								// continue skips the count parsing below, which would otherwise
								// read the Repeat count line as a row's column count.
								continue;
							}
						
							Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(s, out ColCnt);
							if (ColCnt != uint.MaxValue)
							{
								// The capacity is the column count; a count of 0 gives an empty
								// row.
								newNA = new TNumberArray((int)ColCnt);
								arrayList.Add(newNA);
								int _to = (int)ColCnt;
								for (_rept = 1; _rept <= _to; _rept++)
								{
									s = FLines[(idx + _rept)];
									Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(s, out cnt);
									curList = (int)cnt;
									newNA.Add(curList);
								}
								// Moves past the count line plus its C values.
								idx += (int)ColCnt + 1;
							}
							else
							{
								arrayList.Add(IntPtr.Zero);
								idx++;
							}
						}
					}
				}
				finally
				{
					FLines.Clear();
				}
			}

			public int Count => GetCount();

			public ref _Data Data => ref data;
		}

		/// <summary>
		/// Uses the same row layout as TMDx_ArrayListProperty, but values inside a row are
		/// delta-coded. The first value is absolute, each later one is added to the previous
		/// running total, and the literal FFFFFFFF counts as a delta of 0.
		/// </summary>
		public class TMDx_IndexListProperty : TMDx_ArrayListProperty
		{
			public override void Parse()
			{
				uint ColCnt, cnt;
				int idx, _rept, curList;
				string s;
				TNumberArray newNA;
				if (Flags > 1u && StringsCount > 0)
				{
					cnt = Flags - 2u;
					for (idx = 0; idx <= (long)cnt; idx++)
						arrayList.Add(IntPtr.Zero);
				}

				ColCnt = 0;
				idx = 0;
				try
				{
					while (idx < StringsCount - 1)
					{
						s = FLines[(idx)];
						if (DXP.StringUtils.SameText(s, "Removed"))
						{
							idx++;
							if (idx == StringsCount)
								return;

							s = FLines[(idx)];
							idx++;
							Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(s, out cnt);

							while (arrayList.Count < (int)(cnt - 1))
								arrayList.Add(IntPtr.Zero);
						}
						else
						{
							if (DXP.StringUtils.SameText(s, "Repeat"))
							{
								idx++;
								if (idx == StringsCount)
									return;
								s = FLines[(idx)];
																
								idx++;
								Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(s, out cnt);
								ColCnt = (uint)(arrayList.Count - 1);
								for (_rept = 0; _rept <= (int)cnt; _rept++)
								{
									newNA = new TNumberArray(0);
									newNA.Assign(Data[(int)ColCnt]);
									arrayList.Add(newNA);
								}
								continue;
							}

							Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(s, out ColCnt);
							if (ColCnt != uint.MaxValue)
							{
								newNA = new TNumberArray((int)ColCnt);
								arrayList.Add(newNA);
								int _to = (int)ColCnt;
								for (_rept = 1; _rept <= _to; _rept++)
								{
									s = FLines[(idx + _rept)];
									// This is a case-sensitive match, unlike the SameText checks.
									// For example, the values 5, 2, FFFFFFFF give 5, 7, 7.
									if (string.Equals(s, "FFFFFFFF"))
										curList = 0;
									else
									{
										Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(s, out cnt);
										curList = (int)cnt;
									}
									if (_rept == 1)
										newNA.Add(curList);
									else
										newNA.Add(curList + newNA.Data[(_rept - 2)]);
								}
								idx += (int)ColCnt + 1;
							}
							else
							{
								arrayList.Add(IntPtr.Zero);
								idx++;
							}
						}
					}
				}
				finally
				{
					FLines.Clear();
				}
			}

			public TMDx_IndexListProperty(string aNameLine, string aFileName) : base(aNameLine, aFileName)
			{
			}
		}

		public class TMDx_CoordListProperty : TMDx_ArrayListProperty
		{
			public override void Parse()
			{
				int idx, ii, curList;
				uint cnt;
				uint index = 0;
				string s;
				TNumberArray newNA;
				if (Flags > 1u && StringsCount > 0)
				{
					cnt = Flags - 2u;
					for (idx = 0; idx <= (long)cnt; idx++)
						arrayList.Add(IntPtr.Zero);
				}

				index = 0;
				idx = 0;
				try
				{
					while (idx < StringsCount - 1)
					{
						s = FLines[(idx)];
						if (DXP.StringUtils.SameText(s, "Removed"))
						{
							idx++;
							if (idx == StringsCount)
								return;

							s = Strings[(idx)];
							idx++;
							Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(s, out cnt);

							while (arrayList.Count < (int)(cnt - 1))
								arrayList.Add(IntPtr.Zero);
						}
						else if (DXP.StringUtils.SameText(s, "Repeat"))
						{
							idx++;
							if (idx == StringsCount)
								return;
							s = FLines[(idx)];

							idx++;
							Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(s, out cnt);
							index = (uint)(arrayList.Count - 1);
							for (ii = 0; ii <= (int)cnt; ii++)
							{
								newNA = new TNumberArray(0);
								newNA.Assign(Data[(int)index]);
								arrayList.Add(newNA);
							}
						}
						else
						{
							// index here is the number of values in the row being built.
							Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(s, out index);
							
							newNA = new TNumberArray((int)index);
							arrayList.Add(newNA);
							// Steps past the count line; the row's values are then read at idx +
							// ii.
							idx++;
							for (ii = 0; ii < index; ii++)
							{
								s = FLines[idx + ii];
								if (DXP.StringUtils.SameText(s, "FFFFFFFF"))
									newNA.Add(newNA.Data[ii - 1]);
								else
								{
									Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(s, out cnt);
									curList = (int)cnt;
									if (ii == 0)
										newNA.Add(curList);
									else
										newNA.Add(newNA.Data[ii - 1] + curList);
								}
							}

							idx += (int)index;
						}
					}
				}
				finally
				{
					FLines.Clear();
				}
			}

			public TMDx_CoordListProperty(string aNameLine, string aFileName) : base(aNameLine, aFileName)
			{
			}
		}

		/// <summary>
		/// Each row is exactly four hex values with no count line. Near the end of the lines a row
		/// can hold fewer values, because reading stops at StringsCount. Removed is matched
		/// case-sensitively here.
		/// </summary>
		public class TMDx_BoxListProperty : TMDx_ArrayListProperty
		{
			public override void Parse()
			{
				int idx, _rept, curList, _to;
				uint cnt;
				string s;
				TNumberArray newNA;
				if (Flags > 1u && StringsCount > 0)
				{
					cnt = Flags - 2u;
					for (idx = 0; idx <= (long)cnt; idx++)
						arrayList.Add(IntPtr.Zero);
				}

				idx = 0;
				try
				{
					while (idx < StringsCount - 1)
					{
						s = FLines[(idx)];
						if (string.Equals(s, "Removed"))
						{
							idx++;
							if (idx == StringsCount)
								return;

							s = Strings[(idx)];
							idx++;
							Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(s, out cnt);

							while (arrayList.Count < (int)(cnt - 1))
								arrayList.Add(IntPtr.Zero);
						}
						else if (DXP.StringUtils.SameText(s, "Repeat"))
						{
							idx++;
							if (idx == StringsCount)
								return;

							s = FLines[(idx)];
							idx++;
							Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(s, out cnt);
							curList = arrayList.Count - 1;
							_to = (int)cnt;
							for (_rept = 0; _rept <= _to; _rept++)
							{
								newNA = new TNumberArray(0);
								newNA.Assign(Data[(curList)]);
								arrayList.Add(newNA);
							}
						}
						else
						{
							newNA = new TNumberArray(4);
							arrayList.Add(newNA);
							for (_rept = 0; _rept <= 3; _rept++)
							{
								if (idx + _rept >= StringsCount)
									break;

								s = FLines[(idx + _rept)];
								Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(s, out cnt);
								curList = (int)cnt;
								newNA.Add(curList);
							}

							// Always moves four lines ahead, even when fewer values were read.
							idx += 4;
						}
					}
				}
				finally
				{
					FLines.Clear();
				}
			}

			public TMDx_BoxListProperty(string aNameLine, string aFileName) : base(aNameLine, aFileName)
			{
			}
		}

		/// <summary>
		/// Each row is exactly two hex values with no count line. The values are read through
		/// Strings, so a "Removed" entry at a value position reads as an empty string.
		/// </summary>
		public class TMDx_PosCoordListProperty : TMDx_ArrayListProperty
		{
			public override void Parse()
			{
				uint index = 0;
				int idx, _rept, curList;
				uint cnt;
				string s;
				TNumberArray newNA;
				if (Flags > 1u && StringsCount > 0)
				{
					cnt = Flags - 2u;
					for (idx = 0; idx <= (long)cnt; idx++)
						arrayList.Add(IntPtr.Zero);
				}

				idx = 0;
				try
				{
					// Unlike the other list parsers, this loop runs up to the last line.
					while (idx < StringsCount)
					{
						s = FLines[(idx)];
						if (string.Equals(s, "Removed"))
						{
							idx++;
							if (idx == StringsCount)
								return;

							s = Strings[(idx)];
							idx++;
							Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(s, out index);
							
							while (arrayList.Count < (int)(index - 1))
								arrayList.Add(IntPtr.Zero);
						}
						else if (DXP.StringUtils.SameText(s, "Repeat"))
						{
							idx++;
							if (idx == StringsCount)
								return;

							s = FLines[(idx)];
							idx++;
							Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(s, out index);
							cnt = (uint)(arrayList.Count - 1);
							for (_rept = 0; _rept <= (int)index; _rept++)
							{
								newNA = new TNumberArray(0);
								newNA.Assign(Data[(int)cnt]);
								arrayList.Add(newNA);
							}
						}
						else
						{
							newNA = new TNumberArray(2);
							arrayList.Add(newNA);
							for (_rept = 0; _rept <= 1; _rept++)
							{
								// When idx + 1 is past the end, Strings returns an empty string
								// instead of throwing.
								s = Strings[(idx + _rept)];
								Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(s, out index);
								curList = (int)index;
								newNA.Add(curList);
							}

							idx += 2;
						}
					}
				}
				finally
				{
					FLines.Clear();
				}
			}

			public TMDx_PosCoordListProperty(string aNameLine, string aFileName) : base(aNameLine, aFileName)
			{
			}
		}

		/// <summary>
		/// Two hex values per row, like TMDx_PosCoordListProperty. The gap marker is any line that
		/// Strings turns into an empty string, which covers both blank lines and "Removed" in any
		/// case.
		/// </summary>
		public class TMDx_PairIntListProperty : TMDx_ArrayListProperty
		{
			public override void Parse()
			{
				int idx, _rept, curList;
				uint index = 0;
				string s;
				TNumberArray newNA;
				if (Flags > 1u && StringsCount > 0)
				{
					uint cnt = Flags - 2u;
					for (idx = 0; idx <= (long)cnt; idx++)
						arrayList.Add(IntPtr.Zero);
				}

				idx = 0;
				try
				{
					while (idx < StringsCount)
					{
						s = Strings[(idx)];
						// For example, the lines Removed, 4 pad arrayList to three entries before
						// the next row.
						if (string.IsNullOrEmpty(s))
						{
							idx++;
							if (idx == StringsCount)
								return;

							s = Strings[(idx)];
							idx++;
							Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(s, out index);
							
							while (arrayList.Count < (int)(index - 1))
								arrayList.Add(IntPtr.Zero);
						}
						else if (DXP.StringUtils.SameText(s, "Repeat"))
						{
							idx++;
							if (idx == StringsCount)
								return;

							s = FLines[(idx)];
							idx++;
							Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(s, out index);
							
							int aIndex = arrayList.Count - 1;
							for (int r = 0, lastRepeat = (int)index; r <= lastRepeat; r++)
							{
								newNA = new TNumberArray(0);
								newNA.Assign(Data[(aIndex)]);
								arrayList.Add(newNA);
							}
						}
						else
						{
							newNA = new TNumberArray(2);
							arrayList.Add(newNA);

							for (_rept = 0; _rept <= 1; _rept++)
							{
								s = Strings[(idx + _rept)];
								Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(s, out index);
								curList = (int)index;
								newNA.Add(curList);
							}

							idx += 2;
						}
					}
				}
				finally
				{
					FLines.Clear();
				}
			}

			public TMDx_PairIntListProperty(string aNameLine, string aFileName) : base(aNameLine, aFileName)
			{
			}
		}

		/// <summary>
		/// Owns the properties of one file, keyed by property name. Read must run before PropData,
		/// PropByName or Write have anything to return.
		/// </summary>
		public class TMDx_FileReader
		{
			protected string fFileName;
			protected SortedStringList<TMDx_BaseProperty> fPropList = new SortedStringList<TMDx_BaseProperty>(OnDuplicateAction.Overwrite);
			

			public struct _PropData
			{
				readonly TMDx_FileReader outer;
				public _PropData(TMDx_FileReader outer) { this.outer = outer; }
				public TMDx_BaseProperty this[int index] => outer.GetPropData(index);
			}
			private _PropData propData;
			public struct _PropByName
			{
				readonly TMDx_FileReader outer;
				public _PropByName(TMDx_FileReader outer) { this.outer = outer; }
				public TMDx_BaseProperty this[string index] => outer.GetPropByName(index);
			}
			private _PropByName propByName;

			/// <summary>
			/// An unknown name returns null; a found property has Load called on it first.
			/// </summary>
			private TMDx_BaseProperty GetPropByName(string index)
			{
				int idx = 0;
				idx = fPropList.IndexOfKey(index);
				TMDx_BaseProperty result;
				if (idx != -1)
				{
					result = fPropList.GetObject(idx);
					result.Load();
				}
				else
					result = null;
				return result;
			}

			private int GetPropCount()
			{
				return fPropList.Count;
			}

			private TMDx_BaseProperty GetPropData(int index)
			{
				// Calls Load on the property before returning it.
				TMDx_BaseProperty Result = (fPropList.GetObject(index));
				Result.Load();
				return Result;
			}

			public TMDx_FileReader(string fileName)
			{
				fFileName = fileName;
				propData = new _PropData(this);
				propByName = new _PropByName(this);
			}

			/// <summary>
			/// Does nothing if the file is missing. The first line must be a property header. Each
			/// property's Read returns the following header, so the loop hands the stream from one
			/// property to the next. The loop ends at the end of the stream or when a property
			/// returns an empty line, and the property just read is always added first.
			/// </summary>
			public void Read()
			{
				string Str = string.Empty;
				if (File.Exists(fFileName))
				{
					string name;
					TMDx_BaseProperty prop;
					StreamReader inputFile = new StreamReader(fFileName);
					try
					{
						Str = inputFile.ReadLine();
						while (!inputFile.EndOfStream && !string.IsNullOrEmpty(Str))
						{
							name = MDx_Reader.GetPropertyName(Str);
							// The sets are checked in this order, so a name in several sets gets
							// the earliest class. A name in none falls back to TMDx_BaseProperty,
							// which keeps the expanded strings.
							if (IntegerPropertyNames.Contains(name))
								prop = new TMDx_IntegerProperty(name, fFileName);
							else if (ArrayListPropertyNames.Contains(name))
								prop = new TMDx_ArrayListProperty(name, fFileName);
							else if (CoordListPropertyNames.Contains(name))
								prop = new TMDx_CoordListProperty(name, fFileName);
							else if (BoxListPropertyNames.Contains(name))
								prop = new TMDx_BoxListProperty(name, fFileName);
							else if (PosCoordPropertyNames.Contains(name))
								prop = new TMDx_PosCoordListProperty(name, fFileName);
							else if (PairIntPropertyNames.Contains(name))
								prop = new TMDx_PairIntListProperty(name, fFileName);
							else if (IndexPropertyNames.Contains(name))
								prop = new TMDx_IndexListProperty(name, fFileName);
							else
								prop = new TMDx_BaseProperty(name, fFileName);

							Str = prop.Read(inputFile);
							fPropList.Add(name, prop);
						}
					}
					finally
					{
						// Disposal also runs when a parser throws.
						inputFile?.Dispose();
					}
				}
			}

			/// <summary>
			/// Writes fileName + ".xml". Each property becomes one element named after it, with its
			/// Flags as a decimal attribute and each FLines entry as &lt;d0&gt;, &lt;d1&gt; and so
			/// on. Subclass properties have FLines emptied by Parse, so only their tags appear.
			/// </summary>
			public void Write()
			{
				string Str;
				TMDx_BaseProperty Prop;
				List<string> aFile = new List<string>();
				aFile.Add("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
				aFile.Add("<File Name =\"" + fFileName + "\">");
				for (int i = 0, _to = fPropList.Count; i < _to; i++)
				{
					Prop = (fPropList.GetObject(i));
					Prop.Load();
					// The cast to int prints Flags above int.MaxValue as negative numbers.
					Str = "<" + Prop.FPropName + " Flags=\"" + ((int)Prop.Flags).ToString() + "\">";
					aFile.Add(Str);
					for (int j = 0, lineCount = Prop.FLines.Count; j < lineCount; j++)
						aFile.Add("<d" + j.ToString() + ">" + Prop.FLines[(j)] + "</d" + j.ToString() + ">");
					Str = "</" + Prop.FPropName + ">";
					aFile.Add(Str);
				}

				aFile.Add("</File>");
				File.WriteAllLines(fFileName + ".xml", aFile);
			}

			public string FileName => fFileName;

			public int PropCount => GetPropCount();

			public ref _PropData PropData => ref propData;

			public ref _PropByName PropByName => ref propByName;
		}

		/// <summary>
		/// One record of the group file: UID is parsed as 64-bit hex, while GrpID and MdlID are
		/// parsed as 32-bit hex.
		/// </summary>
		public class TMDx_GroupEntry
		{
			public ulong UID;
			public uint GrpID;
			public uint MdlID;

			public TMDx_GroupEntry() {}
		}

		/// <summary>
		/// Loads group records keyed by the uid text as it appears in the file.
		/// </summary>
		public class TMDx_GroupReader
		{
			protected SortedStringList<TMDx_GroupEntry> fUIDS = new SortedStringList<TMDx_GroupEntry>(OnDuplicateAction.Overwrite);
			protected string fFIleName;

			public struct _GroupByUID
			{
				readonly TMDx_GroupReader outer;
				public _GroupByUID(TMDx_GroupReader outer) { this.outer = outer; }
				public TMDx_GroupEntry this[string uID] => outer.GetGroupByUID(uID);
			}
			
			private _GroupByUID groupByUID;

			private TMDx_GroupEntry GetGroupByUID(string uID)
			{
				int idx = fUIDS.IndexOfKey(uID);
				TMDx_GroupEntry result;
				if (idx >= 0)
					result = fUIDS.GetObject(idx);
				else
					result = null;
				return result;
			}

			private int GetUIDCOunt()
			{
				return fUIDS.Count;
			}

			public TMDx_GroupReader(string fileName)
			{
				fFIleName = fileName;
				groupByUID = new _GroupByUID(this);
			}

			/// <summary>
			/// Reads records of three lines in the order uid, model id, group id. It stops at the
			/// first empty line or at the end of the stream, and a partly read record is dropped.
			/// Nothing happens if the file does not exist.
			/// </summary>
			public void Read()
			{
				TMDx_GroupEntry newGrp;
				StreamReader inputFile;
				string mdlIdText = string.Empty;
				string grpIdText = string.Empty;
				string uid = string.Empty;
				if (File.Exists(fFIleName))
				{
					inputFile = new StreamReader(fFIleName);
					try
					{
						while (!inputFile.EndOfStream)
						{
							uid = DXP.StringUtils.Unnull(inputFile.ReadLine());
							if (string.IsNullOrEmpty(uid))
								return;
							mdlIdText = DXP.StringUtils.Unnull(inputFile.ReadLine());
							if (string.IsNullOrEmpty(mdlIdText))
								return;
							grpIdText = DXP.StringUtils.Unnull(inputFile.ReadLine());
							if (string.IsNullOrEmpty(grpIdText))
								return;
							newGrp = new TMDx_GroupEntry();
							Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt64(uid, out newGrp.UID);
							Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(grpIdText, out newGrp.GrpID);
							Melnotro.Importers.Common.Utils.CommonUtils.HexToUInt(mdlIdText, out newGrp.MdlID);
							if (string.IsNullOrEmpty(uid))
								break;
							// The key is the raw uid line, not the parsed UID value.
							fUIDS.Add(uid, newGrp);
						}
					}
					finally
					{
						inputFile?.Dispose();
					}
				}
			}

			public int UIDCount => GetUIDCOunt();

			public ref _GroupByUID GroupByUID => ref groupByUID;
		}
		#endregion

		#region Helpers ============================================================
		/// <summary>
		/// List&lt;string&gt; with a helper that writes each entry, followed by
		/// Environment.NewLine, to a stream.
		/// </summary>
		private class TStringListEx : List<string>
		{
			public void SaveToStream(Stream aStream, Encoding aEncoding)
			{
				// A null encoding falls back to Encoding.Default. Its preamble, if it has one, is
				// written once before the lines.
				if (aEncoding == null)
					aEncoding = Encoding.Default;
				byte[] preamble = aEncoding.GetPreamble();
				if (preamble.Length != 0)
				{
					aStream.Write(preamble, 0, preamble.Length);
					Array.Resize(ref preamble, 0);
					preamble = null;
				}

				{
					byte[] aBuffer;
					string s;
					int i = 0;
					int isEql = Count;
					for (; i < isEql; i++)
					{
						s = this[i] + Environment.NewLine;
						if (s.Length != 0)
						{
							aBuffer = aEncoding.GetBytes(s);
							aStream.Write(aBuffer, 0, aBuffer.Length);
							Array.Resize(ref aBuffer, 0);
							aBuffer = null;
						}
					}
				}
			}
			public TStringListEx() { }

			public TStringListEx(bool OwnsObjects) { }
		}

		/// <summary>
		/// Returns the text after "Prop name:", or an empty string when the marker is absent; Read
		/// uses the empty result to tell data lines from headers. For example, "Prop name:Segments"
		/// gives idx = 1, start 10 and length 18 - 10 = 8, which yields "Segments".
		/// </summary>
		public static string GetPropertyName(string nameLine)
		{
			int idx;
			string retVal = "";
			idx = nameLine.IndexOf(pROP_HEADER) + 1;
			if (idx > 0)
			{
				int l = nameLine.Length - lENGTH_PROP_HEADER;
				retVal = nameLine.SafeSubstring((idx + lENGTH_PROP_HEADER - 1), l);
			}
			return retVal;
		}

		/// <summary>
		/// Scans from the end: a single '|' becomes a CR LF pair and "||" collapses to one literal
		/// '|'. For example, "a|b" gives a, CR LF, b, while "a||b" gives "a|b". Because the scan
		/// runs backwards, inserted text lands at or after the current position and is never
		/// checked again.
		/// </summary>
		private static string DecodeMultiline(string s)
		{
			int idx;
			string retVal = s;
			for (idx = retVal.Length; idx > 0; idx--)
			{
				if (retVal[idx - 1] == '|')
				{
					retVal = retVal.Remove(idx - 1, 1);
					// When the character before is also '|', idx steps back once more, so that '|'
					// is skipped and kept.
					if (idx > 1 && retVal[idx - 1 - 1] == '|')
						idx--;
					else
						retVal = retVal.Insert(idx - 1, "\r\n");
				}
			}

			return retVal;
		}

		/// <summary>
		/// Fills the name sets before any reader uses them. Names added twice are ignored by
		/// HashSet.Add. IndexPropertyNames is left empty here, so no name selects
		/// TMDx_IndexListProperty unless callers add entries.
		/// </summary>
		static MDx_Reader()
		{
			ArrayListPropertyNames = new(StringComparer.InvariantCultureIgnoreCase);
			ArrayListPropertyNames.Add("Group2Prps");
			ArrayListPropertyNames.Add("GroupContentsType");
			ArrayListPropertyNames.Add("BPin2Prps");
			ArrayListPropertyNames.Add("BPin2Nets");
			ArrayListPropertyNames.Add("BSym2BPins");
			ArrayListPropertyNames.Add("BSym2Prps");
			ArrayListPropertyNames.Add("Bus2Nets");
			ArrayListPropertyNames.Add("Bus2Prps");
			ArrayListPropertyNames.Add("Net2Prps");
			ArrayListPropertyNames.Add("Attr2TextData");
			ArrayListPropertyNames.Add("AttrID");
			ArrayListPropertyNames.Add("AttrIndexNdx");
			ArrayListPropertyNames.Add("AttrSegmentNum");
			ArrayListPropertyNames.Add("AttrVisibility");
			ArrayListPropertyNames.Add("Bus2GUID");
			ArrayListPropertyNames.Add("Bus2GrpLabels");
			ArrayListPropertyNames.Add("Bus2GrpSegments");
			ArrayListPropertyNames.Add("Bus2GrpStyles");
			ArrayListPropertyNames.Add("Bus2Grps");
			ArrayListPropertyNames.Add("BusID");
			ArrayListPropertyNames.Add("Cmp2GUID");
			ArrayListPropertyNames.Add("Cmp2Grps");
			ArrayListPropertyNames.Add("Cmp2Label");
			ArrayListPropertyNames.Add("CmpID");
			ArrayListPropertyNames.Add("CmpScale");
			ArrayListPropertyNames.Add("DxDNet2DxDNets");
			ArrayListPropertyNames.Add("DxDNet2Signals");
			ArrayListPropertyNames.Add("Label2TextData");
			ArrayListPropertyNames.Add("LabelVisibility");
			ArrayListPropertyNames.Add("Net2GrpLabels");
			ArrayListPropertyNames.Add("Net2GrpSegments");
			ArrayListPropertyNames.Add("Net2GrpStyles");
			ArrayListPropertyNames.Add("Net2Grps");
			ArrayListPropertyNames.Add("Net2NetDxD");
			ArrayListPropertyNames.Add("NetsDxD");
			ArrayListPropertyNames.Add("Pin2Grps");
			ArrayListPropertyNames.Add("Segments");
			ArrayListPropertyNames.Add("CmpPins");
			ArrayListPropertyNames.Add("CmpLines");
			ArrayListPropertyNames.Add("CmpRects");
			ArrayListPropertyNames.Add("CmpCircles");
			ArrayListPropertyNames.Add("CmpArcs");
			ArrayListPropertyNames.Add("CmpPrps");
			ArrayListPropertyNames.Add("CmpTexts");
			ArrayListPropertyNames.Add("Pin2Prps");
			ArrayListPropertyNames.Add("LabelVisibility");
			ArrayListPropertyNames.Add("ComponentPin");
			ArrayListPropertyNames.Add("PartConst");
			ArrayListPropertyNames.Add("ISym2Prps");
			ArrayListPropertyNames.Add("ISym2IPins");
			ArrayListPropertyNames.Add("IPin2Prps");
			ArrayListPropertyNames.Add("PartPartPin");
			ArrayListPropertyNames.Add("CmpOrient");
			ArrayListPropertyNames.Add("Grp2Grps");
			ArrayListPropertyNames.Add("ComponentConst");
			ArrayListPropertyNames.Add("Blk2ISyms");
			ArrayListPropertyNames.Add("DrawingOrder");
			ArrayListPropertyNames.Add("LayerConst");
			ArrayListPropertyNames.Add("NetClassChild");
			ArrayListPropertyNames.Add("NetClassConst");
			ArrayListPropertyNames.Add("DesignConst");
			ArrayListPropertyNames.Add("ClearRuleConst");
			ArrayListPropertyNames.Add("ConstraintClassChild");
			ArrayListPropertyNames.Add("ConstraintClassConst");
			ArrayListPropertyNames.Add("ViaConst");
			ArrayListPropertyNames.Add("ViaSpanAllowed");
			ArrayListPropertyNames.Add("ViaSpanConst");
			ArrayListPropertyNames.Add("GenClearConst");
			ArrayListPropertyNames.Add("PartTechConst");
			ArrayListPropertyNames.Add("ConstVarConst");
			ArrayListPropertyNames.Add("C2CClearConst");
			ArrayListPropertyNames.Add("PkgtypeClearRuleConst");
			ArrayListPropertyNames.Add("P2PClearRuleConst");
			ArrayListPropertyNames.Add("ParRuleDefSection");
			ArrayListPropertyNames.Add("ParRuleDefConst");
			ArrayListPropertyNames.Add("ParRuleSectionConst");
			ArrayListPropertyNames.Add("NoiseRuleConst");
			ArrayListPropertyNames.Add("SchemeConst");
			ArrayListPropertyNames.Add("SchemeNetClass");
			ArrayListPropertyNames.Add("SchemeClearRule");
			ArrayListPropertyNames.Add("SchemeNetClassRuleViaAssign");
			ArrayListPropertyNames.Add("SchemeNetClassRuleLayerRule");
			ArrayListPropertyNames.Add("SchemeNetClassRuleChild");
			ArrayListPropertyNames.Add("SchemeNetClassRuleConst");
			ArrayListPropertyNames.Add("ViaAssignConst");
			ArrayListPropertyNames.Add("LayerRuleConst");
			ArrayListPropertyNames.Add("SchemaClearRuleLayerClearRule");
			ArrayListPropertyNames.Add("SchemaClearRuleChild");
			ArrayListPropertyNames.Add("SchemaClearRuleConst");
			ArrayListPropertyNames.Add("LayerClearRuleConst");
			ArrayListPropertyNames.Add("GenObjTypeCompObject");
			ArrayListPropertyNames.Add("GenObjTypeConst");
			ArrayListPropertyNames.Add("GenCompObjGenObj");
			ArrayListPropertyNames.Add("GenCompObjChild");
			ArrayListPropertyNames.Add("GenCompObjConst");
			ArrayListPropertyNames.Add("GenObjConst");
			ArrayListPropertyNames.Add("DiffPairConst");
			ArrayListPropertyNames.Add("ElectriclaNetConst");
			ArrayListPropertyNames.Add("ElectriclaNetPinPair");
			ArrayListPropertyNames.Add("ElectriclaNetPhNet");
			ArrayListPropertyNames.Add("PinPairConst");
			ArrayListPropertyNames.Add("PartPinPairConst");
			ArrayListPropertyNames.Add("PhysicalNetFromTo");
			ArrayListPropertyNames.Add("PhysicalNetRefPin");
			ArrayListPropertyNames.Add("PhysicalNetConst");
			ArrayListPropertyNames.Add("FromToConst");
			ArrayListPropertyNames.Add("ComponentConst");
			ArrayListPropertyNames.Add("ComponentLogicCmp");
			ArrayListPropertyNames.Add("ComponentPin");
			ArrayListPropertyNames.Add("CesPinRef");
			ArrayListPropertyNames.Add("CesPinPos");
			ArrayListPropertyNames.Add("CesPinConst");
			ArrayListPropertyNames.Add("PartConst");
			ArrayListPropertyNames.Add("PartPartPin");
			ArrayListPropertyNames.Add("PartPinPair");
			ArrayListPropertyNames.Add("Part2PartPinPair");
			ArrayListPropertyNames.Add("PartPinConst");
			ArrayListPropertyNames.Add("ZAxisClearRule2ZAxisLayerRules");
			ArrayListPropertyNames.Add("ZAxisClearRuleConst");
			ArrayListPropertyNames.Add("ZAxisLayerRuleConst");

			ArrayListPropertyNames.Add("NetClassToSchemeNetClassRuleMapping");
			ArrayListPropertyNames.Add("LayerToLayerRuleMapping");
			ArrayListPropertyNames.Add("LayerToLayerClearRuleMapping");
			ArrayListPropertyNames.Add("ClearRuleToSchemaClearRuleMapping");
			ArrayListPropertyNames.Add("ViaSpanToViaAssignMapping");
			ArrayListPropertyNames.Add("DiffPairConst");
			
			ArrayListPropertyNames.Add("VMVariantMechCompMod");
			ArrayListPropertyNames.Add("VMVariantCompMod");
			ArrayListPropertyNames.Add("VMVariantBlockDataMod");
			ArrayListPropertyNames.Add("VMVariantBorderAttrMod");
			ArrayListPropertyNames.Add("VMFunctionVar");
			ArrayListPropertyNames.Add("VMFunctionSym");

			CoordListPropertyNames = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
			CoordListPropertyNames.Add("LinePointX");
			CoordListPropertyNames.Add("LinePointY");
			CoordListPropertyNames.Add("CmpPos");

			BoxListPropertyNames = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
			BoxListPropertyNames.Add("RectCoord");
			BoxListPropertyNames.Add("CompBBox");
			BoxListPropertyNames.Add("BlockBBox");

			PosCoordPropertyNames = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
			PosCoordPropertyNames.Add("TextPos");
			PosCoordPropertyNames.Add("CirclePos");
			PosCoordPropertyNames.Add("JointPos");
			PosCoordPropertyNames.Add("ArcStart");
			PosCoordPropertyNames.Add("ArcMid");
			PosCoordPropertyNames.Add("ArcEnd");
			PosCoordPropertyNames.Add("PinEnd");
			PosCoordPropertyNames.Add("PinStart");

			PairIntPropertyNames = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
			PairIntPropertyNames.Add("Segment2Joints");
			PairIntPropertyNames.Add("PinPairPin");

			IntegerPropertyNames = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
			IntegerPropertyNames.Add("Text2textData");
			IntegerPropertyNames.Add("TextSize");
			IntegerPropertyNames.Add("TextColor");
			IntegerPropertyNames.Add("TextOrient");		
			IntegerPropertyNames.Add("TextOrigin");		
			IntegerPropertyNames.Add("TextFont");			
			IntegerPropertyNames.Add("CircleRadius");
			IntegerPropertyNames.Add("SegmentID");		
			IntegerPropertyNames.Add("Color");			
			IntegerPropertyNames.Add("Sym2Cmp");		
			IntegerPropertyNames.Add("PinTyp");			
			IntegerPropertyNames.Add("Pin2Style");		
			IntegerPropertyNames.Add("Pin2Label");		
			IntegerPropertyNames.Add("PrpID");			
			IntegerPropertyNames.Add("Fill");			
			IntegerPropertyNames.Add("CmpFlg");			
			IntegerPropertyNames.Add("Line2Style");		
			IntegerPropertyNames.Add("Rect2Style");		
			IntegerPropertyNames.Add("Circle2Style");	
			IntegerPropertyNames.Add("Style");			
			IntegerPropertyNames.Add("RectIDDxD");		
			IntegerPropertyNames.Add("CmpCached"); 
			IntegerPropertyNames.Add("NetDxD2Net"); 
			IntegerPropertyNames.Add("IPinBChng");
			IntegerPropertyNames.Add("Blk2Mvu");
			IntegerPropertyNames.Add("Blk2Sub");
			IntegerPropertyNames.Add("Block2Grp");
			IntegerPropertyNames.Add("BSym2Sub");
			IntegerPropertyNames.Add("Blk2Sub");
			IntegerPropertyNames.Add("LabelSegmentNum");
			IntegerPropertyNames.Add("LabelIDDxD");
			IntegerPropertyNames.Add("PinSide");
			IntegerPropertyNames.Add("MdlFlg");
			IntegerPropertyNames.Add("LayerNbr");
			IntegerPropertyNames.Add("LayerType");
			IntegerPropertyNames.Add("ConstDefinition");
			IntegerPropertyNames.Add("LayerRuleID");
			IntegerPropertyNames.Add("LayerClearRuleID");
			IntegerPropertyNames.Add("SchemeType");
			IntegerPropertyNames.Add("ViaAssign2ViaSpan");
			IntegerPropertyNames.Add("ConstraintClass2NetClass");
			IntegerPropertyNames.Add("CesPinPartPinRef");
			IntegerPropertyNames.Add("CesPinType");
			IntegerPropertyNames.Add("ComponentPart");
			IntegerPropertyNames.Add("PartPinType");
			IntegerPropertyNames.Add("ElectriclaNet2ConstraintClass");
			IntegerPropertyNames.Add("PhysicalNetType");
			IntegerPropertyNames.Add("PhysicalNet2NetClass");
			IntegerPropertyNames.Add("DiffPairENet");

			IndexPropertyNames = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
		}
		#endregion
	}
}
