// Stand-in for Microsoft.Vsa (the script engine interfaces); Microsoft.VisualBasic.Vsa.VsaEngine hands the compile to Roslyn.
using System;
using System.Reflection;

namespace Microsoft.Vsa
{
    public enum VsaItemType { Reference, AppGlobal, Code }

    /// <summary>
    /// Only None is declared, while the library's VsaItemFlag also has Module and Class; the stub
    /// engine's CreateItem ignores the flag it is given.
    /// </summary>
    public enum VsaItemFlag { None }

    public class VsaException : Exception
    {
        public VsaException(string message) : base(message) { }
    }

    public interface IVsaError
    {
        int Line { get; }
        string Description { get; }
    }

    public interface IVsaSite
    {
        void GetCompiledState(out byte[] pe, out byte[] debugInfo);
        object GetEventSourceInstance(string itemName, string eventSourceName);
        object GetGlobalInstance(string name);
        void Notify(string notify, object info);
        bool OnCompilerError(IVsaError error);
    }

    public interface IVsaItem
    {
        string Name { get; }
        VsaItemType ItemType { get; }
    }

    public interface IVsaReferenceItem : IVsaItem
    {
        string AssemblyName { get; set; }
    }

    public interface IVsaCodeItem : IVsaItem
    {
        string SourceText { get; set; }
    }

    public interface IVsaGlobalItem : IVsaItem
    {
        string TypeString { get; set; }
    }

    public interface IVsaItems
    {
        int Count { get; }
        IVsaItem this[int index] { get; }
        IVsaItem CreateItem(string name, VsaItemType itemType, VsaItemFlag itemFlag);
    }

    public interface IVsaEngine
    {
        string RootMoniker { get; set; }
        IVsaSite Site { get; set; }
        string RootNamespace { get; set; }
        bool GenerateDebugInfo { get; set; }
        IVsaItems Items { get; }
        bool IsCompiled { get; }
        Assembly Assembly { get; }
        void InitNew();
        void RevokeCache();
        bool Compile();
        void Run();
        void Close();
    }
}
