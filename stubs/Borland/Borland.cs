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

    /// <summary>Stands in for the Win32 call, as this platform draws no native scroll bars: the bar
    /// (0 horizontal, 1 vertical) is a ScrollBar docked in the window that the handle names, set
    /// from the fields that fMask names (SIF_RANGE 1, SIF_PAGE 2, SIF_POS 4; with
    /// SIF_DISABLENOSCROLL 8 a bar whose page covers the range is disabled instead of hidden).
    /// Answers the position, kept within the range less the page.</summary>
    public static int SetScrollInfo(uint hWnd, int bar, ref tagSCROLLINFO info, Borland.Delphi.System.LongBool redraw)
    {
      Control window = Control.FromHandle((IntPtr)hWnd);
      if (window == null)
        return 0;
      string name = bar == 0 ? "SB_HORZ" : "SB_VERT";
      Control host = window.Controls[name] ?? AddScrollBar(window, bar, name);
      ScrollBar sb = (ScrollBar)host.Controls[0];
      if ((info.fMask & 1) != 0)
      {
        sb.Maximum = info.nMax;
        sb.Minimum = info.nMin;
      }
      if ((info.fMask & 2) != 0)
        sb.LargeChange = (int)info.nPage;
      int pos = (info.fMask & 4) != 0 ? info.nPos : sb.Value;
      sb.Value = Math.Max(sb.Minimum, Math.Min(pos, sb.Maximum - Math.Max(sb.LargeChange - 1, 0)));
      if ((info.fMask & 3) != 0)
      {
        sb.Enabled = sb.LargeChange <= sb.Maximum - sb.Minimum;
        host.Visible = sb.Enabled || (info.fMask & 8) != 0;
      }
      return sb.Value;
    }

    // The user's scrolling reaches the window's WndProc as WM_HSCROLL / WM_VSCROLL, with the SB_ code
    // (ScrollEventType has the same values) in the low word of wParam and the position in the high
    // word; the bar then shows the position that the window set. Like a native bar it leaves the focus
    // with the window. It sits in a plain host, which takes the messages that the ScrollBar itself
    // sends its parent without the position; the host is out of the tab order, so the window does not
    // hand it the focus.
    private static Control AddScrollBar(Control window, int bar, string name)
    {
      ScrollBar sb = bar == 0 ? new HScrollBar() : (ScrollBar)new VScrollBar();
      sb.Dock = DockStyle.Fill;
      sb.GotFocus += (s, e) => window.Focus();
      sb.Scroll += (s, e) =>
      {
        Message m = Message.Create(window.Handle, bar == 0 ? 0x114 : 0x115, (IntPtr)((int)e.Type | (e.NewValue & 0xFFFF) << 16), sb.Handle);
        window.WindowTarget.OnMessage(ref m);
        e.NewValue = sb.Value;
      };
      Control host = new Control { Name = name, TabStop = false, Dock = bar == 0 ? DockStyle.Bottom : DockStyle.Right,
        Width = SystemInformation.VerticalScrollBarWidth, Height = SystemInformation.HorizontalScrollBarHeight };
      host.Controls.Add(sb);
      window.Controls.Add(host);
      return host;
    }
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
