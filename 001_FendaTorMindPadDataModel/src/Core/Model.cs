/*
 * Holds a model's frame classes, its optional base model identity, its own identity, its file name
 * and a modified flag. AddFrameClass and RemoveFrameClass consult ModelManager: only while the
 * model is attached are names checked against, registered in and unregistered from the manager's
 * global map. Serialization writes ID, BaseModel, ModelId and FrameClasses; the deserialization
 * constructor reads those back and starts ChildModels empty, and ModelManager fills it when
 * derived models are attached. GetIdentity reads the "Model" entry of a zip storage just to return
 * a copy of its identity.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using FendaTor.MindPad.DataModel.Persistance;
using FendaTor.MindPad.DataModel.Types;

using Borland.Delphi;
namespace FendaTor.MindPad.DataModel.Core
{
	[Serializable()]
	public sealed partial class Model : CoreBase, IModel, ISerializable
	{
		#region Fields

		/// <summary>
		/// Identity of the model this one derives from, or null for a model with no base; when set,
		/// AddFrameClass refuses a null ancestor.
		/// </summary>
		private ModelIdentity FBaseModel;
		/// <summary>
		/// Not serialized; the deserialization constructor starts it empty.
		/// </summary>
		private ModelCollection FChildModels;
		private string FFileName;
		private FrameClassCollection FFrameClasses;
		private ModelIdentity FIdentity;
		// Storable properties manipulated inside library code
		internal bool FModified;

		#endregion

		#region Methods(Internal)

		/// <summary>
		/// ModelManager passes the bare file name here after opening a model or before saving it
		/// under a new name.
		/// </summary>
		internal void SetFileName([In]string fname)
		{
			FFileName = fname;
		}

		private void _Initialize()
		{
			// The third argument is the collection's AllowDuplicateNames flag, set to false here.
			FFrameClasses = new FrameClassCollection(this, typeof(FrameClass), false);
			FChildModels = new ModelCollection();
			// Cloned so that setting Author, Name and the like on this model's identity doesn't
			// change the shared Empty instance.
			FIdentity = ModelIdentity.Empty.Clone() as ModelIdentity;
		}
		#endregion

		#region Ctor

		internal Model(ModelIdentity baseModel) : this()
		{
			FBaseModel = baseModel;
			// A model made through ModelManager.CreateModel has never been saved, so it starts as
			// modified.
			FModified = true;
		}

		/// <summary>
		/// This constructor doesn't call _Initialize, so each field is set here; the file name
		/// isn't stored, and OpenModel sets it after loading.
		/// </summary>
		protected internal Model(SerializationInfo info, StreamingContext context)
		{
			FId = (Guid) info.GetValue("ID", typeof (Guid));
			FBaseModel = (ModelIdentity) info.GetValue("BaseModel", typeof (ModelIdentity));
			FIdentity = (ModelIdentity) info.GetValue("ModelId", typeof (ModelIdentity));
			FFrameClasses = (FrameClassCollection) info.GetValue("FrameClasses", typeof (FrameClassCollection));
			FChildModels = new ModelCollection();
		}

		public Model()
		{
			_Initialize();
		}
		#endregion

		#region Methods

		public AttributeDef AddAttributeDef(FrameClass Owner, string Name, IAttributeTypeDef AttrTypeDef)
		{
			if (Owner == null)
				throw new ArgumentNullException("FrameClass");

			// Name and type aren't checked here; the new definition is appended to the owner's
			// AttributeDefs.
			AttributeDef Result;
			Result = new AttributeDef(Name, AttrTypeDef);
			Owner.AttributeDefs.Add(Result);
			FModified = true;
			return Result;
		}

		public FrameClass AddFrameClass([In]string Name, FrameClass ancestorFrameClass)
		{
			if ((object)FBaseModel != null && ancestorFrameClass == null)
				throw new DataModelIntegrityException("Ancestor FrameClass must be specified");
			if (ModelManager.ModelAttached(this) && ModelManager.FrameClassNameDefined(Name))
				throw new DataModelIntegrityException("FrameClass " + Name + " is already exists");
			FrameClass result = new FrameClass(Name, ancestorFrameClass);
			// Register FrameClass only if Model is attached
			if (ModelManager.ModelAttached(this))
				ModelManager.RegisterFrameClass(result);
			// Add FrameClass to FrameClasses collection after registration to avoid duplicate names
			FFrameClasses.Add(result);
			// Set after adding so that fc.Model returns this model, which RemoveFrameClass checks.
			result.FModel = this;
			FModified = true;
			return result;
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("ID", FId);
			info.AddValue("BaseModel", FBaseModel, typeof(ModelIdentity));
			info.AddValue("ModelId", FIdentity, typeof(ModelIdentity));
			info.AddValue("FrameClasses", FFrameClasses, typeof(FrameClassCollection));
		}

		public void RemoveFrameClass(FrameClass fc)
		{
			if (fc == null)
				throw new ArgumentNullException("fc");
			if (!object.Equals(fc.Model, this))
				throw new DataModelIntegrityException("FrameClass " + fc.Name + " belong to another Model");
			if (fc.Ancestor != null)
				fc.Ancestor.Children.Remove(fc);
			FFrameClasses.Remove(fc);
			if (ModelManager.ModelAttached(this))
				ModelManager.UnregisterFrameClass(fc);
			// Derived frame classes are removed as well, including those owned by other models. One
			// that no model owns is only taken out of Children.
			while (fc.Children.Count > 0)
			{
				// Children[0] is taken each time; the recursive call removes that child from its
				// Ancestor's Children, which shrinks this list when that ancestor is fc.
				Model mdl = fc.Children[0].Model;
				if (mdl != null)
					mdl.RemoveFrameClass(fc.Children[0]);
				else
					fc.Children.Remove(fc.Children[0]);
			}
			FModified = true;
		}

		/// <summary>
		/// Extract ModelIdentity information from file containing Model.
		/// </summary>
		/// <param name="fileName">File name to extract Identity from.</param>
		/// <returns>ModelIdentity extracted from fileName</returns>
		public static ModelIdentity GetIdentity(string fileName) 
		{
			ModelIdentity result = null;
			// The storage is closed in finally even when reading fails.
			IStorage stor = new ZipStorage(fileName, StorageMode.Open);
			try
			{
				Model mdl = stor.GetObject("Model") as Model;
				result = mdl.Identity.Clone() as ModelIdentity;
			}
			catch (Exception E)
			{
				// Any failure is wrapped, including the NullReferenceException when the "Model"
				// entry isn't a Model.
				throw new DataModelException("Model \"" + fileName + "\" corrupted", E);
			}
			finally
			{
				stor.Close();
			}
			return result;
		}
		#endregion

		#region Props

		public ModelIdentity BaseModel
		{
			get
			{
				return FBaseModel;
			}
		}

		[Browsable(false)]
		public ModelCollection ChildModels  
		{
			get
			{
				return FChildModels;
			}
		}

		public FrameClassCollection FrameClasses
		{
			get
			{
				return FFrameClasses;
			}
		}

		[Browsable(false)]
		public string FileName  
		{
			get
			{
				return FFileName;
			}
		}

		public ModelIdentity Identity
		{
			get
			{
				return FIdentity;
			}
			set
			{
				FIdentity = value;
			}
		}

		[Browsable(false)]
		public bool Modified  
		{
			get
			{
				return FModified;
			}
			set
			{
				FModified = value;
			}
		}

		/// <summary>
		/// Hides the base Id with a read-only property.
		/// </summary>
		public new Guid Id
		{
			get
			{
				return base.Id;
			}
		}
		#endregion
	}
}
