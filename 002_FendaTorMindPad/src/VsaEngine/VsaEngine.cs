/*
 * Compiles and runs a Visual Basic script text in a single pass inside the constructor, through
 * the Microsoft.Vsa engine. Before Compile it registers references, a code item named Script and a
 * global named Application of type MindPadApplication. After a successful compile it runs the
 * engine and FireMain invokes the script's static Main by reflection. The class is also the
 * engine's IVsaSite: compiler messages build up in FCompileErrors, and a new MindPadApplication is
 * handed out whenever a global or event source is requested. Failures reach the caller as
 * VsaCompileException carrying the collected messages, or as VsaRuntimeException, and the engine
 * is closed in every case.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Vsa;

using FendaTor.MindPad.DataModel.Scripting;

namespace FendaTor.MindPad.VsaEngine
{
    /// <summary>
    /// Summary description for VsaEngine.
    /// </summary>
    public partial class VsaEngine : IVsaSite, IDisposable
    {
        /// <summary>
        /// Each compiler message is appended after a CRLF, so non-empty text begins with a line
        /// break.
        /// </summary>
        private string FCompileErrors = "";
        /// <summary>
        /// Only set while the constructor runs; it is null from then on.
        /// </summary>
        private IVsaEngine FEngine;
        private IVsaItems FItems;

        public VsaEngine(string scriptText)
        {
            // Create engine
            FEngine = new Microsoft.VisualBasic.Vsa.VsaEngine();
            FEngine.RootMoniker = "mindpad://script/";
            // The site receives the OnCompilerError and GetGlobalInstance callbacks, so it is
            // attached before InitNew and Compile.
            FEngine.Site = this;
            FEngine.InitNew();
            FEngine.RevokeCache();
            // Together with the code item name Script, this namespace gives the type name
            // MindPadScript.Script that FireMain looks up. Renaming either one breaks that lookup.
            FEngine.RootNamespace = "MindPadScript";
            FEngine.GenerateDebugInfo = false;
            // Cached for the Add* helpers, which rely on it being set here, after InitNew.
            FItems = FEngine.Items;
            try
            {
                try
                {
                    AddReferences();
                    AddCode(scriptText);
                    AddGlobals();
                    // Compile
                    FEngine.Compile();
                    // When compilation fails, OnCompilerError has already filled FCompileErrors,
                    // so the exception carries every message.
                    if (FEngine.IsCompiled)
                    {
                        FEngine.Run();
                        FireMain();
                    }
                    else
                        throw new VsaCompileException(FCompileErrors);
                }
                catch (VsaCompileException)
                {
                    // Rethrown as is, so the general handler below cannot rewrap compile failures
                    // as runtime failures.
                    throw;
                }
                catch (Exception e)
                {
					// Every other exception ends up here, including VsaEngineException from the
					// Add* helpers and FireMain. For example, a failure in AddCode carries a
					// VsaException inner, so the new VsaRuntimeException takes that inner message.
					// A script exception arrives from Main.Invoke wrapped in an outer exception
					// and is unwrapped the same way. "Module Script not found." has no inner and
					// keeps its own message.
					if (e.InnerException != null)
						throw new VsaRuntimeException(e.InnerException.Message, e.InnerException);
					else 
                        throw new VsaRuntimeException(e.Message, e);
                }
            }
            finally
            {
                // The engine is closed after a single run, and let go so that Dispose does not
                // close it again; CompileErrors stays readable afterwards.
                FEngine.Close();
                FEngine = null;
            }
        }

        private void AddReferences()
        {
            try
            {
                IVsaReferenceItem ref_;
                // Add some default references
                ref_ = FItems.CreateItem("mscorlib.dll", VsaItemType.Reference, VsaItemFlag.None) as IVsaReferenceItem;
                ref_.AssemblyName = "mscorlib.dll";
                ref_ = FItems.CreateItem("system.dll", VsaItemType.Reference, VsaItemFlag.None) as IVsaReferenceItem;
                ref_.AssemblyName = "system.dll";
                ref_ = FItems.CreateItem("System.Windows.Forms.dll", VsaItemType.Reference, VsaItemFlag.None) as IVsaReferenceItem;
                ref_.AssemblyName = "system.windows.forms.dll";
                ref_ = FItems.CreateItem("System.drawing.dll", VsaItemType.Reference, VsaItemFlag.None) as IVsaReferenceItem;
                ref_.AssemblyName = "system.drawing.dll";
                // Add app scripting assembly
                AddReference(typeof(MindPadApplication).Assembly);
            }
            catch (VsaException e)
            {
                // Debug
                Trace.WriteLine("VsaEngine.AddReferences exception: " + e.Message);
                // Debug
                throw new VsaEngineException("Error adding referencies.", e);
            }
        }

        /// <summary>
        /// Registers an assembly by its full Location path under its simple name. This lets the
        /// script compile against the application's own types. Nothing happens when FItems is null.
        /// </summary>
        private void AddReference(Assembly assembly)
        {
            if (FItems != null)
            {
                IVsaReferenceItem ref_ = FItems.CreateItem(assembly.GetName().Name, VsaItemType.Reference, VsaItemFlag.None) as IVsaReferenceItem;
                ref_.AssemblyName = assembly.Location;
            }
        }

        private void AddCode(string scriptText)
        {
            try
            {
                IVsaCodeItem codeItem = FItems.CreateItem("Script", VsaItemType.Code, VsaItemFlag.None) as IVsaCodeItem;
                // The script source is stored under the name Script, which fixes the module type
                // name MindPadScript.Script.
                codeItem.SourceText = scriptText;
            }
            catch (VsaException e)
            {
                // Debug
                Trace.WriteLine("VsaEngine.AddCode: VsaException");
                // Debug
                throw new VsaEngineException("Error adding code.", e);
            }
        }

        private void AddGlobals()
        {
            try
            {
                // Exposes a MindPadApplication to the script under the name Application. The type
                // must resolve from the assembly added in AddReferences, so that step has to come
                // first. The object itself comes from GetGlobalInstance.
                IVsaGlobalItem globalItem = FItems.CreateItem("Application", VsaItemType.AppGlobal, VsaItemFlag.None) as IVsaGlobalItem;
                globalItem.TypeString = "FendaTor.MindPad.DataModel.Scripting.MindPadApplication";
            }
            catch (VsaException e)
            {
                // Debug
                Trace.WriteLine("VsaEngine.AddCode: AddGlobals");
                // Debug
                throw new VsaEngineException("Error adding global items.", e);
            }
        }

        private void FireMain()
        {
            // The constructor calls this after Run and before its finally clears FEngine, so the
            // compiled assembly is still available here.
            if ((FEngine != null) && (FEngine.Assembly != null))
            {
                Assembly EngineAssembly = FEngine.Assembly;
                Type Script = EngineAssembly.GetType("MindPadScript.Script");
                if (Script == null)
                    throw new VsaEngineException("Module Script not found.");
                // The lookup ignores case, matching Visual Basic, and requires a public static
                // Main. It is invoked with no instance and no arguments.
                MethodInfo Main = Script.GetMethod("Main", BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Static);
                if (Main != null)
                    Main.Invoke(null, null);
                else
                    throw new VsaEngineException("Sub Main() is not found in Module Script");
            }
        }

        private byte[] ReadFile(string fileName)
        {
            FileStream F;
            byte[] bytes = new byte[0];
            F = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            try
            {
                // Allocates a buffer the size of the file and fills it with one Read call; the
                // stream is closed even if reading fails.
                bytes = new byte[(int)F.Length];
                // Read file in memory
                F.Read(bytes, 0, (int)F.Length);
            }
            finally
            {
                // Close file
                F.Close();
            }
            return bytes;

        }

        private void WriteFile(byte[] bytes, string fileName)
        {
            FileStream F;
            // FileMode.Create replaces an existing file of the same name.
            F = new FileStream(fileName, FileMode.Create);
            try
            {
                F.Write(bytes, 0, bytes.Length);
            }
            finally
            {
                // Close file
                F.Close();
            }
        }

        void IVsaSite.GetCompiledState(out byte[] pe, out byte[] debugInfo)
        {
            // Debug
            Trace.WriteLine("VsaEngine.GetCompiledState");
            // Both names are relative, so they resolve against the process's current directory.
            pe = ReadFile("VBAssembly.dll");
            debugInfo = ReadFile("VBAssembly.pdb");
        }

        object IVsaSite.GetEventSourceInstance(string itemName, string eventSourceName)
        {
            // Debug
            Trace.WriteLine("VsaEngine.GetEventSourceInstance: " + itemName + ", " + eventSourceName);
            // Each call returns a new object, so event source and global do not share one
            // MindPadApplication instance.
            return new MindPadApplication();
        }

        object IVsaSite.GetGlobalInstance(string name)
        {
            // Debug
            Trace.WriteLine("VsaEngine.GetGlobalInstance: " + name);
            return new MindPadApplication();
        }

        void IVsaSite.Notify(string notify, object info)
        {
            // Debug
            Trace.WriteLine("VsaEngine.Notify: " + notify + ":" + info.ToString());
        }

        bool IVsaSite.OnCompilerError(IVsaError error)
        {
            string s = $"Line {error.Line}: {error.Description}";
            // Debug
            Trace.WriteLine("VsaEngine.OnCompilerError :" + s);
            // Collect errors
            FCompileErrors += "\r\n" + s;
            // Returning true asks the engine to keep reporting further errors, so FCompileErrors
            // can hold more than one.
            return true;
        }

        /// <summary>
        /// Writes each item's type and name to the trace output; does nothing when Items is null.
        /// </summary>
        private static void DumpItems(IVsaItems Items)
        {
            int I;
            int stop;
            if (Items != null)
            {
                // Debug
                Trace.WriteLine("Begin VsaEngine.DumpItems");
                stop = Items.Count - 1;
                for (I = 0; I <= stop; I++)
                {
                    var itemI = Items[I];
                    Trace.WriteLine(itemI.ItemType + ":" + itemI.Name);
                }
                // Debug
                Trace.WriteLine("End VsaEngine.DumpItems");
            }
        }

		public virtual void Dispose()
		{
			// The constructor has already closed the engine and set FEngine to null, so normally
			// this only sets the flag. The guard makes repeated calls harmless.
			if (!Disposed_)
			{
				if (FEngine != null)
				{
					FEngine.Close();
					FEngine = null;
				}
				Disposed_ = true;
			}
		}

		#region Properties

        /// <summary>
        /// Gets a string containing compilation errors
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string CompileErrors => FCompileErrors;

        #endregion

		#region Delphi runtime library support

		protected internal bool Disposed_;


		/// <summary>
		/// These members forward to TObjectHelper, passing this instance or the given Type.
		/// </summary>
		public void Free() => Borland.Delphi.System.TObjectHelper.Free(this);
		
		public Type ClassType() => Borland.Delphi.System.TObjectHelper.ClassType(this);
		
		public static string ClassName(Type Self) => Borland.Delphi.System.TObjectHelper.ClassName(Self);
		
		public static bool ClassNameIs(Type Self, [In()] string Name)
			=> Borland.Delphi.System.TObjectHelper.ClassNameIs(Self, Name);
		
		public static Type ClassParent(Type Self)
			=> Borland.Delphi.System.TObjectHelper.ClassParent(Self);
		
		public static Type ClassInfo(Type Self) => Borland.Delphi.System.TObjectHelper.ClassInfo(Self);
		
		public static bool InheritsFrom(Type Self, Type AClass)
			=> Borland.Delphi.System.TObjectHelper.InheritsFrom(Self, AClass);
		
		public static MemberInfo MethodAddress(Type Self, [In()] string AName)
			=> Borland.Delphi.System.TObjectHelper.MethodAddress(Self, AName);
		
		public static string MethodName(Type Self, MemberInfo ACode)
			=> Borland.Delphi.System.TObjectHelper.MethodName(Self, ACode);
		
		public object FieldAddress([In()] string AName)
			=> Borland.Delphi.System.TObjectHelper.FieldAddress(this, AName);
		
		public void Dispatch(ref object Message) 
			=> Borland.Delphi.System.TObjectHelper.Dispatch(this, ref Message);

		#endregion
	}

	/// <summary>
	/// Summary description for VsaEngineException.
	/// </summary>
	public partial class VsaEngineException : Exception
	{
		/// <summary>
		/// Common base for this engine's failures; catching it covers both compile and runtime
		/// errors.
		/// </summary>
		public VsaEngineException()
			: base() { }

		public VsaEngineException(string message)
			: base(message) { }

		public VsaEngineException(string message, Exception innerException)
			: base(message, innerException) {}
	}

	/// <summary>
	/// Summary description for VsaCompileException
	/// </summary>
	public partial class VsaCompileException : VsaEngineException
	{
		public VsaCompileException()
			: base() { }

		/// <summary>
		/// Used with the collected FCompileErrors text as the message.
		/// </summary>
		public VsaCompileException(string message)
			: base(message) { }

		public VsaCompileException(string message, Exception innerException)
			: base(message, innerException) { }
	}

	/// <summary>
	/// Summary description for VsaRuntimeException
	/// </summary>
	public partial class VsaRuntimeException : VsaEngineException
	{
		public VsaRuntimeException()
			: base() { }

		/// <summary>
		/// Used for failures after compilation; the message comes from the inner exception when
		/// there is one.
		/// </summary>
		public VsaRuntimeException(string message)
			: base(message) { }

		public VsaRuntimeException(string message, Exception innerException)
			: base(message, innerException) { }
	}
}
