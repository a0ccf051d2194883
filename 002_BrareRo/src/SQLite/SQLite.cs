#pragma warning disable 1591

using System;
using System.Linq.Expressions;

namespace SQLite
{
	/// <summary>
	/// Values combine by bitwise or; ReadWrite with Create is 2 | 4 = 6. The Protection values
	/// share bits, since 0x00300000 is 0x00100000 | 0x00200000, so only one should be set.
	/// </summary>
	[Flags]
	public enum SQLiteOpenFlags
	{
		ReadOnly = 1, ReadWrite = 2, Create = 4,
		/// <summary>
		/// NoMutex and FullMutex are opposite threading modes and are not meant to be set together.
		/// </summary>
		NoMutex = 0x8000, FullMutex = 0x10000,
		SharedCache = 0x00020000, PrivateCache = 0x00040000,
		ProtectionComplete = 0x00100000,
		ProtectionCompleteUnlessOpen = 0x00200000,
		ProtectionCompleteUntilFirstUserAuthentication = 0x00300000,
		ProtectionNone = 0x00400000
	}
    
    /// <summary>
    /// AllImplicit equals ImplicitPK | ImplicitIndex, 1 | 2 = 3; adding AutoIncPK gives 7.
    /// </summary>
    [Flags]
    public enum CreateFlags
    {
        /// <summary>
        /// Use the default creation options
        /// </summary>
        None = 0x000,
        /// <summary>
        /// Create a primary key index for a property called 'Id' (case-insensitive).
        /// This avoids the need for the [PrimaryKey] attribute.
        /// </summary>
        ImplicitPK = 0x001,
        /// <summary>
        /// Create indices for properties ending in 'Id' (case-insensitive).
        /// This avoids the need for the [Inexed] attribute.
        /// </summary>
        ImplicitIndex = 0x002,
        /// <summary>
        /// Create a primary key for a property called 'Id' and
        /// a non-unique index for properties ending in 'Id' (case-insensitive).
        /// </summary>
        AllImplicit = 0x003,
        /// <summary>
        /// Force the primary key property to be auto incrementing.
        /// This avoids the need for the [AutoIncrement] attribute.
        /// The primary key property on the class should have type int or long.
        /// </summary>
        AutoIncPK = 0x4
    }
}

#pragma warning restore 1591
