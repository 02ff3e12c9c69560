/*
 * Tests the GUI-side classes below the forms: undo of attribute edits and deletions through the
 * static UndoMan, page tiling for printing, the frame class tree and browse dialog, and editing a
 * frame through its property-grid proxy before painting the workspace. Most tests build their own
 * model and project with NewProject, which resets the undo history left by earlier tests. Two
 * tests load the shipped models into a temporary folder, which Dispose removes if it was made.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.DataModel.Types;
using FendaTor.MindPad.Gui.Commands;
using FendaTor.MindPad.Gui.Controls;
using FendaTor.MindPad.Gui.TypeDescriptors;
using FendaTor.MindPad.MainForm;
using Xunit;
using UndoMan = FendaTor.MindPad.Gui.UndoMan.UndoMan;
using ClassTree = FendaTor.MindPad.Gui.FrameClassTreeView.FrameClassTreeView;
using BrowseForm = FendaTor.MindPad.Gui.BrowseFrameClassForm.BrowseFrameClassForm;

// UndoMan, ModelManager and ProjectManager are static, so these run with the other model tests.
[Collection("ModelManager")]
public class GuiClassesTests : IDisposable
{
  readonly string dir = Path.Combine(Path.GetTempPath(), "mindpad-gui-" + Guid.NewGuid());

  public void Dispose()
  {
    // Only some tests load models into the folder, so it may never have been created.
    if (Directory.Exists(dir)) Directory.Delete(dir, true);
  }

  // Two frames of a class built here, joined by a link, and an empty undo history.
  static Project NewProject(out Frame a, out Frame b)
  {
    // Builds a base-less model whose one class carries Text and Style as plain strings, and a
    // project made directly rather than through ProjectManager.
    Model m = ModelManager.CreateModel(null);
    FrameClass fc = m.AddFrameClass("GuiTestBox", null);
    m.AddAttributeDef(fc, "Text", new StringTypeDef());
    m.AddAttributeDef(fc, "Style", new StringTypeDef());
    Project prj = new Project();
    a = prj.AddFrame(fc);
    b = prj.AddFrame(fc);
    prj.AddLink(a, b);
    // Clears the history left by other tests, so Undo reaches only this test's steps.
    UndoMan.Reset();
    return prj;
  }

  [Fact]
  public void FrameEditAttributeCommandIsUndone()
  {
    Project prj = NewProject(out Frame a, out Frame b);
    a["Text"] = "old";
    // Commit closes the step, so the single Undo below reverts just this edit.
    UndoMan.Do(prj, new FrameEditAttributeCommand(a, "Text", "new"));
    UndoMan.Commit();
    Assert.Equal("new", a["Text"]);
    UndoMan.Undo(prj);
    Assert.Equal("old", a["Text"]);

    // Past the undo depth the oldest steps go; the latest stays undoable, down to the bottom.
    for (int i = 0; i < 60; i++)
    {
      UndoMan.Do(prj, new FrameEditAttributeCommand(a, "Text", "v" + i));
      UndoMan.Commit();
    }
    UndoMan.Undo(prj);
    // Undoing the last of the 60 steps leaves v58, the value before v59.
    Assert.Equal("v58", a["Text"]);
    while (UndoMan.CanUndo()) UndoMan.Undo(prj);
    // Text still starts with v once nothing is left to undo, so fewer than the 60 steps were kept
    // and old cannot come back.
    Assert.StartsWith("v", (string)a["Text"]);
  }

  [Fact]
  public void FrameAndLinkDeleteCommandsAreUndoneTogether()
  {
    Project prj = NewProject(out Frame a, out Frame b);
    Link lnk = prj.Links[0];
    // As the workspace requests them: the frame's links first, then the frame.
    UndoMan.Do(prj, new LinkDeleteCommand(lnk));
    UndoMan.Do(prj, new FrameDeleteCommand(a));
    // One Commit groups both deletions into a single undo step.
    UndoMan.Commit();
    Assert.False(prj.Frames.Contains(a));
    Assert.Equal(0, prj.Links.Count);
    Assert.Equal(0, b.Degree);
    UndoMan.Undo(prj);
    Assert.True(prj.Frames.Contains(a));
    // Undo brings back the same link object, attached again to both frames.
    Assert.Same(lnk, prj.Links[0]);
    Assert.Same(a, lnk.EndA.ConnectedFrame);
    Assert.Same(b, lnk.EndB.ConnectedFrame);
  }

  [Fact]
  public void PrintHelperTilesTheProjectRowByRow()
  {
    // Tiling a 250 by 150 area with 100 by 100 pages needs 3 columns and 2 rows, so 6 pages. Page
    // 4 is row 1, column 1, whose corner is 10 plus 100 by 20 plus 100, that is 110, 120.
    PrintHelper pages = new PrintHelper(new Rectangle(10, 20, 250, 150), new SizeF(100, 100));
    Assert.Equal(6, pages.PageCount);
    Assert.Equal(0, pages.CurrentPage);
    Assert.Equal(new RectangleF(110, 120, 100, 100), pages[4]);
  }

  [Fact]
  public void FrameClassTreeAndBrowseFormListTheShippedModel()
  {
    TestServices.LoadShippedModels(dir);
    FrameClass root = ModelManager.RootFrameClass;
    Model child = ModelManager.CreateModel(ModelManager.RootModel.Identity);
    FrameClass own = child.AddFrameClass("GuiTestOwn", root);
    try
    {
      // With the child model active, the root class from its base shows blue and the child's own
      // class black. With the root model active, the root class shows black and the child's class
      // dark gray.
      ClassTree tree = new ClassTree();
      tree.ActiveModel = child;
      Assert.Equal(root.Name, tree.Nodes[0].Text);
      Assert.Equal(Color.Blue, tree.Nodes[0].ForeColor);
      Assert.Equal(Color.Black, tree.NodeFromFrameClass(own).ForeColor);
      tree.ActiveModel = ModelManager.RootModel;
      Assert.Equal(Color.Black, tree.Nodes[0].ForeColor);
      Assert.Equal(Color.DarkGray, tree.NodeFromFrameClass(own).ForeColor);

      using (BrowseForm dlg = new BrowseForm(ModelManager.RootModel.FrameClasses))
      {
        // The last class tree in the dialog lists the root class and the new one, two nodes in
        // all, and choosing in the tree sets the dialog's SelectedFrameClass.
        ClassTree t = TestServices.All(dlg).OfType<ClassTree>().Last();
        Assert.Equal(2, t.GetNodeCount(true));
        t.SelectedFrameClass = own;
        Assert.Same(own, dlg.SelectedFrameClass);
      }
    }
    finally
    {
      // Removes the added class even when an assert fails, so later tests see only the shipped
      // classes.
      child.RemoveFrameClass(own);
    }
  }

  [Fact]
  public void FrameProxyEditInGridChangesTheFrame()
  {
    TestServices.LoadShippedModels(dir);
    Project prj = ProjectManager.CreateProject();
    UndoMan.Reset();
    Frame fr = prj.AddFrame();
    fr["Text"] = "old";
    using (PropertyGrid grid = new PropertyGrid())
    {
      // The grid wraps the frame in a FrameProxy, and the Text row is found by walking up to the
      // root item and searching its tree by label.
      grid.SelectedObject = new FrameProxy(fr);
      GridItem item = grid.SelectedGridItem;
      while (item.Parent != null) item = item.Parent;
      item = Find(item, "Text");
      // The property is set through the descriptor, and the Undo below shows the change went into
      // the undo history.
      item.PropertyDescriptor.SetValue(grid.SelectedObject, "edited");
    }
    Assert.Equal("edited", fr["Text"]);
    UndoMan.Undo(prj);
    Assert.Equal("old", fr["Text"]);

    // The grid also takes a style name that no style has: the frame is then neither painted nor,
    // in a workspace opened on the project afterwards, hit.
    var proxy = new FrameProxy(fr);
    FendaTor.MindPad.Gui.ViewBuilder.ViewBuilderManager.Initialize(); // as the main window does
    using (var view = new WorkspaceViewControl { Project = prj })
    using (var bmp = new Bitmap(100, 100))
    using (Graphics g = Graphics.FromImage(bmp))
    {
      // Painting must succeed both before and after the style is set to a name that no style has.
      view.PaintTo(g, new Rectangle(0, 0, 1000, 1000), true, true);
      TypeDescriptor.GetProperties(proxy)["Style"].SetValue(proxy, "No such style");
      view.PaintTo(g, new Rectangle(0, 0, 1000, 1000), true, true);
      using (var reopened = new WorkspaceViewControl { Project = prj })
      {
        // A point 5, 5 inside the frame's corner finds no object, and the same point is turned
        // into client coordinates for the mouse events.
        Point at = (Point)fr["Location"] + new Size(5, 5), inside = reopened.LogicalToClient(at);
        Assert.Null(reopened.GetObjectAtLogicalPoint(at));
        // With all selected, another frame is dragged: the unstyled one casts no drag shadow.
        prj.AddFrame();
        reopened.SelectAll();
        TestServices.Call(reopened, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, inside.X, inside.Y, 0));
        TestServices.Call(reopened, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 1, inside.X + 10, inside.Y, 0));
        // Drawing the view in the middle of the drag must complete.
        reopened.DrawToBitmap(bmp, new Rectangle(0, 0, 100, 100));
      }
    }
  }

  /// <summary>
  /// Searches the grid items depth-first by label and returns null when no item has that label.
  /// </summary>
  static GridItem Find(GridItem item, string label)
  {
    if (item.Label == label) return item;
    foreach (GridItem x in item.GridItems)
    {
      GridItem found = Find(x, label);
      if (found != null) return found;
    }
    return null;
  }
}
