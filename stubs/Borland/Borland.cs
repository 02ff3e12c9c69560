// Stand-in for the Delphi for .NET runtime (Borland.Delphi, Borland.Delphi.System, Borland.Vcl.*),
// which no package registry serves. It holds only the members that MindPad's three parts call,
// written from their call sites; the unit classes that are only imported are empty.
using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Borland.Delphi
{
  public static class Unit { }
}

namespace Borland.VclRtl
{
  public static class Unit { }
}

namespace Borland.Delphi.System
{
  public static class Unit
  {
    public static string CmdLine() => Environment.CommandLine;

    /// <summary>Resource-string lookup: the text stored under the key in the resources of the
    /// type's assembly, or "" when the assembly holds none.</summary>
    public static string __n1ed976cf218efd4876055e6d(Type unitType, string key)
    {
      Assembly asm = unitType.Assembly;
      foreach (string name in asm.GetManifestResourceNames())
      {
        if (!name.EndsWith(".resources")) continue;
        using (var set = new ResourceSet(asm.GetManifestResourceStream(name)))
        {
          string text = set.GetString(key);
          if (text != null) return text;
        }
      }
      return "";
    }

    /// <summary>String comparison: 0 when equal; null equals "".</summary>
    public static int __n5c13c701d68c16d38d30a747(string s1, string s2)
      => string.CompareOrdinal(s1 ?? "", s2 ?? "");
  }

  [AttributeUsage(AttributeTargets.Field)]
  public sealed class TResourceKeyStringAttribute : Attribute { }

  /// <summary>A Delphi metaclass: a class reference that converts to and from System.Type.</summary>
  public class TClass
  {
    public readonly Type InstanceType;
    public TClass(Type type) { InstanceType = type; }
    public static implicit operator Type(TClass c) => c?.InstanceType;
    public static implicit operator TClass(Type t) => t == null ? null : new TClass(t);
  }

  /// <summary>Base of the metaclasses that the compiler emits for classes.</summary>
  public class __na21253d601aa31a4612b438b
  {
    protected RuntimeTypeHandle FInstanceTypeHandle;
    protected static __na21253d601aa31a4612b438b zr, zs, zt, zu, zv;
  }

  public struct LongBool
  {
    private int value;
    public static explicit operator LongBool(int v) => new LongBool { value = v };
  }

  /// <summary>TObject's methods for any .NET object.</summary>
  public static class TObjectHelper
  {
    public static void Free(object self) => (self as IDisposable)?.Dispose();
    public static TClass ClassType(object self) => self.GetType();
    public static string ClassName(TClass self) => self.InstanceType.Name;
    public static bool ClassNameIs(TClass self, string name)
      => string.Equals(self.InstanceType.Name, name, StringComparison.OrdinalIgnoreCase);
    public static TClass ClassParent(TClass self) => self.InstanceType.BaseType;
    public static Type ClassInfo(TClass self) => self.InstanceType;
    public static bool InheritsFrom(TClass self, TClass aClass) => aClass.InstanceType.IsAssignableFrom(self.InstanceType);
    public static MemberInfo MethodAddress(TClass self, string name)
      => self.InstanceType.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.IgnoreCase);
    public static string MethodName(TClass self, MemberInfo code) => code?.Name;
    public static object FieldAddress(object self, string name)
      => self.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase)?.GetValue(self);
    /// <summary>Message dispatch: no message handlers exist in .NET classes, so nothing is called.</summary>
    public static void Dispatch(object self, ref object message) { }
  }
}

namespace Borland.Vcl.Classes { public static class Unit { } }
namespace Borland.Vcl.Controls { public static class Unit { } }
namespace Borland.Vcl.Exceptions { public static class Unit { } }
namespace Borland.Vcl.Forms { public static class Unit { } }
namespace Borland.Vcl.Graphics { public static class Unit { } }
namespace Borland.Vcl.Messages { public static class Unit { } }
namespace Borland.Vcl.StdCtrls { public static class Unit { } }
namespace Borland.Vcl.Variants { public static class Unit { } }
namespace Borland.Vcl.Withs { public static class Unit { } }

