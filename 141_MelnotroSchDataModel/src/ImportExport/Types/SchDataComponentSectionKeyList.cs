/*
 * Maps component names to short unique section keys built from a prefix of each name, and writes
 * or reads that map through a serializer stream. AddKey creates keys, GetKey looks them up and
 * falls back to the name itself, and Save and Load use numbered LibRef and SectionKey pairs.
 * keyList holds every key in use so new keys stay unique, while nameKeyMapList keeps one
 * name-to-key pair per name.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.DataModel.ImportExport.Types
{
	public class SchDataComponentSectionKeyList
	{
		private SortedDictionary<string, Tuple<string, string>> nameKeyMapList;
		private SortedList<string, object> keyList;

		public SchDataComponentSectionKeyList()
		{
			nameKeyMapList = new SortedDictionary<string, Tuple<string, string>>();
			keyList = new SortedList<string, object>();
		}

		public void ClearAll()
		{
			nameKeyMapList.Clear();
			keyList.Clear();
		}

		public void AddKey(string name, int maxKeyLength)
		{
			// Null or empty names and names shorter than maxKeyLength get no key, so GetKey later
			// returns them unchanged.
			if (string.IsNullOrEmpty(name) || name.Length < maxKeyLength)
			{
				return;
			}

			string key = name.Substring(0, maxKeyLength);
			int keyCount = 1;
			string newKey = key;

			// Retries while the candidate is taken or has a space at index 30, appending counters
			// 1, 2, ... and trimming the prefix to fit. For example, with maxKeyLength 4 and name
			// ABCDEF, the first candidate is ABCD; if it is taken, the prefix becomes ABC and the
			// candidates run ABC1 to ABC9, and at 10 the prefix shrinks again, giving AB10.
			while (keyList.ContainsKey(newKey) || ((newKey.Length >= 31) && (newKey[30] == ' ')))
			{
				string suffix = keyCount.ToString();
				if ((key.Length + suffix.Length) > maxKeyLength)
				{
					key = key.Substring(0, maxKeyLength - suffix.Length);
				}
				newKey = key + suffix;
				keyCount++;
			}

			// A repeated name still reserves another key here, but the map keeps its first key.
			keyList.Add(newKey, null);
			if (!nameKeyMapList.ContainsKey(name))
			{
				nameKeyMapList.Add(name, new Tuple<string, string>(name, newKey));
			}
		}

		public string GetKey(string name)
		{
			if (!nameKeyMapList.ContainsKey(name))
			{
				return name;
			}

			return nameKeyMapList[name].Item2;
		}

		public void Save(RT_SchDataModel.ISchDataSerializer serializer, string sectionName, string streamName)
		{
			// Nothing is written, not even the stream, when no names are mapped.
			if (nameKeyMapList.Keys.Count == 0)
			{
				return;
			}

			serializer.StartStream(sectionName, streamName);

			serializer.Export_Instruction((byte) 0, "RECORD");
			serializer.Export_LongInt(nameKeyMapList.Keys.Count, "KeyCount");

			int count = 0;

			// Pairs are written in the dictionary's sorted name order and numbered from 0, which
			// is the numbering Load reads back.
			foreach (string name in nameKeyMapList.Keys)
			{
				Tuple<string, string> nameKeyPair = nameKeyMapList[name];
				string countText = count.ToString();
				serializer.Export_DynamicString(nameKeyPair.Item1, "LibRef" + countText);
				serializer.Export_DynamicString(nameKeyPair.Item2, "SectionKey" + countText);
				++count;
			}

			serializer.EndStream();
		}

		public void Load(RT_SchDataModel.ISchDataSerializer serializer, string sectionName, string streamName)
		{
			// Cleared first, so a missing stream leaves the list empty.
			ClearAll();

			if (!serializer.StreamExists(sectionName, streamName))
			{
				return;
			}

			serializer.StartStream(sectionName, streamName);

			byte record = (byte) 0;
			int keyCount = 0;

			// The RECORD byte is read to advance the stream, but its value is not checked.
			serializer.Import_Instruction(ref record, "RECORD");
			serializer.Import_LongInt(ref keyCount, "KeyCount");

			for (int i = 0; i < keyCount; ++i)
			{
				string name = string.Empty;
				string countText = i.ToString();
				serializer.Import_DynamicString(ref name, "LibRef" + countText);

				string key = string.Empty;
				serializer.Import_DynamicString(ref key, "SectionKey" + countText);

				// For duplicate names only the first key is kept, and a key is added to keyList
				// only together with a new name.
				if (!nameKeyMapList.ContainsKey(name))
				{
					nameKeyMapList.Add(name, new Tuple<string, string>(name, key));
					if (!keyList.ContainsKey(key))
					{
						keyList.Add(key, null);
					}
				}
			}
		}
	}
}
