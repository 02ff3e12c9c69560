using System;

using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksums;

using Borland.Vcl;
using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.DataModel.Types;

namespace FendaTor.MindPad.DataModel.Persistance
{
	/// <summary>
	/// Implement a storage that mechanism that stores ones data in a compressed fashion
	/// using the deflate algorithm witch currently is the best known compressio mechanism
	/// </summary>
	public partial class ZipStorage : IStorage, IDisposable
	{
		/// <summary>
		/// Creates a new plex storage
		/// </summary>
		/// <param name="storagePath">The path of zip storage</param>
		public ZipStorage(string storagePath) : this()
		{
			// this() runs first. Fields set here replace what it set, and fields not passed keep
			// its values.
			FStoragePath = storagePath;
		}

		/// <summary>
		/// Creates a new plex storage.
		/// </summary>
		/// <param name="storagePath">The path of the zip storage.</param> 
		/// <param name="mode">The storage access mode</param>
		public ZipStorage(string storagePath, StorageMode mode) : this()
		{
			// Same order as above: this() first, then path and mode overwrite its values.
			FStoragePath	= storagePath;
			FStorageMode	= mode;
		}

		/// <summary>
		/// Creates a new plex storage.
		/// </summary>
		/// <param name="storagePath">The path of the zip storage.</param> 
		/// <param name="v">The version of the storage.</param>
		public ZipStorage(string storagePath, Version v) : this()
		{
			FStoragePath	= storagePath;
			FVersion		= v;
		}

		/// <summary>
		/// Creates a new plex storage.
		/// </summary>
		/// <param name="storagePath">The path of the zip storage.</param> 
		/// <param name="v">The version of the storage.</param>
		/// <param name="mode">The access mode of the storage</param>
		public ZipStorage(string storagePath, Version v, StorageMode mode) : this()
		{
			FStoragePath	= storagePath;
			FVersion		= v;
			FStorageMode	= mode;
		}
	}
}
