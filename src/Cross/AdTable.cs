/*
 * Holds an ad table as an array of Status records plus two flags, status and eof, which nothing in
 * this file sets; the params constructor stores the caller's array itself as list.
 */
using UnityEngine;

namespace Cross {
	public class AdTable {
		public Status[] list;
		public bool status;
		public bool eof;
		
		public AdTable() {
		}
		
		/// <summary>
		/// Called with no arguments, C# picks the parameterless overload instead, so list stays
		/// null rather than becoming an empty array.
		/// </summary>
		public AdTable(params Status[] status) {
			list = status;
		}
		
		/// <summary>
		/// One row of the table: an id, an int active field, five int slots and five string slots
		/// whose meaning is left to the code that reads them.
		/// </summary>
		public class Status {
			public int id;
			public int active;
			public int state01;
			public int state02;
			public int state03;
			public int state04;
			public int state05;
			public string string01;
			public string string02;
			public string string03;
			public string string04;
			public string string05;
			
			public Status() {
			}
			
			public Status(int id, int active, int state01, int state02, int state03, int state04, int state05, string string01, string string02, string string03, string string04, string string05) {
				this.id = id;
				this.active = active;
				this.state01 = state01;
				this.state02 = state02;
				this.state03 = state03;
				this.state04 = state04;
				this.state05 = state05;
				this.string01 = string01;
				this.string02 = string02;
				this.string03 = string03;
				this.string04 = string04;
				this.string05 = string05;
			}
		}
	}
}
