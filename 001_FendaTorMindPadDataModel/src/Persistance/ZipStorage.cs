using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;
using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.DataModel.Persistance
{
	/// <summary>
	/// ZipStorage implements storage based on ZIP archive.
	/// </summary>
	public partial class ZipStorage : IStorage, IDisposable
	{
		private String FRoot;
		private String FTempPath;
		private ArrayList FNames;
		private Version FVersion;

		/// <summary>
		/// Lets the formatter make only the types that stored objects are made of: the program's
		/// own, and the system collections and drawing values that they hold. Any other type in a
		/// file throws SerializationException.
		/// </summary>
		private sealed class StoredTypesBinder : SerializationBinder
		{
			private static readonly Type[] FSystemTypes = {
				typeof(ArrayList), typeof(Hashtable), typeof(CaseInsensitiveComparer), typeof(CaseInsensitiveHashCodeProvider),
				typeof(CompareInfo), typeof(TextInfo), typeof(SortVersion), typeof(Guid), typeof(Version),
				Type.GetType("System.UnitySerializationHolder"), typeof(Bitmap), typeof(Metafile), typeof(Color),
				typeof(ContentAlignment), typeof(Font), typeof(FontStyle), typeof(GraphicsUnit), typeof(Point), typeof(Size) };

			public override Type BindToType(string assemblyName, string typeName)
			{
				Type result = Type.GetType(typeName + ", " + assemblyName);
				if (result == null || !(result.Assembly.FullName.StartsWith("FendaTor.MindPad") || Array.IndexOf(FSystemTypes, result) >= 0))
					throw new SerializationException("Type " + typeName + " can't be read from storage");
				return result;
			}
		}

		#region Private methods

		/// <summary>
		/// Extracts every entry into the temp folder and rebuilds the name list. When the root file
		/// does not exist yet, the storage stays empty.
		/// </summary>
		private void DecompressToTemp()
		{
		    
			System.Diagnostics.Trace.WriteLine("Begin DecompressToTemp", "ZipStorage");
			FNames.Clear();
			if (File.Exists(FRoot)) {
				FileStream outputStream = null;
				Stream inputStream = null;
				ZipFile zf = null;
				try {
					zf = new ZipFile(FRoot);
					ExtractFileVersion(zf);
					foreach (ZipEntry zipEntry in zf) {
						string fileName = zipEntry.Name;
						string tempRoot = Path.GetFullPath(FTempPath);
						string targetPath = Path.GetFullPath(Path.Combine(FTempPath, fileName));
						// FTempPath ends with a separator, so the prefix test also rejects sibling
						// folders that share the name prefix. An entry that resolves to the temp
						// folder itself is also rejected.
						if (!targetPath.StartsWith(tempRoot, StringComparison.OrdinalIgnoreCase) || targetPath.Length == tempRoot.Length)
							throw new StorageException("Storage file " + FRoot + " corrupted");
						outputStream = File.Open(targetPath, FileMode.Create, FileAccess.Write, FileShare.None);
						inputStream = zf.GetInputStream(zipEntry);
						CopyStream(inputStream, outputStream);
						outputStream.Close();
						FNames.Add(fileName);
					}
				}
				catch (ZipException e) {
					throw new StorageException("Storage file " + FRoot + " corrupted", e);
				}
				finally {
					inputStream?.Close();
					outputStream?.Close();
					zf?.Close();
				}
				// Names added later by AddObject are appended unsorted.
				FNames.Sort(CaseInsensitiveComparer.Default);
				System.Diagnostics.Trace.WriteLine("End DecompressToTemp", "ZipStorage");
			}
		}
		
		private void CopyStream(Stream inputStream, Stream outputStream)
		{
			int chunkSize = 2048;
			var buffer = new Byte[chunkSize];
			while (true) {
				chunkSize = inputStream.Read(buffer, 0, chunkSize);
				if (chunkSize <= 0)
					break;
				outputStream.Write(buffer, 0, chunkSize);
			}
		}
		/// <summary>
		/// An empty or unparsable zip comment falls back to version 1.0.0.0. Commit writes the
		/// version into that comment.
		/// </summary>
		private void ExtractFileVersion(ZipFile zf)
		{
			try {
				FVersion = new Version(zf.ZipFileComment);
			} catch (Exception e) {
				FVersion = new Version("1.0.0.0");
			}
		}
		#endregion Private methods
		
		#region Public methods
		/// <summary>
		/// Create a new ZipStorage object using given file as its root storage file.
		/// </summary>
		/// <param name="storagePath">Path to the root storage file.</param>
		/// <remarks>This constructor does not provide full information about storage due to 
		/// default assumptions made. It is recommended to provide API users to use other
		/// constructors.</remarks>
		public ZipStorage(String storagePath) : this(storagePath, new Version("1.0.0.0"))
		{}
		/// <summary>
		/// Create a new ZipStorage object using given file as its root storage file.
		/// </summary>
		/// <param name="storagePath">Path to the root storage file.</param>
		/// <param name="mode">Storage mode.</param>
		/// <remarks>This constructor does not provide full information about storage due to 
		/// default assumptions made. It is recommended to provide API users to use other
		/// constructors.</remarks>
		public ZipStorage(String storagePath, StorageMode mode) : this(storagePath, new Version("1.0.0.0"), mode)
		{}
		/// <summary>
		/// Create a new ZipStorage object using given file as its root storage file.
		/// </summary>
		/// <param name="storagePath">Path to the root storage file.</param>
		/// <param name="v">Version of the contained data.</param>
		public ZipStorage(String storagePath, Version v) : this(storagePath, v, StorageMode.Open)
		{}
		/// <summary>
		/// Create a new ZipStorage object using given file as its root storage file and version information.
		/// </summary>
		/// <param name="storagePath">Path to the root storage file.</param>
		/// <param name="v">Version of the contained data.</param>
		/// <param name="mode">Storage mode.</param>
		public ZipStorage(String storagePath, Version v, StorageMode mode)
		{
			// Open requires the file to exist and CreateNew requires it to be absent. Create
			// deletes an existing file, so the storage starts empty.
			if (String.IsNullOrEmpty(storagePath))
				throw new StorageException("Storage Path must be specified.");
			bool bExists = File.Exists(storagePath);
			if ((mode == StorageMode.Open) && !bExists)
				throw new FileNotFoundException("Storage \"" + storagePath + "\" not found.", storagePath);
			if ((mode == StorageMode.CreateNew) && bExists)
				throw new IOException("Storage already exists.");
			if ((mode == StorageMode.Create) && bExists)
				File.Delete(storagePath);
			FVersion = v;
			// A fresh GUID gives each instance its own temp folder. The trailing separator is
			// relied on by the FTempPath + name concatenations below.
			FTempPath = Path.Combine(Path.GetTempPath(), "ZipStorage-" + Guid.NewGuid().ToString() + "\\");
			Directory.CreateDirectory(FTempPath);
			FRoot = storagePath;
			FNames = new ArrayList();
			// When the file exists, its zip comment replaces the version passed in.
			DecompressToTemp();
		}

		/// <summary>
		/// Add an object to the storage. Storages saves only object's state, no type information or references
		/// are stored in the storage.
		/// </summary>
		/// <param name="obj">An object to store in the storage</param>
		/// <param name="objName">Unique name of the object</param>
		/// <exception cref="System.Runtime.Serialization.SerializationException">
		/// Thrown if some fields in the given object does not support serialization
		/// </exception>
		public void AddObject(Object obj, String objName)
		{
			// Writes only to the temp folder; the root file changes only on Commit. Adding an
			// existing name overwrites its file without duplicating the name.
			FileStream outputFile = new FileStream(FTempPath + objName, FileMode.Create, FileAccess.Write);
			try {
				BinaryFormatter bFmt = new BinaryFormatter();
				bFmt.Serialize(outputFile, obj);
				if (!Contains(objName))
					FNames.Add(objName);
			}
			finally {
				outputFile.Close();
			}
		}

		/// <summary>
		/// Close current storage discarding any uncommited temporaty changes.
		/// </summary>
		/// <remarks>Currently this method is the same as Dispose()</remarks>
		public void Close()
		{
			// Uncommitted changes are lost with the temp folder. The Exists check lets Close be
			// called more than once.
			if (Directory.Exists(FTempPath))
				Directory.Delete(FTempPath, true);
		}
		#region IDisposable Members

		/// <summary>
		/// Implements IDisposable.Dispose
		/// </summary>
		void IDisposable.Dispose()
		{
			Close();
		}

		#endregion
		#region IStorage Members

		void FendaTor.MindPad.DataModel.Persistance.IStorage.Close()
		{
			Close();
		}

		#endregion
		
		/// <summary>
		/// Compress all temporary changes into the Zip Storage file (the root file). 
		/// All changes that are not commitied will never be stored.
		/// </summary>
		public void Commit()
		{
			ZipEntry zipEntry;
			// FileMode.Create truncates the root file, so it is rewritten from the temp files in
			// full.
			FileStream outputFile = new FileStream(FRoot, FileMode.Create, FileAccess.Write, FileShare.None);
			try {
				ZipOutputStream zipStream = new ZipOutputStream(outputFile);
				zipStream.SetLevel(5);
				zipStream.SetComment(FVersion.ToString());
				try {
					for (int i = 0; i < FNames.Count; i++) {
						string objName = FNames[i] as string;
						FileStream inputFile = File.OpenRead(FTempPath + objName);
						byte[] buffer = new Byte[inputFile.Length];
						inputFile.Read(buffer, 0, buffer.Length);
						inputFile.Close();
						zipEntry = new ZipEntry(objName);
						zipStream.PutNextEntry(zipEntry);
						zipStream.Write(buffer, 0, buffer.Length);
						zipStream.Flush();
					}
				}
				finally {
					// Finish writes the zip central directory; without it the archive cannot be
					// read back.
					zipStream.Finish();
					zipStream.Close();
				}
			}
			finally {
				outputFile.Close();
			}
		}

		/// <summary>
		/// Checks whether particular object name is in the storage.
		/// </summary>
		/// <param name="objName">Object name to search for</param>
		public bool Contains(String objName)
		{
			return FNames.Contains(objName);
		}

		/// <summary>
		/// Removes an object with the given name from the storage
		/// </summary>
		/// <param name="objName"></param>
		public void DeleteObject(String objName)
		{
			// Removes the object from the temp folder only; the root file keeps it until the next
			// Commit.
			string path = Path.Combine(this.FTempPath, objName);
			if (Contains(objName) && File.Exists(path)) {
				File.Delete(path);
				FNames.Remove(objName);
			}
		}

		/// <summary>
		/// Get the object by its unique name.
		/// </summary>
		/// <param name="objName">Unique name of the object</param>
		/// <returns>Deserialized object</returns>
		/// <exception cref="StorageException" >Thrown if object does not exist in the storage or 
		/// temporary file does not exist or could not be read.</exception>
		/// <exception cref="System.Runtime.Serialization.SerializationException" >
		/// Thrown if error occured during deserialization process.</exception>
		/// <exception cref="System.Security.SecurityException" >
		/// Thrown if some permissions cannot be obtained due to caller's security level.
		/// </exception>
		public Object GetObject(String objName)
		{
			System.Diagnostics.Trace.WriteLine("Begin GetObject: " + objName, "ZipStorage");
			if (!Contains(objName))
				throw new StorageException(objName + " not found in storage");
			String sPath = Path.Combine(this.FTempPath, objName);
			if (!File.Exists(sPath))
				throw new StorageException("Internal storage error: temporary file not found");
			FileStream inputFile = null;
			Object sourceObject = null;
			try {
				// FileShare.ReadWrite lets the file be opened while another stream still has it
				// open.
				inputFile = new FileStream(sPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				BinaryFormatter bFmt = new BinaryFormatter();
				bFmt.Binder = new StoredTypesBinder();
				sourceObject = bFmt.Deserialize(inputFile);
			}
			catch (Exception e) {
				Utils.TraceLogException(e, "ZipStorage");
				// A bare throw keeps the original stack trace after logging.
				throw;
			}
			finally {
				inputFile?.Close();
			}
			System.Diagnostics.Trace.WriteLine("End GetObject: " + objName, "ZipStorage");
			return sourceObject;
		}
		#endregion Public methods
		
		#region Public properties
		/// <summary>
		/// Root path of the storage
		/// </summary>
		public String RootPath {
			get {
				return FRoot; 
			}
		}
		/// <summary>
		/// Version of the data contained in the storage
		/// </summary>
		public Version Version {
			get { 
				return FVersion; 
			}
			set { 
				FVersion = value; 
			}
		}
		/// <summary>
		/// Names of all objects contained in the storage.
		/// </summary>
		public String[] ObjectNames {
			get { 
				return  FNames.ToArray(typeof(String)) as String[];
			}
		}
		#endregion Public properties
	}
}
