using System;
using FendaTor.MindPad.DataModel.Persistance;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace FendaTor.MindPad.DataModel.Scripting {	
	/// <summary>
	/// The main access point to all Object inside MindPad
	/// implements IMindPadApplication interface
	/// </summary>
	[Guid("DFE25240-2ADA-4698-9FBE-1E809C356685")]
	[ProgId("MindPad.Application")]
	public sealed partial class MindPadApplication :IMindPadApplication {

		public Core.FrameClass get_FrameClasses(string Name){
			return Core.ModelManager.FindFrameClassByName(Name);
		}		

		/// <summary>
		/// Every read builds a new ProjectManager, so two reads return two separate instances.
		/// </summary>
		public Core.ProjectManager ProjectManager{
			get { return new Core.ProjectManager();}
			// set-Property does not make any sense!
		}


		/// <summary>
		/// COM creation through the ProgId needs this public parameterless constructor.
		/// </summary>
		public MindPadApplication() {
			Trace.WriteLine("Initialize","MindPadApplication");
		}
	}
}
