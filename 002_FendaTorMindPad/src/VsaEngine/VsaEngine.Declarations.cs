namespace FendaTor.MindPad.VsaEngine
{
    using System;
    using System.Security.Permissions;
    using System.Security.Cryptography;
    using System.CodeDom.Compiler;
    using System.Reflection.Emit;
    using Microsoft.Vsa;
    using Microsoft.VisualBasic.Vsa;

    using Borland.Delphi;
    using Borland.Delphi.System;
    /// <summary>
    /// Represents a Vsa compiler that takes arbitrary object, gives him a name,
    /// and makes that object accessible via script code.
    /// </summary>
    public partial class VsaEngine : IVsaSite, IDisposable
    {
    }
    /// <summary>
    /// Represents VsaEngineException
    /// </summary>
    public partial class VsaEngineException : Exception
    {
    }
    /// <summary>
    /// Represents VsaCompileException
    /// </summary>
    public partial class VsaCompileException : VsaEngineException
    {
    }
    /// <summary>
    /// Represents VsaRuntimeException
    /// </summary>
    public partial class VsaRuntimeException : VsaEngineException
    {
    }
}
