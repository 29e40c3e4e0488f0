/*
 * Declares the enums, native callback delegate signatures and schema-extension interface of the
 * Mono SQLite provider. The internal delegates marked Cdecl can be marshaled as C function
 * pointers for the native library, while the public handler delegates carry CommitEventArgs and
 * UpdateEventArgs to managed subscribers.
 */
namespace Mono.Data.Sqlite
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;

    /// <summary>
    /// The values match SQLite's native text encoding codes: UTF8 1, UTF16LE 2, UTF16BE 3.
    /// </summary>
    public enum CollationEncodingEnum
    {
        UTF16BE = 3,
        UTF16LE = 2,
        UTF8 = 1
    }

    public enum CollationTypeEnum
    {
        Binary = 1,
        Custom = 0,
        NoCase = 2,
        Reverse = 3
    }

    public enum FunctionType
    {
        Aggregate = 1,
        Collation = 2,
        Scalar = 0
    }

    internal interface ISQLiteSchemaExtensions
    {
        void BuildTempSchema(SqliteConnection cnn);
    }

    /// <summary>
    /// A marshaled delegate must stay referenced from managed code while native code holds its
    /// pointer, or the collector may free it.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void SQLiteCallback(IntPtr context, int nArgs, IntPtr argsptr);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate int SQLiteCollation(IntPtr puser, int len1, IntPtr pv1, int len2, IntPtr pv2);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate int SQLiteCommitCallback(IntPtr puser);

    public delegate void SQLiteCommitHandler(object sender, CommitEventArgs e);

    /// <summary>
    /// The values match the sqlite3_config threading options: single-thread 1, multi-thread 2,
    /// serialized 3.
    /// </summary>
    public enum SQLiteConfig
    {
        MultiThread = 2,
        Serialized = 3,
        SingleThread = 1
    }

    public enum SQLiteDateFormats
    {
        ISO8601 = 1,
        JulianDay = 2,
        Ticks = 0,
        UnixEpoch = 3
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void SQLiteFinalCallback(IntPtr context);

    public enum SQLiteJournalModeEnum
    {
        Delete = 0,
        Off = 2,
        Persist = 1
    }

    [Flags]
    internal enum SQLiteOpenFlagsEnum
    {
        Create = 4,
        /// <summary>
        /// Default is ReadWrite (2) combined with Create (4). The protection values aren't single
        /// bits: 0x00300000 contains both 0x00100000 and 0x00200000.
        /// </summary>
        Default = 6,
        None = 0,
        ReadOnly = 1,
        ReadWrite = 2,
        FileProtectionComplete     = 0x00100000,
        FileProtectionCompleteUnlessOpen           = 0x00200000,
        FileProtectionCompleteUntilFirstUserAuthentication = 0x00300000,
        FileProtectionNone  = 0x00400000
    }

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void SQLiteRollbackCallback(IntPtr puser);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void SQLiteUpdateCallback(IntPtr puser, int type, IntPtr database, IntPtr table, long rowid);

    public delegate void SQLiteUpdateEventHandler(object sender, UpdateEventArgs e);

    public enum SynchronizationModes
    {
        Full = 1,
        Normal = 0,
        Off = 2
    }

    public enum TypeAffinity
    {
        /// <summary>
        /// Int64 to Null take 1 to 5, matching SQLite's fundamental type codes, while None (11) and
        /// DateTime (10) lie outside that range.
        /// </summary>
        Blob = 4,
        DateTime = 10,
        Double = 2,
        Int64 = 1,
        Null = 5,
        None = 0xb,
        Text = 3,
        Uninitialized = 0
    }
}
