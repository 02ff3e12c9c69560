// Stand-in for CDiese.Actions (an ActionList component for Windows Forms), which no package
// registry serves. Only the members MindPad's forms call, written from their call sites.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace CDiese.Actions
{
  public class Action : Component
  {
    private bool fChecked, fEnabled = true, fVisible = true;
    private string fText = "", fHint;
    private int fImageIndex = -1;
    private Shortcut fShortcut = Shortcut.None;

    public Action(IContainer container) { container?.Add(this); }

    public event EventHandler Execute;
    internal event PropertyChangedEventHandler Changed;

    public object Tag { get; set; }
    public bool Checked { get => fChecked; set => Set(ref fChecked, value, nameof(Checked)); }
    public bool Enabled { get => fEnabled; set => Set(ref fEnabled, value, nameof(Enabled)); }
    public bool Visible { get => fVisible; set => Set(ref fVisible, value, nameof(Visible)); }
    public string Text { get => fText; set => Set(ref fText, value, nameof(Text)); }
    public string Hint { get => fHint; set => Set(ref fHint, value, nameof(Hint)); }
    public int ImageIndex { get => fImageIndex; set => Set(ref fImageIndex, value, nameof(ImageIndex)); }
    public Shortcut Shortcut { get => fShortcut; set => Set(ref fShortcut, value, nameof(Shortcut)); }

    private void Set<T>(ref T field, T value, string name)
    {
      if (EqualityComparer<T>.Default.Equals(field, value)) return;
      field = value;
      Changed?.Invoke(this, new PropertyChangedEventArgs(name));
    }

    internal void DoExecute()
    {
      if (fEnabled) Execute?.Invoke(this, EventArgs.Empty);
    }
  }

  public class ActionList : Component
  {
    private readonly Dictionary<Component, Action> bindings = new Dictionary<Component, Action>();
    private readonly HashSet<Action> watched = new HashSet<Action>();
    private readonly HashSet<ToolBar> toolBars = new HashSet<ToolBar>();
    private readonly List<ToolBarButton> pending = new List<ToolBarButton>();
    private bool showText = true, idleHooked;

    public ActionList(IContainer container) { container?.Add(this); }

    public List<Action> Actions { get; } = new List<Action>();
    public ImageList ImageList { get; set; }
    public object Tag { get; set; }

    public bool ShowTextOnToolBar
    {
      get => showText;
      set
      {
        showText = value;
        foreach (var kv in bindings)
          if (kv.Key is ToolBarButton) Apply(kv.Key, kv.Value, nameof(Action.Text));
      }
    }

    public void SetAction(Component component, Action action)
    {
      bool known = bindings.ContainsKey(component);
      bindings[component] = action;
      if (watched.Add(action)) action.Changed += OnActionChanged;
      Apply(component, action, null);
      if (known) return;
      if (component is MenuItem mi) mi.Click += (s, e) => Fire(mi);
      else if (component is ToolBarButton b) { pending.Add(b); HookToolBars(); }
      else if (component is Control c) c.Click += (s, e) => Fire(c);
    }

    private void Fire(Component component)
    {
      if (bindings.TryGetValue(component, out var action)) action.DoExecute();
    }

    private void OnActionChanged(object sender, PropertyChangedEventArgs e)
    {
      foreach (var kv in bindings)
        if (kv.Value == sender) Apply(kv.Key, kv.Value, e.PropertyName);
    }

    private void Apply(Component component, Action a, string p)
    {
      bool all = p == null;
      if (component is MenuItem mi)
      {
        if (all || p == "Text") mi.Text = a.Text;
        if (all || p == "Enabled") mi.Enabled = a.Enabled;
        if (all || p == "Checked") mi.Checked = a.Checked;
        if (all || p == "Visible") mi.Visible = a.Visible;
        if (all || p == "Shortcut") mi.Shortcut = a.Shortcut;
      }
      else if (component is ToolBarButton b)
      {
        if (all || p == "Text") b.Text = showText ? a.Text : "";
        if (all || p == "Enabled") b.Enabled = a.Enabled;
        if (all || p == "Checked") b.Pushed = a.Checked;
        if (all || p == "Visible") b.Visible = a.Visible;
        if (all || p == "Hint") b.ToolTipText = a.Hint ?? "";
        if (all || p == "ImageIndex") b.ImageIndex = a.ImageIndex;
      }
      else if (component is Control c)
      {
        if (all || p == "Text") c.Text = a.Text;
        if (all || p == "Enabled") c.Enabled = a.Enabled;
        if (all || p == "Visible") c.Visible = a.Visible;
      }
    }

    // Toolbar buttons join their ToolBar after SetAction, so the ToolBar is hooked once it is known.
    private void HookToolBars()
    {
      pending.RemoveAll(b =>
      {
        if (b.Parent == null) return false;
        if (!toolBars.Add(b.Parent)) return true;
        b.Parent.ButtonClick += OnToolBarButtonClick;
        // A Windows toolbar never takes the focus (handlers read the focused control); Mono's does.
        typeof(Control).GetMethod("SetStyle", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
          .Invoke(b.Parent, new object[] { ControlStyles.Selectable, false });
        return true;
      });
      if (pending.Count > 0 != idleHooked)
      {
        idleHooked = !idleHooked;
        if (idleHooked) Application.Idle += OnIdle; else Application.Idle -= OnIdle;
      }
    }

    private void OnIdle(object sender, EventArgs e) => HookToolBars();

    private void OnToolBarButtonClick(object sender, ToolBarButtonClickEventArgs e) => Fire(e.Button);

    protected override void Dispose(bool disposing)
    {
      if (disposing && idleHooked) { Application.Idle -= OnIdle; idleHooked = false; }
      base.Dispose(disposing);
    }
  }
}
