using System;

using ICSharpCode.SharpZipLib.Zip;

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
	}
}
