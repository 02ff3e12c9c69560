using System;
using System.IO;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

using FendaTor.MindPad.DataModel.Persistance;
using FendaTor.MindPad.DataModel.OrganizationHelpers;

using Borland.Delphi;
namespace FendaTor.MindPad.DataModel.Core
{
	/// <summary>
	/// Singleton class which control Models in its domain(application, other process, machine)
	/// </summary>
	public sealed partial class ModelManager : IModelManager
	{
		#region fields

		/// <summary>
		/// Models attached so far, in attach order. A base model is always attached before any
		/// model that names it.
		/// </summary>
		static private ArrayList FAttachedMdls;

		static private string FCfgFile;
		/// <summary>
		/// The attached model with no base model. Attaching another such model replaces it.
		/// </summary>
		static private Model FRoot;
		// Descriptor for all loaded models. Loaded, not attached!!!
		static private Hashtable FModelMap;
		static private string FModelsFolder;
		// This hashtable will contain all available(FrameClass is used by Model, FrameClass is available in Model) FrameClasses
		static internal Hashtable FFrameClassMap;
		// This is cache only. Do not DO like FFrameClassMap. It can't be handled properly because of FrameClass naming rule is belongs to parent frameclass
		static internal Hashtable FFrameClassCache;
		#endregion

		#region ctor(s)

