// Stand-in for Microsoft.VisualBasic.Vsa: the VB script engine, handing the compile to Roslyn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.Emit;
using Microsoft.CodeAnalysis.VisualBasic;
using Microsoft.Vsa;

namespace Microsoft.VisualBasic.Vsa
{
    public class VsaEngine : IVsaEngine
    {
        // Module in RootNamespace holding one shared field per AppGlobal item, set in Run.
        const string GlobalsModule = "VsaGlobals";
        readonly ItemList items = new ItemList();
        bool open;
        byte[] pe, pdb;

        public string RootMoniker { get; set; }
        public IVsaSite Site { get; set; }
        public string RootNamespace { get; set; } = "";
        public bool GenerateDebugInfo { get; set; }
        public IVsaItems Items { get { CheckOpen(); return items; } }
        public bool IsCompiled => pe != null;
        public Assembly Assembly { get; private set; }

        public void InitNew()
        {
            if (RootMoniker == null || Site == null)
                throw new VsaException("RootMoniker and Site must be set before InitNew.");
            open = true;
        }

        // Nothing is cached between engines.
        public void RevokeCache() { }

        public bool Compile()
        {
            CheckOpen();
            pe = pdb = null;
            Assembly = null;
            var trees = items.OfType<CodeItem>().Select(c => VisualBasicSyntaxTree.ParseText(c.SourceText ?? "", path: c.Name, encoding: Encoding.UTF8)).ToList();
            var globals = items.OfType<GlobalItem>().ToList();
            if (globals.Count > 0)
                trees.Add(VisualBasicSyntaxTree.ParseText("Public Module " + GlobalsModule + "\r\n"
                    + string.Concat(globals.Select(g => "Public " + g.Name + " As Global." + (g.TypeString ?? "System.Object") + "\r\n"))
                    + "End Module\r\n", path: GlobalsModule, encoding: Encoding.UTF8));
            var paths = new List<string>();
            foreach (var r in items.OfType<ReferenceItem>())
                AddWithDependencies(Resolve(r.AssemblyName), paths);
            AddWithDependencies(typeof(object).Assembly.Location, paths);
            AddWithDependencies(Resolve("Microsoft.VisualBasic.dll"), paths);
            var options = new VisualBasicCompilationOptions(OutputKind.DynamicallyLinkedLibrary,
                rootNamespace: RootNamespace ?? "",
                globalImports: GlobalImport.Parse("System", "Microsoft.VisualBasic"),
                optimizationLevel: GenerateDebugInfo ? OptimizationLevel.Debug : OptimizationLevel.Release);
            var compilation = VisualBasicCompilation.Create(RootNamespace + "." + Guid.NewGuid().ToString("N"), trees,
                paths.Select(p => MetadataReference.CreateFromFile(p)), options);
            using (var peStream = new MemoryStream())
            using (var pdbStream = new MemoryStream())
            {
                var result = compilation.Emit(peStream, GenerateDebugInfo ? pdbStream : null,
                    options: new EmitOptions(debugInformationFormat: DebugInformationFormat.PortablePdb));
                if (!result.Success)
                {
                    foreach (var d in result.Diagnostics.Where(d => d.Severity == DiagnosticSeverity.Error))
                        if (!Site.OnCompilerError(new VsaError { Line = d.Location.GetLineSpan().StartLinePosition.Line + 1, Description = d.GetMessage() }))
                            break;
                    return false;
                }
                pe = peStream.ToArray();
                if (GenerateDebugInfo)
                    pdb = pdbStream.ToArray();
            }
            return true;
        }

        public void Run()
        {
            CheckOpen();
            if (!IsCompiled)
                throw new VsaException("The engine is not compiled.");
            Assembly = pdb != null ? Assembly.Load(pe, pdb) : Assembly.Load(pe);
            var module = Assembly.GetType((string.IsNullOrEmpty(RootNamespace) ? "" : RootNamespace + ".") + GlobalsModule);
            foreach (var g in items.OfType<GlobalItem>())
                module.GetField(g.Name, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase).SetValue(null, Site.GetGlobalInstance(g.Name));
        }

        public void Close()
        {
            CheckOpen();
            items.Clear();
            pe = pdb = null;
            Assembly = null;
            open = false;
        }

        void CheckOpen()
        {
            if (!open)
                throw new VsaException("The engine is closed or not initialized.");
        }

        // A path is taken as it is; a simple name ("system.dll") is looked up among the loaded
        // assemblies, then in the framework directory.
        static string Resolve(string name)
        {
            if (Path.IsPathRooted(name))
                return name;
            string simple = name.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) ? name.Substring(0, name.Length - 4) : name;
            var loaded = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => !a.IsDynamic && a.Location != ""
                && string.Equals(a.GetName().Name, simple, StringComparison.OrdinalIgnoreCase));
            if (loaded != null)
                return loaded.Location;
            string dir = Path.GetDirectoryName(typeof(object).Assembly.Location);
            return Directory.GetFiles(dir, "*.dll").FirstOrDefault(f => string.Equals(Path.GetFileName(f), simple + ".dll", StringComparison.OrdinalIgnoreCase))
                ?? throw new VsaException("Assembly " + name + " not found.");
        }

        // The compiler needs the assemblies that a referenced one builds on; those loaded here are added too.
        static void AddWithDependencies(string path, List<string> paths)
        {
            if (paths.Contains(path, StringComparer.OrdinalIgnoreCase))
                return;
            paths.Add(path);
            var loaded = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => !a.IsDynamic && string.Equals(a.Location, path, StringComparison.OrdinalIgnoreCase));
            if (loaded == null)
                return;
            foreach (var dependency in loaded.GetReferencedAssemblies())
            {
                var found = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => !a.IsDynamic && a.Location != "" && a.GetName().Name == dependency.Name);
                if (found != null)
                    AddWithDependencies(found.Location, paths);
            }
        }

        class Item : IVsaItem
        {
            public string Name { get; set; }
            public VsaItemType ItemType { get; set; }
        }

        class ReferenceItem : Item, IVsaReferenceItem { public string AssemblyName { get; set; } }

        class CodeItem : Item, IVsaCodeItem { public string SourceText { get; set; } }

        class GlobalItem : Item, IVsaGlobalItem { public string TypeString { get; set; } }

        class VsaError : IVsaError
        {
            public int Line { get; set; }
            public string Description { get; set; }
        }

        class ItemList : List<IVsaItem>, IVsaItems
        {
            public IVsaItem CreateItem(string name, VsaItemType itemType, VsaItemFlag itemFlag)
            {
                if (this.Any(i => string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase)))
                    throw new VsaException("An item named " + name + " already exists.");
                Item item = itemType == VsaItemType.Reference ? new ReferenceItem()
                    : itemType == VsaItemType.Code ? new CodeItem() : (Item)new GlobalItem();
                item.Name = name;
                item.ItemType = itemType;
                Add(item);
                return item;
            }
        }
    }
}
