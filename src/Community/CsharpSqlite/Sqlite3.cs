/*
 * Declares the delegate types through which a virtual table module's callbacks are invoked:
 * creating or connecting a table, choosing an index plan, opening and stepping cursors, reading
 * columns and rowids, updating, renaming, and looking up overloaded functions. All of them except
 * void_function return an int result, and any further output flows back through ref or out
 * parameters.
 */
using System;
using i64 = System.Int64;
using u8 = System.Byte;
using u16 = System.UInt16;
using u32 = System.UInt32;
using u64 = System.UInt64;
using sqlite_int64 = System.Int64;

using Pgno = System.UInt32;

namespace Community.CsharpSqlite
{
  public partial class Sqlite3
  {
    /// <summary>
    /// pIndex is passed by ref, so the implementation writes its chosen plan into the caller's own
    /// structure.
    /// </summary>
    public delegate int smdxBestIndex( sqlite3_vtab pVTab, ref sqlite3_index_info pIndex );
    public delegate int smdxClose( ref sqlite3_vtab_cursor pCursor );
    public delegate int smdxColumn( sqlite3_vtab_cursor pCursor, sqlite3_context p2, int p3 );
    /// <summary>
    /// ppVTab and pError are out parameters, so every return path of an implementation must assign
    /// both of them, even when creation fails.
    /// </summary>
    public delegate int smdxCreateConnect( sqlite3 db, object pAux, int argc, String[] constargv, out sqlite3_vtab ppVTab, out string pError );
    /// <summary>
    /// Destroy and Disconnect take the table as a ref object rather than a typed sqlite3_vtab, so
    /// the callee may replace the caller's reference.
    /// </summary>
    public delegate int smdxDestroy( ref object pVTab );
    public delegate int smdxDisconnect( ref object pVTab );
    public delegate int smdxEof( sqlite3_vtab_cursor pCursor );
    public delegate int smdxFilter( sqlite3_vtab_cursor pCursor, int idxNum, String idxStr, int argc, Mem[] argv );
    public delegate int smdxFindFunction( sqlite3_vtab pVtab, int nArg, String zName, ref dxFunc pxFunc, ref object ppArg );
    public delegate int smdxFunction( sqlite3_vtab pVTab );
    public delegate int smdxFunctionArg( sqlite3_vtab pVTab, int nArg );
    public delegate int smdxNext( sqlite3_vtab_cursor pCursor );
    public delegate int smdxOpen( sqlite3_vtab pVTab, out sqlite3_vtab_cursor ppCursor );
    public delegate int smdxRename( sqlite3_vtab pVtab, string zNew );
    public delegate int smdxRowid( sqlite3_vtab_cursor pCursor, out sqlite_int64 pRowid );
    public delegate int smdxUpdate( sqlite3_vtab pVTab, int p1, Mem[] p2, out sqlite_int64 p3 );

    public delegate void void_function();
  }

}