		static ModelManager()
		{
			FAttachedMdls = new ArrayList();
			// Frame class names are unique ignoring case, so "Note" and "NOTE" collide in both
			// tables.
			FFrameClassMap = new Hashtable(CaseInsensitiveHashCodeProvider.Default, CaseInsensitiveComparer.Default);
			FFrameClassCache = new Hashtable(CaseInsensitiveHashCodeProvider.Default, CaseInsensitiveComparer.Default);
			FModelMap = new Hashtable();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ModelManager">ModelManager</see> class.
		/// </summary>
		/// <exception cref="System.NotSupportedException">Always</exception>
		private ModelManager()
		{
			// All members are static, so no instance is ever created.
			throw new NotSupportedException();
		}

		#endregion

		#region Internal

		/// <summary>
		/// Precondition: the base model must already be attached, or this throws
		/// DataModelIntegrityException. Attaching a model that is already attached does nothing.
		/// </summary>
		private static void AttachModel(Model mdl)
		{
			if (!ModelAttached(mdl))
			{
				Trace.WriteLine("Start attach model \"" + mdl.Identity.Name + "\"", "ModelManager");
				Model oldRoot = FRoot;
				if ((object)mdl.BaseModel != null)
				{
					Model baseMdl = FindModelByID(mdl.BaseModel);
					if (baseMdl == null)
						throw new DataModelIntegrityException("Unable to install model \"" + mdl.Identity.Name + "\".\r\n" +
							"It refers to base model \"" + mdl.BaseModel.Name+"\" which is missing.");
					if (!ModelAttached(baseMdl))
						throw new DataModelIntegrityException("Unable to install model \"" + mdl.Identity.Name + "\".\r\n" +
							"It refers to base model \"" + mdl.BaseModel.Name+"\" which is loaded but not installed yet.");
					baseMdl.ChildModels.Add(mdl);

				}
				else
					FRoot = mdl;
				Trace.WriteLine("Start resolve model \"" + mdl.Identity.Name + "\"", "ModelManager");
				// Any frame class name already registered by an attached model makes this throw, and
				// the model is then taken out of its base model or root again, so an install can be
				// retried.
				try
				{
					ResolveFrameClasses(mdl);
				}
				catch
				{
					FindModelByID(mdl.BaseModel)?.ChildModels.Remove(mdl);
					FRoot = oldRoot;
					throw;
				}
				Trace.WriteLine("Finish resolve model \"" + mdl.Identity.Name + "\"", "ModelManager");

				// The model is added only after its frame classes register, so a name clash leaves
				// it out of the attached list.
				FAttachedMdls.Add(mdl);
				Trace.WriteLine("Finish attach model \"" + mdl.Identity.Name + "\"", "ModelManager");
			}
		}

		private static object CreateConfig()
		{
			return new ModelManagerInfo(FRoot);
		}

		private static void DetachModel(Model mdl) 
		{
			UnresolveFrameClasses(mdl);
			// Runs backwards because each child's own detach removes it from this ChildModels
			// list. This model stays in FAttachedMdls until the loop ends, so the children can
			// still find it as their base.
			for (int i = mdl.ChildModels.Count - 1; i >= 0; i--)
			{
				DetachModel(mdl.ChildModels[i]);
			}
			// Remove Model from Baset Model ChildModels
			Model baseMdl = FindModelByID(mdl.BaseModel);
			baseMdl?.ChildModels.Remove(mdl);
			FAttachedMdls.Remove(mdl);
		}

		/// <summary>
		/// Walks the configuration tree depth first, so every parent is attached before its
		/// children, as AttachModel requires. Entries that are not ModelInfo are skipped.
		/// </summary>
		private static void DoLoadModel(Model baseMdl, object mdlInfo)
		{
			ModelInfo model = mdlInfo as ModelInfo;
			if (model != null)
			{
				Trace.WriteLine("Start load model \"" + model.Name + "\"", "ModelManager");
				Model mdl = OpenModel(model.FileName);
				Trace.WriteLine("Model opened. Clear frame class cache", "ModelManager");
				// Cleared before attaching, because a stale cache entry would count as a defined
				// name and make registration report a duplicate.
				FFrameClassCache.Clear();
				// Install it
				AttachModel(mdl);
				// Insert Proper model description in map
				FModelMap[model.FileName.ToLower()] = mdl;

				Trace.WriteLine("Finish load model \"" + model.Name + "\"", "ModelManager");

				for (int i = 0; i <= model.ModelInfos.Count - 1; i++)
					DoLoadModel(mdl, model.ModelInfos[i]);
			}
		}

		/// <summary>
		/// Overwrites the file in the models folder. Modified is cleared only when the commit
		/// succeeds.
		/// </summary>
		private static void DoSaveModel(Model mdl) 
		{
			IStorage stor;
			string path = Path.Combine(FModelsFolder, mdl.FileName);
			stor = new ZipStorage(path, StorageMode.Create);
			try 
			{
				stor.AddObject(mdl, "Model");
				stor.Commit();
				mdl.FModified = false;
			}
			finally
			{
				stor.Close();
			}
		}

		private static object LoadConfig()
		{
			object result = null;
			FileStream fs = new FileStream(FCfgFile, FileMode.Open);
			try
			{
				XmlSerializer xmlSer = new XmlSerializer(typeof(ModelManagerInfo));
				result = xmlSer.Deserialize(fs);
			}
			finally
			{
				fs.Close();
			}
			return result;
		}

		private static Model OpenModel(string fileName)
		{
			Trace.WriteLine("Begin OpenModel", "ModelManager");
			if (string.IsNullOrEmpty(fileName))
				throw new DataModelException("fileName could not be empty");
			Model result;
			// Models that were already read are reused, so one file gives one Model instance.
			if (FModelMap.Contains(fileName))
				result = FModelMap[fileName] as Model;
			else
			{
				string path = Path.Combine(FModelsFolder, fileName);
				result = null;
				IStorage stor = new ZipStorage(path, StorageMode.Open);
				try 
				{
					result = stor.GetObject("Model") as Model;
					// The file name is not stored in the archive, so it is set here after reading.
					result.SetFileName(fileName);
					FModelMap[fileName] = result;
					// The load's cache entries would count as defined names when the model is attached.
					FFrameClassCache.Clear();
				}
				finally
				{
					stor.Close();
				}
				Trace.WriteLine("End OpenModel", "ModelManager");
			}
			return result;
		}

		/// <summary>
		/// When a name can't be registered, the names registered before it are removed again.
		/// </summary>
		private static void ResolveFrameClasses(Model mdl) 
		{
			int i = 0;
			try
			{
				for (i = 0; i <= mdl.FrameClasses.Count - 1; i++)
				{
					RegisterFrameClass(mdl.FrameClasses[i]);
				}
				// A model installed again after its uninstall puts its classes back into their
				// ancestors' Children.
				foreach (FrameClass fc in mdl.FrameClasses)
					if (fc.Ancestor != null && !fc.Ancestor.Children.Contains(fc))
						fc.Ancestor.Children.Add(fc);
			}
			catch
			{
				while (--i >= 0)
					UnregisterFrameClass(mdl.FrameClasses[i]);
				throw;
			}
		}

		private static void UnresolveFrameClasses(Model mdl)
		{
			Trace.WriteLine("Start unresolve model " + mdl.Identity.Name, "ModelManager");
			FrameClass fc;
			for (int i = 0; i <= mdl.FrameClasses.Count - 1; i++)
			{
				fc = mdl.FrameClasses[i];
				UnregisterFrameClass(fc);
				// The class keeps its ancestor, so that installing the model again gives it back;
				// only the ancestor's Children lets go of it.
				if (fc.Ancestor != null)
					fc.Ancestor.Children.Remove(fc);
			}
			Trace.WriteLine("Finish unresolve model " + mdl.Identity.Name, "ModelManager");
		}

		internal static void RegisterFrameClass(FrameClass fc)
		{
			if (fc == null)
				throw new ArgumentNullException("fc");
			if (string.IsNullOrEmpty(fc.Name))
				throw new DataModelIntegrityException("FrameClass Name must not be empty");
			if (FrameClassNameDefined(fc.Name))
				throw new DataModelIntegrityException("Frame Class " + fc.Name + " is already exists");
			FFrameClassMap[fc.Name] = fc;
			Trace.WriteLine("FrameClass " + fc.Name + " registered", "ModelManager");
		}

		/// <summary>
		/// Follows the same name rules as the main map. Entries live only until the next model load
		/// clears the cache.
		/// </summary>
		internal static void RegisterFrameClassInCache(FrameClass fc)
		{
			if (fc == null)
				throw new ArgumentNullException("fc");
			if (string.IsNullOrEmpty(fc.Name))
				throw new DataModelIntegrityException("FrameClass Name must not be empty");
			if (FrameClassNameDefined(fc.Name))
				throw new DataModelIntegrityException("Frame Class " + fc.Name + " is already exists");
			FFrameClassCache[fc.Name] = fc;
			Trace.WriteLine("FrameClass " + fc.Name + " registered in cache", "ModelManager");
		}

		/// <summary>
		/// Removes the name from the main map only. Hashtable.Remove ignores a missing key, so a
		/// name held only in the cache stays there.
		/// </summary>
		internal static void UnregisterFrameClass(FrameClass fc)
		{
			if (fc == null)
				throw new ArgumentNullException("fc");
			if (FrameClassNameDefined(fc.Name))
			{
				FFrameClassMap.Remove(fc.Name);
				Trace.WriteLine("FrameClass " + fc.Name + " unregistered", "ModelManager");
			}
		}
		#endregion

		#region Props

		[Browsable(false)]
		public static Model RootModel  
		{
			get
			{
				return FRoot;
			}
		}

		[Browsable(false)]
		public static FrameClass RootFrameClass
		{
			get
			{
				// The root model's first frame class serves as the root frame class. This is null
				// when there is no root or it has no frame classes.
				if (RootModel != null && RootModel.FrameClasses.Count > 0)
					return RootModel.FrameClasses[0];
				else
					return null;
			}
		}

		#endregion

		#region Methods

		public static Model CreateModel(ModelIdentity baseModel)
		{
			return new Model(baseModel);
		}

		/// <summary>
		/// Checks the main map first, then the cache. Returns null when neither holds the name. A
		/// null name throws from Hashtable.
		/// </summary>
		public static FrameClass FindFrameClassByName(string name)
		{
			FrameClass fc = FFrameClassMap[name] as FrameClass;
			if (fc == null)
				fc = FFrameClassCache[name] as FrameClass;
			return fc;
		}

		/// <summary>
		/// Searches only attached models, not everything in FModelMap. It uses ModelIdentity
		/// equality, so the first attached match wins. A null id gives null.
		/// </summary>
		public static Model FindModelByID(ModelIdentity mdlId)
		{
			Model result = null;
			if ((object)mdlId != null)
			{
				IEnumerator mdls = FAttachedMdls.GetEnumerator();
				while (mdls.MoveNext())
				{
					if ((mdls.Current as Model).Identity == mdlId)
					{
						result = mdls.Current as Model;
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Determines whether FrameClass with specified name is defined in arbitrary Model
		/// </summary>
		/// <param name="name">FrameClass name</param>
		/// <returns>true if FrameClass with specified name is exists</returns>
		public static bool FrameClassNameDefined(string name)
		{
			return FFrameClassMap.Contains(name) || FFrameClassCache.Contains(name);
		}

		/// <summary>
		/// A relative path is resolved against the current directory. Models are then read from the
		/// folder that holds the configuration file.
		/// </summary>
		public static void InitModels(string cfgFile)
		{
			if (! Path.IsPathRooted(cfgFile))
				cfgFile = Path.GetFullPath(cfgFile);
			FCfgFile = cfgFile;
			FModelsFolder = Path.GetDirectoryName(cfgFile);
			Trace.WriteLine("Models folder is " + FModelsFolder, "ModelManager");
			ModelManagerInfo info = LoadConfig() as ModelManagerInfo;
			DoLoadModel(null, info.Model);
		}

		public static void InstallModel(string fileName)
		{
			// A rooted path must point into the models folder. A relative path is reduced to its
			// file name, so "Sub\Notes.ZIP" is looked up in the model map as "notes.zip" and read
			// from the models folder as "Notes.ZIP".
			if (Path.IsPathRooted(fileName) && !Borland.Vcl.SysUtils.Unit.SameFileName(FModelsFolder, Path.GetDirectoryName(fileName)))
				throw new DataModelException("Model file must be placed in folder \r\n" + FModelsFolder + "\r\n" + "in order to be installed");
			Model mdl;
			string fn = Path.GetFileName(fileName).ToLower();
			if (FModelMap.Contains(fn))
				mdl = FModelMap[fn] as Model;
			else
				mdl = OpenModel(Path.GetFileName(fileName));
			InstallModel(mdl);
		}

		public static void InstallModel(Model mdl)
		{
			if (mdl == null)
				throw new ArgumentNullException("mdl");
			// Installing an attached model again is a no-op and does not rewrite the
			// configuration.
			if (!ModelAttached(mdl))
			{
				AttachModel(mdl);
				SaveConfig();
			}
		}

		public static bool ModelAttached(Model mdl)
		{
			return FAttachedMdls.Contains(mdl);
		}

		public static void SaveConfig()
		{
			// FileMode.Create truncates any existing file. The configuration is rebuilt from the
			// root model.
			FileStream fs = new FileStream(FCfgFile, FileMode.Create);
			try 
			{
				XmlSerializer xmlSer = new XmlSerializer(typeof(ModelManagerInfo));
				xmlSer.Serialize(fs, CreateConfig());
			}
			finally
			{
				fs.Close();
			}			
		}

		/// <summary>
		/// Store Model into file.
		/// </summary>
		/// <param name="mdl">Model to store.</param>
		/// <remarks>
		/// Model must have name assigned.
		/// Use <see cref="SaveModelAs">SaveModelAs</see> method to save new model first.
		/// </remarks>
		public static void SaveModel(Model mdl) 
		{
			if (mdl == null)
				throw new ArgumentNullException("mdl");
			if (string.IsNullOrEmpty(mdl.FileName))
				throw new DataModelException("Model File name is not specified. Use ModelManager.SaveAs");
			DoSaveModel(mdl);
			// The configuration is rewritten only for attached models.
			if (ModelAttached(mdl))
				SaveConfig();
		}

		/// <summary>
		/// Save Model under given file name.
		/// </summary>
		/// <param name="fileName">file name without path otherwise application <i>Models</i> folder is used</param>
		/// <param name="mdl">Model to store.</param>
		/// <remarks>
		/// If Model is already attached then you can save it only under file located in <i>Models</i> folder
		/// otherwise use <see ref="UnInstallModel">ModelManager.UnistallModel</see> before.
		/// </remarks>
		public static void SaveModelAs(Model mdl, [In]string fileName) 
		{
			bool sameFolder = string.IsNullOrEmpty(Path.GetDirectoryName(fileName)) ||
				Borland.Vcl.SysUtils.Unit.SameFileName(FModelsFolder, Path.GetDirectoryName(fileName));
			if (ModelAttached(mdl) && (!sameFolder))
				throw new DataModelIntegrityException("Can't save Model " + mdl.Identity.Name + " to folder other than application Model folder because it is installed.\r\n" +
					"Uninstall Model first.");
			string oldFName = mdl.FileName;
			string newFName = Path.GetFileName(fileName);
			if (!string.IsNullOrEmpty(oldFName) && FModelMap.Contains(oldFName))
				FModelMap.Remove(oldFName);
			// The model is re-keyed under its lower-cased new name before writing, so later
			// lookups by that name find it.
			mdl.SetFileName(newFName);
			FModelMap[newFName.ToLower()] = mdl;
			DoSaveModel(mdl);
			if (ModelAttached(mdl))
				SaveConfig();
		}

		/// <summary>
		/// Uninstall Model from application context.
		/// </summary>
		/// <param name="mdl">Model to uninstall</param>
		/// <remarks>
		/// After Model is uninstalled all it's <see cref="FrameClass">FrameClasses</see> becomes no longer
		/// available in application context and can't be used to instatiate <see cref="Frame"/>
		/// Model file is not removed physically from <i>Models</i> folder in this case.
		/// </remarks>
		public static void UninstallModel(Model mdl)
		{
			if (mdl == null)
				throw new ArgumentNullException("mdl");
			if (!ModelAttached(mdl))
				throw new DataModelIntegrityException("Model \"" + mdl.Identity.Name + "\" is not installed");
			// Detaching also detaches every child model and unregisters their frame classes.
			DetachModel(mdl);
			if (object.Equals(RootModel, mdl)) 
				FRoot = null;
			SaveConfig();
		}

		#endregion

		[Browsable(false)]
		public static string ConfigFile  
		{
			get
			{
				return FCfgFile;
			}
		}
	}
}
