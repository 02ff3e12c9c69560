/*
 * Declares a disposable script engine. Callers register type info, named objects and code, then
 * drive it through Init, Reset, Run and Stop, while IsRunning reports its state.
 */
namespace FendaTor.MindPad.Gui.ScriptEngines
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;

    /// <summary>
    /// Represents a ScriptEngine
    /// </summary>
    [GuidAttribute("97A15FA3-51A0-41E8-AF1B-04D451D24554")]
    public interface IScriptEngine : IDisposable
    {
        /// <summary>
        /// Browsable(false) keeps Visible and IsRunning off PropertyGrid displays.
        /// </summary>
        [Browsable(false)]
        bool Visible
        {
            get;
            [param: In]
            set;
        }
        [Browsable(false)]
        bool IsRunning
        {
            get;
        }
        void AddTypeInfo(string TypeId,
                         string Version);
        void AddObject(string prefix,
                       object obj);
        void AddCode(string code);
        void Init();
        void Reset();
        void Run();
        void Stop();
    }

}
