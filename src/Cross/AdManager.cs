/*
 * Fetches an ad configuration table from a remote JSON service and caches it in a static field. It
 * also saves a copy to PlayerPrefs as flat comma-separated text, which serves as the fallback when
 * a request fails. Calls flow from Judge to GetAdStatus, then to LoadAdTable with a table
 * callback, then to LoadAdTable with three JSON handlers, which starts the request. Results arrive
 * only through callbacks, and a lookup that finds nothing calls back nothing. The static fields
 * adTable and oldAdTable hold the state shared by every call.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace Cross
{
	/// <summary>
	/// All table data lives in static fields, but GetAdStatus returns without calling back unless
	/// an AdManager instance exists.
	/// </summary>
	public class AdManager : Singleton<AdManager>
	{
		const bool UpdateAdTable = false;
	
		/// <summary>
		/// The setter writes the last good table under this key and the getter reads it back.
		/// </summary>
		public const string OldAdTableKey = "Cross.AdManager.OldAdTableKey";
		
		/// <summary>
		/// Holds the parsed copy after the first successful read, so the stored text is parsed at
		/// most once per run.
		/// </summary>
		static AdTable oldAdTable = null;

		/// <summary>
		/// Holds the table from the server or the stored fallback. Once it is non-null, LoadAdTable
		/// hands it out without a new request.
		/// </summary>
		static AdTable adTable = null;
	
		public static string CountryCode {
			get {
				return Utility.CountryCode;
			}
		}
		
		public static AdTable OldAdTable {
			get {
				// An empty or absent preference returns null without caching, so the next access
				// tries the stored text again.
				if (null == oldAdTable) {
					string values = PlayerPrefs.GetString (OldAdTableKey, string.Empty);
					if (string.IsNullOrEmpty (values) == true) {
						return null;
					}
					// Each record is twelve tokens in this order: id, active, state01 to state05,
					// string01 to string05.
					string[] split = values.Split (new string[]{","}, StringSplitOptions.None);
					if (split == null || split.Length <= 0) {
						return null;
					}
					AdTable adTable = new AdTable ();
					// The record count is the token count divided by 12, so 25 tokens give 2
					// records and the leftover token is ignored.
					adTable.list = new AdTable.Status[split.Length / 12];
					int index = 0;
					for (int i = 0, i_max = adTable.list.Length; i < i_max; i++) {
						int id = 0;
						int active = 0;
						int state01 = 0;
						int state02 = 0;
						int state03 = 0;
						int state04 = 0;
						int state05 = 0;
						string string01 = string.Empty;
						string string02 = string.Empty;
						string string03 = string.Empty;
						string string04 = string.Empty;
						string string05 = string.Empty;
						
						// Every read is preceded by a bounds check. If one fails, the loop stops
						// and the current slot and all later slots stay null.
						if (split.Length <= index) {
							break;
						}
						// A token that does not parse leaves the field at 0.
						int.TryParse (split [index], out id);
						index++;
						if (split.Length <= index) {
							break;
						}
						int.TryParse (split [index], out active);
						index++;
						if (split.Length <= index) {
							break;
						}
						int.TryParse (split [index], out state01);
						index++;
						if (split.Length <= index) {
							break;
						}
						int.TryParse (split [index], out state02);
						index++;
						if (split.Length <= index) {
							break;
						}
						int.TryParse (split [index], out state03);
						index++;
						if (split.Length <= index) {
							break;
						}
						int.TryParse (split [index], out state04);
						index++;
						if (split.Length <= index) {
							break;
						}
						int.TryParse (split [index], out state05);
						index++;
						if (split.Length <= index) {
							break;
						}
						string01 = split [index];
						index++;
						if (split.Length <= index) {
							break;
						}
						string02 = split [index];
						index++;
						if (split.Length <= index) {
							break;
						}
						string03 = split [index];
						index++;
						if (split.Length <= index) {
							break;
						}
						string04 = split [index];
						index++;
						if (split.Length <= index) {
							break;
						}
						string05 = split [index];
						index++;
						
						adTable.list [i] = new AdTable.Status (
						id, active, 
						state01, state02, state03, state04, state05, 
						string01, string02, string03, string04, string05);
					}
					oldAdTable = adTable;
				}
				return oldAdTable;
			}
		set {
				// A null or empty table is stored as an empty string, which a fresh getter reads
				// back as null.
				if (value == null || value.list == null || value.list.Length <= 0) {
					PlayerPrefs.SetString (OldAdTableKey, string.Empty);
					PlayerPrefs.Save ();
					return;
				}
				string values = string.Empty;
				for (int i = 0, i_max = value.list.Length; i < i_max; i++) {
					// Null entries are skipped, so the stored record count can be smaller than the
					// array length.
					if (value.list [i] == null) {
						continue;
					}
					// A Status with id 3, active 1, states 20, 30, 0, 0, 0 and five strings
					// becomes "3,1,20,30,0,0,0," followed by the five strings, each ending in a
					// comma.
					values += value.list [i].id + ",";
					values += value.list [i].active + ",";
					values += value.list [i].state01 + ",";
					values += value.list [i].state02 + ",";
					values += value.list [i].state03 + ",";
					values += value.list [i].state04 + ",";
					values += value.list [i].state05 + ",";
					values += value.list [i].string01 + ",";
					values += value.list [i].string02 + ",";
					values += value.list [i].string03 + ",";
					values += value.list [i].string04 + ",";
					values += value.list [i].string05 + ",";
				}
				// Drops the final comma so that splitting gives exactly twelve tokens per record.
				values = values.Remove (values.Length - 1, 1);
				PlayerPrefs.SetString (OldAdTableKey, values);
				PlayerPrefs.Save ();
			}
		}

		/// <param name="type">Ad type</param>
		/// <param name="result">Result action</param>
		public static void GetAdStatus (AdType type, Action<AdTable.Status> result)
		{
			GetAdStatus ((int)type, result);
		}
		
		/// <param name="type">Ad type</param>
		/// <param name="result">Result action</param>
		public static void GetAdStatus (int type, Action<AdTable.Status> result)
		{
			if (Singleton<AdManager>.Instance == null) {
				return;
			}
			LoadAdTable (delegate(AdTable adTable) {
				if (result != null && adTable != null && adTable.list != null && adTable.list.Length > 0) {
					AdTable.Status adStatus = null;
					for (int i = 0, i_max = adTable.list.Length; i < i_max; i++) {
						if (adTable.list [i] == null) {
							continue;
						}
						// The first pass takes the first entry whose id equals the requested type.
						if (adTable.list [i].id != type) {
							continue;
						}
						adStatus = adTable.list [i];
						break;
					}
					// Outside the JP country code, compared case-insensitively, an entry with id
					// type + 1000 replaces the first match. For type 2 this means id 1002 wins if
					// present, and id 2 is used otherwise.
					if (CountryCode.ToLower () != Cross.CountryCode.JP.ToString ().ToLower ()) {
						for (int i = 0, i_max = adTable.list.Length; i < i_max; i++) {
							if (adTable.list [i] == null) {
								continue;
							}
							if (adTable.list [i].id != type + 1000) {
								continue;
							}
							adStatus = adTable.list [i];
							break;
						}
					}
					// When no entry matches, the callback is never invoked.
					if (adStatus != null) {
						result (adStatus);
					}
				}
			});
		}

		/// <param name="result">Result action</param>
		public static void LoadAdTable (Action<AdTable> result)
		{
			// Cached path: calls back at once with the existing table.
			if (Singleton<AdManager>.Instance != null && adTable != null && result != null) {
				result (adTable);
				return;
			}
			
			LoadAdTable (delegate(JsonOperation jm) {
				if (jm == null) {
					if (result != null) {
						result (null);
					}
				} else {
					// The response is parsed and saved only when a callback was given. A parse
					// exception is swallowed and leaves adTable null.
					if (result != null) {
						try {
							adTable = jm.GetJson<AdTable> ();
						} catch {
						}
						
						if (adTable != null) {
							try {
								// Save errors are ignored, so a failed save does not stop the
								// callback.
								OldAdTable = adTable;
							} catch {
							}
						}
						result (adTable);
					}
				}
			}, delegate(JsonOperation jm) {
				// The failure and finally handlers act only while nothing is cached. After a
				// successful load they neither replace the table nor call back again.
				if (adTable == null) {
					adTable = OldAdTable;
					if (result != null) {
						result (adTable);
					}
				}
			}, delegate(JsonOperation jm) {
				if (adTable == null) {
					adTable = OldAdTable;
					if (result != null) {
						result (adTable);
					}
				}
			});
		}
		
		/// <param name="success">Success action</param>
		/// <param name="failure">Failure action</param>
		/// <param name="finally">Finally action</param>
		public static void LoadAdTable (Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			JsonOperation jsonOperation = JsonManager.Create (
			"http://203.0.113.10:8080/onedrawadweb/rest/ad/loadAdTable",
			success, failure, @finally, new string[]{"a", "a"});
			// If the operation cannot be created, no request runs and none of the three handlers
			// is called.
			if (jsonOperation == null) {
				return;
			}
			jsonOperation.Start ();
		}
		
		/// <param name="type">Ad type</param>
		/// <param name="result">Result action (id, ad table)</param>
		public static void Judge (AdType type, Action<int, AdTable.Status> result)
		{
			Judge ((int)type, result);
		}
		
		/// <param name="type">Ad type</param>
		/// <param name="result">Result action (id, ad table)</param>
		public static void Judge (int type, Action<int, AdTable.Status> result)
		{
			GetAdStatus (type, delegate(AdTable.Status status) {
				if (result == null) {
					return;
				}
				// An inactive or missing status always yields 0.
				if (status == null || status.active == 0) {
					result (0, status);
					return;
				}
			
				// Draws against a shrinking pool that starts at 100, so each stateNN acts as a
				// percentage of the whole. With state01 = 20 and state02 = 30, the first draw over
				// 0 to 99 picks 1 with 20% chance. Otherwise the pool becomes 80, and a draw over
				// 0 to 79 below 30 picks 2, which is 30% overall.
				int state = 100;
				if (status.state01 > 0) {
					if (UnityEngine.Random.Range (0, state) < status.state01) {
						result (1, status);
						return;
					} else {
						state -= status.state01;
					}
				}
				if (status.state02 > 0) {
					if (UnityEngine.Random.Range (0, state) < status.state02) {
						result (2, status);
						return;
					} else {
						state -= status.state02;
					}
				}
				if (status.state03 > 0) {
					if (UnityEngine.Random.Range (0, state) < status.state03) {
						result (3, status);
						return;
					} else {
						state -= status.state03;
					}
				}
				if (status.state04 > 0) {
					if (UnityEngine.Random.Range (0, state) < status.state04) {
						result (4, status);
						return;
					} else {
						state -= status.state04;
					}
				}
				if (status.state05 > 0) {
					if (UnityEngine.Random.Range (0, state) < status.state05) {
						result (5, status);
						return;
					} else {
						state -= status.state05;
					}
				}
			
				// The share left after all weights, 50% in the example above, yields 0.
				result (0, status);
			});
		}
	}
}
