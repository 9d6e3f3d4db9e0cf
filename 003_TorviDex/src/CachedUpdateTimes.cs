/*
 * Caches, per table, the UTC time a check ran and the last-update result it found. CheckTable
 * reports true when any listed table is uncached or its entry is over 2000 ms old, while raising
 * LastUpdatedValue to the latest fresh cached result. SaveUpdateTime stores one shared pair for
 * every listed table, and both methods normalize names the same way so their keys match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
 
namespace TorviDex
{
	internal class CachedUpdateTimes : Dictionary<string, Tuple<DateTime, DateTime?>>
	{
		private const int MAX_WAIT = 2000;
 
		internal bool CheckTable(DateTime dtCheck, string TableNames, ref DateTime? LastUpdatedValue)
		{
			bool needsFurtherCheck = false;
 
			foreach (var table in SplitTableNames(TableNames))
			{
				string tableFormatted = FormatTableName(table);
 
				if (Keys.Contains(tableFormatted))
				{
					var v = this[tableFormatted];
					if (v != null)
					{
						// Item1 is stored in UTC, so dtCheck is converted first; an entry 2500 ms
						// old exceeds MAX_WAIT.
						TimeSpan ts = dtCheck.ToUniversalTime() - v.Item1;
						if (ts.TotalMilliseconds > MAX_WAIT)
							needsFurtherCheck = true;
						else
						{
							// A null LastUpdatedValue takes the cached value even when that value
							// is null.
							if (!LastUpdatedValue.HasValue || (LastUpdatedValue.HasValue && v.Item2.HasValue && LastUpdatedValue < v.Item2))
							{
								LastUpdatedValue = v.Item2;
							}
						}
					}
				}
				else
				{
					needsFurtherCheck = true;
				}
			}
 
			if (!needsFurtherCheck && !(LastUpdatedValue.HasValue))
				needsFurtherCheck = false;
 
 
			return needsFurtherCheck;
		}
 
		internal void SaveUpdateTime(DateTime dtCheck, string TableNames, DateTime dtResult)
		{
			DateTime dtChecking = dtCheck.ToUniversalTime();
			var v = new Tuple<DateTime, DateTime?>(dtChecking, dtResult);
 
			foreach (var table in SplitTableNames(TableNames))
			{
				string tableFormatted = FormatTableName(table);
				if (!Keys.Contains(tableFormatted))
					Add(tableFormatted, v);
				else
					this[tableFormatted] = v;
			}
		}
 
		private string[] SplitTableNames(string TableNames)
		{
			return TableNames.Split(',');
		}
 
		private string FormatTableName(string table)
		{
			// "'Orders' " becomes "Orders".
			return table.Replace("'", "").Trim();
		}
	}
}
