/*
 * Keeps a FieldDictionary and a DataDictionary for each registered path, in parallel Hashtables
 * keyed by that path, together with the path's last write time when it was loaded. Callers
 * register paths with addDictionary, poll dictionaryHasChanged, and call reloadDictionaries to
 * rebuild only the entries whose write time differs. Lookups by path return null when the path is
 * unknown, and exceptions throughout are swallowed.
 */
using System;
using System.IO;
using System.Collections;

namespace QuickFix
{
	public class FieldDictionaries
	{
		private Hashtable dictionaries;
		private Hashtable dataDictionaries;
		private Hashtable monifyDates;

		public FieldDictionaries()
		{
			dictionaries     = new Hashtable();
			dictionaries.Clear();
			dataDictionaries = new Hashtable();
			dictionaries.Clear();
			monifyDates      = new Hashtable();
			monifyDates.Clear();
		}

		public void addDictionary(string path)
		{
			try
			{
				FieldDictionary dictionary = new FieldDictionary(path);
				DataDictionary  dataDictionary = new DataDictionary(path);
				DirectoryInfo info = new DirectoryInfo(path);
				DateTime lastWriteTime = info.LastWriteTime;

				// Both dictionaries and the timestamp are built before any Add, so a failing
				// constructor leaves all three tables untouched; a path already registered throws
				// on this first Add and is silently ignored.
				dictionaries.Add(path, dictionary);
				dataDictionaries.Add(path, dataDictionary);
				monifyDates.Add(path, lastWriteTime);
			}
			catch{}
		}

		public bool dictionaryHasChanged()
		{
			bool isChange = false;
			try
			{
				foreach(object o in monifyDates.Keys)
				{
					string path = o.ToString();
					if(dictionaryHasChanged(path))
					{
						isChange = true; break;
					}
				}
			}
			catch{}
			return isChange;
		}

		public bool dictionaryHasChanged(string path)
		{
			bool isChange = false;
			try
			{
				DirectoryInfo info = new DirectoryInfo(path);
				// For an unregistered path the stored value is null, and DateTime.Equals(null) is
				// false, so such a path reports as changed.
				if( !info.LastWriteTime.Equals(monifyDates[path]) ) isChange = true;
			}
			catch{}
			return isChange;

		}
		public void reloadDictionaries()
		{
			try
			{
				// Keys are copied first because reloadDictionary assigns into monifyDates, and
				// changing a Hashtable while enumerating it throws.
				Hashtable ht = new Hashtable();
				ht.Clear();
				foreach(object o in monifyDates.Keys)
				{
					ht.Add(o, monifyDates[o]);
				}

				foreach(object o in ht.Keys)
				{
					string path = o.ToString();
					reloadDictionary(path);
				}
			}
			catch{}
		}

		public void reloadDictionary(string path)
		{
			try
			{
				DirectoryInfo info = new DirectoryInfo(path);
				// Indexer assignment below also inserts a path that was never registered, since
				// its stored time is null and never equal.
				if( !info.LastWriteTime.Equals(monifyDates[path]) )
				{
					FieldDictionary dictionary = new FieldDictionary(path);
					DataDictionary  dataDictionary = new DataDictionary(path);
					DateTime lastWriteTime = info.LastWriteTime;
					dictionaries[path] = dictionary;
					dataDictionaries[path] = dataDictionary;
					monifyDates[path] = lastWriteTime;
				}
			}
			catch{}
		}

		public void removeDictionary(string path)
		{
			try
			{
				dictionaries.Remove(path);
				dataDictionaries.Remove(path);
				monifyDates.Remove(path);
			}
			catch{}
		}

		public FieldDictionary getDictionary(string dictName)
		{
			try
			{
				// A missing key yields null, and casting null succeeds, so unknown names return
				// null.
				FieldDictionary fieldDictionary = (FieldDictionary) dictionaries[dictName];
				return fieldDictionary;
			}
			catch{}
			return null;
		}

		public DataDictionary getDataDictionary(string dictName)
		{
			try
			{
				DataDictionary dataDictionary = (DataDictionary) dataDictionaries[dictName];
				return dataDictionary;
			}
			catch{}
			return null;
		}

		public void removeAll()
		{
			dictionaries.Clear();
			dataDictionaries.Clear();
			monifyDates.Clear();
		}
	}
}
