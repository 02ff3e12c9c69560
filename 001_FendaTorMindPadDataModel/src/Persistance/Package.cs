/*
 * Defines a disposable storage contract for named objects, plus a byte enum selecting how storage
 * is created or opened.
 */
using System;
using FendaTor.MindPad.DataModel.Types;

namespace FendaTor.MindPad.DataModel.Persistance
{
	public interface IStorage : IDisposable
	{
		void Close();
		void AddObject(object obj, string objName);
		bool Contains(string objName);
		void Commit();
		void DeleteObject(string objName);
		object GetObject(string objName);
	}

	public enum StorageMode : byte
	{
		Create = 0,
		CreateNew = 1,
		Open = 2,
		OpenOrCreate = 3
	}
}
