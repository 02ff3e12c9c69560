/*
 * Exercises the data model editor form under the expired test services, over copies of the shipped
 * models in a temporary folder per test. Tests select nodes in the model and frame-class trees,
 * then call the private action handlers by reflection. Answering deals with each modal box the
 * handlers open: it presses a named button and records the box's caption and message. The tree
 * views and property grid are read from private fields to check what a handler selected or showed.
 * Dispose closes the editor, uninstalls child models of the root until none is left, and deletes
 * the folder, so the static ModelManager starts the next test with only the root model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FendaTor.MindPad.DataModel;
using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.DataModelEditorForm;
using FendaTor.MindPad.Gui.FrameClassTreeView;
using FendaTor.MindPad.Gui.ModelTreeView;
using FendaTor.MindPad.Gui.TypeDescriptors;
using Xunit;
using static TestServices;

// The model editor as 003 starts it (expired), shown over a copy of the shipped models. Its handlers
// run by reflection; the boxes and dialogs they open are answered by pressing their buttons.
[Collection("ModelManager")]
public class ModelEditorTests : IDisposable
{
  readonly string dir = Path.Combine(Path.GetTempPath(), "mindpad-editor-" + Guid.NewGuid());
  readonly MindPadDataModelEditorForm editor;
  readonly ModelTreeView models;
  readonly FrameClassTreeView classes;
  readonly PropertyGrid grid;

  public ModelEditorTests()
  {
    TestServices.LoadShippedModels(dir);
    // Points the models folder at the copies, so created and installed models are written there
    // and not directly under the temp folder.
    editor = new MindPadDataModelEditorForm(new TestServices.Services { ModelsFolder = dir });
    // The editor is shown, not only built, because the exit test checks Visible and IsDisposed
    // afterwards.
    editor.Show();
    models = Field<ModelTreeView>(editor, "ModelTreeView");
    classes = Field<FrameClassTreeView>(editor, "FrameClassTreeView");
    grid = Field<PropertyGrid>(editor, "PropertyGrid");
  }

  public void Dispose()
  {
    editor.Dispose();
    // The null check covers the developer-menu test, which uninstalls the root itself; each pass
    // removes the first child until the list is empty.
    while (ModelManager.RootModel != null && ModelManager.RootModel.ChildModels.Count > 0)
      ModelManager.UninstallModel(ModelManager.RootModel.ChildModels[0]);
    Directory.Delete(dir, true);
  }

  /// <summary>
  /// Editor handlers get a null sender and EventArgs.Empty by default; with two arguments,
  /// TestServices.Call picks the two-parameter handler.
  /// </summary>
  void Run(string handler, EventArgs e = null) => Call(editor, handler, null, e ?? EventArgs.Empty);

  // Runs the handler, pressing one of buttons ("Yes|OK") on each modal box it opens after typing text
  // into its text boxes; gives back each box's "caption:message".
  List<string> Answering(string buttons, string handler, string text = null)
  {
    var seen = new List<string>();
    Dialogs(() => Run(handler), (f, i) =>
    {
      // msgbox_text is read from the box's private field; for forms without that field the
      // null-conditional gives null, which concatenates as an empty string, so About records
      // "About Mind Pad:" with nothing after the colon.
      seen.Add(f.Text + ":" + f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f));
      // The filter tests only whether text was given, so either every text box gets the text or
      // none does.
      foreach (TextBox b in f.Controls.OfType<TextBox>().Where(b => text != null))
        b.Text = text;
      // buttons lists the acceptable captions separated by bars; ampersands are stripped so that
      // mnemonic captions such as &Yes match, and the first matching button in control order is
      // pressed.
      f.Controls.OfType<Button>().FirstOrDefault(b => buttons.Split('|').Contains(b.Text.Replace("&", "")))?.PerformClick();
    });
    return seen;
  }

  void EditRoot()
  {
    // actEditModel works on the selected model node, so the root node is selected first.
    models.SelectedNode = models.Nodes[0];
    Run("actEditModel_Execute");
  }

  [Fact]
  public void RootModelShownOpenedForEditWithItsFrameClassesAndProperties()
  {
    // A single root node captioned Base shows that only the shipped base model is installed at
    // start.
    Assert.Equal("Base", models.Nodes.Cast<TreeNode>().Single().Text);
    models.SelectedNode = models.Nodes[0];
    // Before editing, the grid shows the model with Name read-only; after actModelProperties the
    // same Name becomes writable.
    Assert.True(TypeDescriptor.GetProperties(grid.SelectedObject)["Name"].IsReadOnly);
    Run("actEditModel_Execute");
    Assert.Same(ModelManager.RootModel, editor.ActiveModel);
    Assert.Equal("Frame", classes.Nodes.Cast<TreeNode>().Single().Text);
    // The grid holds a proxy for the selected class, and RealFrameClass leads back to the root
    // model's own root class.
    Assert.Same(ModelManager.RootFrameClass, ((FrameClassProxy)grid.SelectedObject).RealFrameClass);

    Run("actModelProperties_Execute");
    PropertyDescriptor name = TypeDescriptor.GetProperties(Assert.IsType<ModelIdentityProxy>(grid.SelectedObject))["Name"];
    Assert.Equal("Base", name.GetValue(grid.SelectedObject));
    Assert.False(name.IsReadOnly);
  }

  [Fact]
  public void ChildModelCreatedSavedUninstalledAndInstalled()
  {
    models.SelectedNode = models.Nodes[0];
    // With the file name preset, pressing Save creates the model, which takes its name, Tasks,
    // from the file.
    Field<SaveFileDialog>(editor, "SaveFileDialog").FileName = "Tasks.mdm";
    Answering("Save", "actCreateModel_Execute");
    Model m = editor.ActiveModel;
    Assert.Equal("Tasks", m.Identity.Name);
    // The new model's base is the root's identity, because the root node was selected when it was
    // created.
    Assert.Equal(ModelManager.RootModel.Identity, m.BaseModel);
    Assert.True(ModelManager.ModelAttached(m));
    Assert.Equal("Tasks", models.Nodes[0].Nodes[0].Text);

    classes.SelectedFrameClass = ModelManager.RootFrameClass;
    // Each Add puts a new class under the selected one and then selects it, so the second call
    // makes subtask a child of task, as the later Ancestor checks confirm.
    Run("actAddFrameClass_Execute");
    FrameClass task = classes.SelectedFrameClass;
    Assert.Same(m, task.Model);
    Run("actAddFrameClass_Execute");
    FrameClass subtask = classes.SelectedFrameClass;
    Run("actSaveModel_Execute");
    Assert.False(m.Modified);
    // Saving also records the model file in models.xml; the contents are lower-cased, so the check
    // passes whatever case the stored name has.
    Assert.Contains("tasks.mdm", File.ReadAllText(Path.Combine(dir, "models.xml")).ToLower());

    models.SelectedNode = models.Nodes[0].Nodes[0];
    Assert.Equal(new[] { "MindPad:Uninstall model Tasks and all descendant models?" }, Answering("Yes", "actUninstallModel_Execute"));
    Assert.False(ModelManager.ModelAttached(m));
    Assert.Empty(models.Nodes[0].Nodes);

    // With only the file name preset, Open installs Tasks again: m counts as attached once more
    // and its classes keep their ancestors.
    Field<OpenFileDialog>(editor, "OpenFileDialog").FileName = "Tasks.mdm";
    Answering("Open", "actInstallModel_Execute");
    Assert.True(ModelManager.ModelAttached(m));
    Assert.Equal("Tasks", models.Nodes[0].Nodes[0].Text);
    Assert.Same(task, subtask.Ancestor);
    Assert.Same(ModelManager.RootFrameClass, task.Ancestor);

    // In a later session the file, not in models.xml, is installed by its own name.
    models.SelectedNode = models.Nodes[0].Nodes[0];
    Answering("Yes", "actUninstallModel_Execute");
    // Invoking ModelManager's type initializer reruns its static setup, simulating a new session,
    // and InitModels then reloads the list from models.xml.
    typeof(ModelManager).TypeInitializer.Invoke(null, null);
    ModelManager.InitModels(Path.Combine(dir, "models.xml"));
    Answering("Open", "actInstallModel_Execute");
    // Classes are compared by name here, because the reloaded model holds new objects.
    Assert.Equal(task.Name, ModelManager.FindFrameClassByName(subtask.Name).Ancestor.Name);
    Assert.Equal("Tasks", models.Nodes[0].Nodes[0].Text);
  }

  [Fact]
  public void ModelOutsideTheModelsFolderIsNotInstalled()
  {
    Directory.CreateDirectory(Path.Combine(dir, "other"));
    File.Copy(Path.Combine(dir, "base.mdm"), Path.Combine(dir, "other", "x.mdm"));
    Field<OpenFileDialog>(editor, "OpenFileDialog").FileName = Path.Combine(dir, "other", "x.mdm");
    // A valid model copied outside the models folder is refused with DataModelException, which
    // reflection wraps in TargetInvocationException.
    var e = Assert.Throws<TargetInvocationException>(() => Answering("Open", "actInstallModel_Execute"));
    Assert.IsType<DataModelException>(e.InnerException);
  }

  [Fact]
  public void FrameClassAddedRenamedAndRemoved()
  {
    // Before a model is edited, with no class selected, Add and Remove do nothing.
    Assert.Null(classes.SelectedFrameClass);
    Run("actAddFrameClass_Execute");
    Run("actRemoveFrameClass_Execute");
    // A single class in the root model shows that neither call changed it.
    Assert.Single(ModelManager.RootModel.FrameClasses.Cast<FrameClass>());

    EditRoot();
    Run("actAddFrameClass_Execute");
    FrameClass fc = classes.SelectedFrameClass;
    // New classes get a numbered default name, and this first one added here is FrameClass_1.
    Assert.Equal("FrameClass_1", fc.Name);
    Assert.Same(ModelManager.RootFrameClass, fc.Ancestor);
    Assert.Equal("FrameClass_1", classes.Nodes[0].Nodes[0].Text);

    // Renaming goes through the tree's after-label-edit handler, which receives the new label in
    // its args.
    Run("FrameClassTreeView_AfterLabelEdit", new NodeLabelEditEventArgs(classes.SelectedNode, "Task"));
    Assert.Same(fc, ModelManager.FindFrameClassByName("Task"));
    // The root class is named Frame, so "frame" clashes with it although only the case differs;
    // the rename is refused with DataModelIntegrityException and the name stays Task.
    var e = Assert.Throws<TargetInvocationException>(() => Run("FrameClassTreeView_AfterLabelEdit", new NodeLabelEditEventArgs(classes.SelectedNode, "frame")));
    Assert.IsType<DataModelIntegrityException>(e.InnerException);
    Assert.Equal("Task", fc.Name);

    Run("actRemoveFrameClass_Execute");
    Assert.False(ModelManager.FrameClassNameDefined("Task"));
    Assert.Single(ModelManager.RootModel.FrameClasses.Cast<FrameClass>());
    // After removal the selection falls back to the root class, which was the removed class's
    // ancestor.
    Assert.Same(ModelManager.RootFrameClass, classes.SelectedFrameClass);
    Assert.Empty(classes.Nodes[0].Nodes);
  }

  [Fact]
  public void AttributeDefinitionEditedInTheGrid()
  {
    EditRoot();
    Run("actAddFrameClass_Execute");
    var fcp = (FrameClassProxy)grid.SelectedObject;
    // The collection editor's protected CreateInstance is called by reflection to build an item
    // the way the grid's editor does; Call matches it by its single argument.
    var item = (AttributeDefProxy)Call(new AttributeDefProxyCollectionEditor(typeof(AttributeDefProxyCollection)), "CreateInstance", typeof(AttributeDefProxy));
    fcp.AttributeDefProxies.Add(item);
    PropertyDescriptorCollection props = TypeDescriptor.GetProperties(item);
    props["Name"].SetValue(item, "Done");
    // The Type converter offers one standard value for each registered attribute type.
    Assert.Equal(FendaTor.MindPad.DataModel.Types.AttributeTypeManager.Values.Count, props["Type"].Converter.GetStandardValues().Count);
    props["Type"].SetValue(item, props["Type"].Converter.ConvertFrom("Boolean"));
    TypeDescriptor.GetProperties(item)["Default value"].SetValue(item, true);

    AttributeDef d = fcp.RealFrameClass.AttributeDefs.GetByName("Done");
    Assert.Same(item.RealAttributeDef, d);
    Assert.Equal("Boolean", d.AttributeTypeDef.GetTypeName());
    // A new frame of the class takes the default value, true, for its Done attribute.
    Assert.Equal(true, new Frame(fcp.RealFrameClass)["Done"]);
    // Removing the class again leaves the root model without it.
    Run("actRemoveFrameClass_Execute");
  }

  [Fact]
  public void AboutRegisterLinksAndExitWithItsQuestion()
  {
    Assert.Equal(new[] { "About Mind Pad:" }, Answering("OK", "actAbout_Execute"));
    // Register opens a key prompt, which receives KEY-1 from the text argument, and then a
    // thank-you box; both are answered with OK.
    Assert.Equal(new[] { "Registration:", "Registration:Thank you for your registration.\r\nPlease, restart the application." },
      Answering("OK", "actRegister_Execute", "KEY-1"));

    // Each link action is expected to hand one address to the desktop opener; the logged lines are
    // sorted because each launch is a separate process and they may finish in any order.
    string[] opened = Opened(dir, () => { Run("actHomePage_Execute"); Run("actSendEmail_Execute"); Run("actOrderOnline_Execute"); }, 3);
    Assert.Equal(new[] { "http://www.product-site.example", "http://www.product-site.example/ordering.htm?mp_ver_1_1", "mailto:support@product-site.example?subject=MindPad_version_1_1" },
      opened.OrderBy(l => l));

    // Answering No to the exit question keeps the editor visible; answering Yes closes and
    // disposes it.
    Assert.Equal(new[] { "Mind Pad model editor:Exit data model editor?" }, Answering("No", "actExit_Execute"));
    Assert.True(editor.Visible);
    Answering("Yes", "actExit_Execute");
    Assert.True(editor.IsDisposed);
  }

  [Fact]
  public void DeveloperMenuCreatesRootAndChildModelsAndListsChildren()
  {
    // The root is uninstalled first, so the developer menu finds no root model and builds its own.
    ModelManager.UninstallModel(ModelManager.RootModel);
    Assert.Equal(new[] { ":Done!" }, Answering("OK", "mnuDevCreateRootModel_Click"));
    Model root = ModelManager.RootModel;
    try
    {
      Assert.Equal("Base model", models.Nodes[0].Text);
      Assert.Equal(new[] { "base11", "base12" }, classes.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
      // A second create is refused with a box saying a root model is already defined.
      Assert.Equal(new[] { ":Root model is already defined" }, Answering("OK", "mnuDevCreateRootModel_Click"));

      // The child-model item first asks in a box captioned MindPad test, answered by typing 2,
      // then reports Done; the child gets three classes.
      Assert.Equal(new[] { "MindPad test:", ":Done!" }, Answering("OK", "mnuDevCreateChildModel_Click", "2"));
      Model child = root.ChildModels[0];
      Assert.Equal(new[] { "child1", "child1_1", "child1_2" }, child.FrameClasses.Cast<FrameClass>().Select(f => f.Name));
      Assert.Equal("Child Model", models.Nodes[0].Nodes[0].Text);

      classes.SelectedFrameClass = ModelManager.FindFrameClassByName("base12");
      // Listing the children of base12 gives one message naming base13_0 to base13_10, each
      // followed by CRLF; Range(0, 11) builds those eleven names.
      Assert.Equal(":" + string.Concat(Enumerable.Range(0, 11).Select(i => "base13_" + i + "\r\n")), Answering("OK", "mnuTestListChildren_Click").Single());
    }
    finally
    {
      // Frees the name base.mdm, so the next test loads the shipped root model again.
      ModelManager.SaveModelAs(root, Path.Combine(dir, "devbase.mdm"));
      ModelManager.UninstallModel(root);
    }
  }
}