namespace Borland.Vcl.SysUtils
{
  public static class Unit
  {
    /// <summary>True when both names point at the same file or folder, ignoring case.</summary>
    public static bool SameFileName(string s1, string s2)
    {
      if (string.IsNullOrEmpty(s1) || string.IsNullOrEmpty(s2))
        return string.IsNullOrEmpty(s1) && string.IsNullOrEmpty(s2);
      char[] seps = { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
      return string.Equals(Path.GetFullPath(s1).TrimEnd(seps), Path.GetFullPath(s2).TrimEnd(seps), StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>The drive and folder part of a file name, with its trailing separator.</summary>
    public static string ExtractFilePath(string fileName)
      => fileName.Substring(0, fileName.LastIndexOfAny(new[] { '\\', '/', ':' }) + 1);
  }
}

namespace Borland.Vcl.Dialogs
{
  public static class Unit
  {
    /// <summary>A modal prompt for one line of text; false when cancelled.</summary>
    public static bool InputQuery(string caption, string prompt, ref string value)
    {
      using (var form = new Form { Text = caption, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, StartPosition = FormStartPosition.CenterScreen, ClientSize = new System.Drawing.Size(320, 100), ShowInTaskbar = false })
      {
        var label = new Label { Text = prompt, Left = 8, Top = 8, Width = 304 };
        var box = new TextBox { Text = value, Left = 8, Top = 32, Width = 304 };
        var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 156, Top = 66 };
        var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 237, Top = 66 };
        form.Controls.AddRange(new Control[] { label, box, ok, cancel });
        form.AcceptButton = ok;
        form.CancelButton = cancel;
        if (form.ShowDialog() != DialogResult.OK) return false;
        value = box.Text;
        return true;
      }
    }
  }
}

namespace Borland.Vcl.ShellAPI
{
  public static class Unit
  {
    /// <summary>Opens the file or address with the desktop's handler; failures are ignored.</summary>
    public static int ShellExecute(int hWnd, string operation, string file, string parameters, string directory, int showCmd)
    {
      try
      {
        if (Environment.OSVersion.Platform == PlatformID.Unix)
          System.Diagnostics.Process.Start("xdg-open", "\"" + file + "\"");
        else
          System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(file, parameters) { UseShellExecute = true, Verb = operation });
        return 33;
      }
      catch (Exception)
      {
        return 0;
      }
    }
  }
}

namespace Borland.Vcl.Windows
{
  public struct tagSCROLLINFO
  {
    public uint cbSize;
    public uint fMask;
    public int nMin;
    public int nMax;
    public uint nPage;
    public int nPos;
  }

  public static class Unit
  {
    public const uint HKEY_CURRENT_USER = 0x80000001;

    /// <summary>Stands in for the Win32 call, which this platform lacks: no native scroll bar
    /// exists to update, so it only answers the position.</summary>
    public static int SetScrollInfo(uint hWnd, int bar, ref tagSCROLLINFO info, Borland.Delphi.System.LongBool redraw)
      => info.nPos;
  }
}

namespace Borland.Vcl.Registry
{
  public static class Unit { }

  /// <summary>Registry access over Microsoft.Win32.Registry.</summary>
  public class TRegistry
  {
    private RegistryKey currentKey;
    public uint RootKey { get; set; } = Borland.Vcl.Windows.Unit.HKEY_CURRENT_USER;

    public bool OpenKey(string key, bool canCreate)
    {
      CloseKey();
      RegistryKey root = RootKey == Borland.Vcl.Windows.Unit.HKEY_CURRENT_USER ? Microsoft.Win32.Registry.CurrentUser : Microsoft.Win32.Registry.LocalMachine;
      key = (key ?? "").TrimStart('\\');
      currentKey = key.Length == 0 ? root : canCreate ? root.CreateSubKey(key) : root.OpenSubKey(key, true);
      return currentKey != null;
    }

    public void WriteString(string name, string value) => currentKey.SetValue(name, value);

    private void CloseKey()
    {
      currentKey?.Close();
      currentKey = null;
    }

    public void Free() => CloseKey();
  }
}
