/*
 * Exercises the data model through the static ModelManager and ProjectManager. Projects built on
 * the shipped models are saved, reopened, made into templates, searched and copied between
 * projects, and models are created, installed, reloaded from the configuration and removed. Each
 * test gets a fresh temporary folder from the constructor, which loads the shipped models into it,
 * and Dispose deletes that folder. Install and uninstall change the shared model tree and the
 * configuration file, so the tests that install a model successfully also uninstall it before they
 * end.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.DataModel.Persistance;
using FendaTor.MindPad.DataModel.Types;
using Xunit;

/// <summary>
/// DisableParallelization keeps xUnit from running this collection alongside any other, and tests
/// within one collection already run one after another, so no two tests touch the static managers
/// at once.
/// </summary>
[CollectionDefinition("ModelManager", DisableParallelization = true)]
public class ModelManagerCollection { }

// ModelManager and ProjectManager are static: these tests share them, one at a time.
[Collection("ModelManager")]
public class DataModelTests : IDisposable
{
  /// <summary>
  /// xUnit builds a new instance for each test, so every test gets its own folder, named with a
  /// fresh GUID.
  /// </summary>
  readonly string dir = Path.Combine(Path.GetTempPath(), "mindpad-test-" + Guid.NewGuid());

  // The shipped models, copied so that installs do not rewrite them, loaded as the program does.
  public DataModelTests()
  {
    TestServices.LoadShippedModels(dir);
  }

  /// <summary>
  /// Deletes the folder and everything in it, including any projects, templates and models the test
  /// saved there.
  /// </summary>
  public void Dispose() => Directory.Delete(dir, true);

  /// <summary>
  /// Lists the temp entries whose names start with ZipStorage-; comparing two snapshots shows
  /// whether saving or opening left any behind.
  /// </summary>
  static string[] ZipTemps() => Directory.GetFileSystemEntries(Path.GetTempPath(), "ZipStorage-*");

  /// <summary>
  /// Adds a frame of the project's default class and sets its Text attribute in one step.
  /// </summary>
  static Frame AddFrame(Project p, string text)
  {
    Frame f = p.AddFrame();
    f["Text"] = text;
    return f;
  }

  [Fact]
  public void ProjectOnShippedModelSavesAndOpens()
  {
    Project p = ProjectManager.CreateProject();
    Frame a = AddFrame(p, "Idea"), b = AddFrame(p, "Task");
    a["Location"] = new Point(10, 20);
    a["Size"] = new Size(120, 60);
    var red = new ObjectStyle("Red") { BackColor = Color.Red };
    red.StyleChanged += (s, e) => Assert.NotNull(dir);
    p.ObjectStyles.Add(red);
    b["Style"] = "Red";
    p.LinkStyles.Add(new LinkStyle("Thick") { Width = 3 });
    p.AddLink(a, b).StyleID = "Thick";
    string[] temps = ZipTemps();
    ProjectManager.SaveProjectAs(Path.Combine(dir, "p.mprj"));

    Project q = ProjectManager.OpenProject(Path.Combine(dir, "p.mprj"));
    // Opening builds a new Project rather than handing back the one that was saved.
    Assert.NotSame(p, q);
    Frame qa = q.Frames.GetByName(a.Name), qb = q.Frames.GetByName(b.Name);
    // Frame a never had its Style set and b never had its Size set, so these read back as the
    // defaults, Default and 100 by 50.
    Assert.Equal(new object[] { "Idea", "Default", new Point(10, 20), new Size(120, 60) }, new[] { qa["Text"], qa["Style"], qa["Location"], qa["Size"] });
    Assert.Equal(new object[] { "Task", "Red", new Size(100, 50) }, new[] { qb["Text"], qb["Style"], qb["Size"] });
    Assert.Equal(Color.Red, q.ObjectStyles["Red"].BackColor);
    Assert.Equal(3, q.LinkStyles["Thick"].Width);
    Link l = q.Links[0];
    Assert.Equal("Thick", l.StyleID);
    // The link's ends are bound to the reopened frames, not to the originals.
    Assert.Same(qa, l.EndA.ConnectedFrame);
    Assert.Same(qb, l.EndB.ConnectedFrame);
    Assert.Equal(1, qb.Degree);
    // Renaming after a load must update the name index that GetByName uses.
    qb.Name = "Renamed";
    Assert.Same(qb, q.Frames.GetByName("Renamed"));
    // The save and the open leave no ZipStorage temp entry beyond those present before.
    Assert.Equal(temps, ZipTemps());
  }

  [Serializable]
  class Probe
  {
    /// <summary>
    /// This is set only by the deserialization callback, so it stays false unless a Probe is built
    /// from the stream.
    /// </summary>
    internal static bool Loaded;
    [System.Runtime.Serialization.OnDeserialized]
    void Seen(System.Runtime.Serialization.StreamingContext c) => Loaded = true;
  }

  [Fact]
  public void StorageReadsOnlyTheTypesItStores()
  {
    string path = Path.Combine(dir, "probe.mprj");
    var store = new ZipStorage(path, StorageMode.Create);
    // Writes a foreign serializable type under the entry name a project uses for its data.
    store.AddObject(new Probe(), "ProjectData");
    store.Commit();
    store.Close();
    // OpenProject reports the foreign type as a DataModelException, while a direct GetObject lets
    // the SerializationException through.
    Assert.Throws<DataModelException>(() => ProjectManager.OpenProject(path));
    store = new ZipStorage(path, StorageMode.Open);
    Assert.Throws<System.Runtime.Serialization.SerializationException>(() => store.GetObject("ProjectData"));
    store.Close();
    // The OnDeserialized callback never ran, so the type was refused before any instance of it was
    // built.
    Assert.False(Probe.Loaded);
  }

  [Fact]
  public void TemplateSavedAndProjectMadeFromIt()
  {
    Project p = ProjectManager.CreateProject();
    AddFrame(p, "From template");
    ProjectManager.SaveProjectAsTemplate(Path.Combine(dir, "t.mpt"));

    // The new project takes the template's frames but no file name, and new frames still default
    // to the root frame class.
    Project q = ProjectManager.CreateProjectFromTemplate(Path.Combine(dir, "t.mpt"));
    Assert.Equal("From template", q.Frames[0]["Text"]);
    Assert.Equal("", q.FileName);
    Assert.Same(ModelManager.RootFrameClass, q.AddFrame().FrameClass);
  }

  [Fact]
  public void ModelCreatedSavedInstalledLoadedAndUninstalled()
  {
    string cfg = Path.Combine(dir, "models.xml");
    // The model is based on the root model through its identity, and the Boolean type for Done is
    // looked up among the registered attribute types by its type name.
    Model m = ModelManager.CreateModel(ModelManager.RootModel.Identity);
    m.Identity.Name = "Tasks";
    FrameClass task = m.AddFrameClass("Task", ModelManager.RootFrameClass);
    m.AddAttributeDef(task, "Done", AttributeTypeManager.Values.Cast<IAttributeTypeDef>().First(t => t.GetTypeName() == "Boolean"));
    ModelManager.SaveModelAs(m, Path.Combine(dir, "tasks.mdm"));
    ModelManager.InstallModel(m);
    // Installing records the model's file name in the models.xml configuration in the test folder.
    Assert.Contains("tasks.mdm", File.ReadAllText(cfg));
    ModelManager.SaveModelAs(m, "tasks.mdm");
    Assert.True(ModelManager.RootModel.BaseModel == null && m.BaseModel != null);

    // Reloading from the configuration keeps the installed instance, so FindModelByID returns m
    // itself.
    ModelManager.InitModels(cfg);
    Assert.Same(m, ModelManager.FindModelByID(m.Identity));
    Frame f = new Frame(ModelManager.FindFrameClassByName("Task"));
    // Done starts as false, and Text, inherited from the root class, holds its default with the
    // {0} placeholder unfilled.
    Assert.Equal(new object[] { false, "Frame {0}" }, new[] { f["Done"], f["Text"] });

    // Uninstalling removes the class and the configuration entry but leaves the saved model file
    // in place.
    ModelManager.UninstallModel(m);
    Assert.False(ModelManager.FrameClassNameDefined("Task"));
    Assert.DoesNotContain("tasks.mdm", File.ReadAllText(cfg));
    Assert.True(File.Exists(Path.Combine(dir, "tasks.mdm")));
  }

  [Fact]
  public void FindHonoursCaseWholeWordAndReverse()
  {
    Project p = ProjectManager.CreateProject();
    Frame cat = AddFrame(p, "The cat sat"), category = AddFrame(p, "Category"), food = AddFrame(p, "CAT food");
    AddFrame(p, "a dog");
    Frame later = AddFrame(p, "scat cat");
    // Drains the enumerator from FindFrameText into an array, keeping the order in which it yields
    // frames.
    Func<string, FindTextOptions, Frame[]> find = (text, opt) =>
    {
      var e = p.FindFrameText(new FindTextInfo(text, opt));
      var found = new System.Collections.Generic.List<Frame>();
      while (e.MoveNext()) found.Add((Frame)e.Current);
      return found.ToArray();
    };
    // With no options the match is a case-blind substring, so Category and scat cat match and only
    // a dog does not. WholeWord drops Category, a case-sensitive CAT keeps only CAT food, and
    // Reverse walks the frames from last to first.
    Assert.Equal(new[] { cat, category, food, later }, find("cat", FindTextOptions.None));
    Assert.Equal(new[] { cat, food, later }, find("cat", FindTextOptions.WholeWord));
    Assert.Equal(new[] { food }, find("CAT", FindTextOptions.CaseSensitive));
    Assert.Equal(new[] { later, food, cat }, find("cat", FindTextOptions.WholeWord | FindTextOptions.Reverse));
  }

  [Fact]
  public void CopiedFramesPasteIntoAnotherProject()
  {
    Project p = ProjectManager.CreateProject();
    Frame a = AddFrame(p, "{A}"), b = AddFrame(p, "B");
    Link l = p.AddLink(a, b);
    IDataObject data = new DataObject();
    p.CopyToDataObject(new object[] { a, b, l }, ref data);
    // The plain-text form of the copy holds the frames' Text values joined by newlines, and the
    // link adds no line.
    Assert.Equal("{A}" + Environment.NewLine + "B", data.GetData(typeof(string)));

    Project q = ProjectManager.CreateProject();
    // q accepts the data, and pasting returns new frames and links that the caller must add to q
    // itself.
    Assert.True(q.GetDataPresent(data));
    q.PasteFromDataObject(data, out Frame[] frames, out Link[] links);
    foreach (Frame f in frames) q.Frames.Add(f);
    foreach (Link k in links) q.Links.Add(k);
    Assert.Equal(new object[] { "{A}", "B" }, q.Frames.Cast<Frame>().Select(f => f["Text"]));
    // The pasted link joins the pasted frames, not the originals in p, whose frame a keeps its
    // single link.
    Assert.Same(q.Frames[1], q.Links[0].EndB.ConnectedFrame);
    Assert.Equal(1, a.Degree);
  }

  [Fact]
  public void CorruptProjectFileGivesTheExceptionTheMainWindowCatches()
  {
    string path = Path.Combine(dir, "bad.mprj");
    File.WriteAllText(path, "not a project");
    // Text that is not a stored project fails in the storage layer, with StorageException rather
    // than DataModelException.
    Assert.Throws<StorageException>(() => ProjectManager.OpenProject(path));
  }

  [Fact]
  public void DuplicateFrameClassNameIsRefused()
  {
    // The name check ignores case: FRAME clashes with the root model's class, and the root model
    // still holds just that one class after the refusal.
    Assert.Throws<DataModelIntegrityException>(() => ModelManager.RootModel.AddFrameClass("FRAME", null));
    Assert.Single(ModelManager.RootModel.FrameClasses.Cast<FrameClass>());
  }

  [Fact]
  public void FrameClassHierarchyRefusesCyclesAndRemovesWhole()
  {
    // The model has no base, so A, B and C form a chain of their own, with C under B under A.
    Model m = ModelManager.CreateModel(null);
    FrameClass a = m.AddFrameClass("A", null), b = m.AddFrameClass("B", a), c = m.AddFrameClass("C", b);
    // Making A descend from its own grandchild C would close the loop A, B, C, A, so the setter
    // throws and leaves the ancestor unset.
    Assert.Throws<DataModelIntegrityException>(() => a.Ancestor = c);
    Assert.Null(a.Ancestor);
    // This class is created outside m but still names B as its ancestor, and the removal below
    // must finish despite it.
    new FrameClass("Loose", b);
    // The removal runs on a task with a five-second limit, so a removal that never returns fails
    // the test instead of hanging it. Removing A takes B and C with it.
    Assert.True(System.Threading.Tasks.Task.Run(() => m.RemoveFrameClass(a)).Wait(5000));
    Assert.Empty(m.FrameClasses.Cast<FrameClass>());
  }

  [Fact]
  public void InstallWithAClashingClassNameCanBeRetried()
  {
    Model m = ModelManager.CreateModel(ModelManager.RootModel.Identity);
    m.Identity.Name = "Clash";
    m.AddFrameClass("Extra", ModelManager.RootFrameClass);
    FrameClass clash = m.AddFrameClass("Frame", ModelManager.RootFrameClass);
    ModelManager.SaveModelAs(m, Path.Combine(dir, "clash.mdm"));
    // The class named Frame clashes with the root model, and the failed install leaves nothing
    // behind: neither Extra nor the model among the root's children.
    Assert.Throws<DataModelIntegrityException>(() => ModelManager.InstallModel(m));
    Assert.False(ModelManager.FrameClassNameDefined("Extra"));
    Assert.DoesNotContain(m, ModelManager.RootModel.ChildModels.Cast<Model>());
    // With the clashing class gone the same model installs, and uninstalling it restores the
    // shared model tree for the next tests.
    m.RemoveFrameClass(clash);
    ModelManager.InstallModel(m);
    Assert.Same(m, Assert.Single(ModelManager.RootModel.ChildModels.Cast<Model>()));
    ModelManager.UninstallModel(m);
  }

  [Fact]
  public void NameIndexFollowsInsertRemoveAndRename()
  {
    Project p = ProjectManager.CreateProject();
    Frame a = p.AddFrame("a"), b = p.AddFrame("b"), c = p.AddFrame("c");
    // Removing a shifts b and c down one place, and the index must still find c.
    p.Frames.Remove(a);
    Assert.Same(c, p.Frames.GetByName("c"));
    b.Name = "x";
    Assert.Same(b, p.Frames.GetByName("x"));
    Assert.Null(p.Frames.GetByName("b"));
    ((System.Collections.IList)p.Frames).Insert(0, a);
    Assert.Same(c, p.Frames.GetByName("c"));
    Project q = ProjectManager.CreateProject();
    // Frames added in bulk to a second project are found there under their current names.
    q.Frames.AddRange(p.Frames);
    Assert.Same(b, q.Frames.GetByName("x"));
  }

  [Fact]
  public void AttributeTextReadsBackUnderTheCulture()
  {
    TypeConverter conv = TypeDescriptor.GetConverter(typeof(TextMargins));
    CultureInfo us = CultureInfo.GetCultureInfo("en-US");
    // The margins are converted to text and back under en-US, and they come back in the order Top,
    // Left, Right, Bottom.
    var tm = (TextMargins)conv.ConvertFromString(null, us, conv.ConvertToString(null, us, new TextMargins(1, 2, 3, 4)));
    Assert.Equal(new uint[] { 1, 2, 3, 4 }, new[] { tm.Top, tm.Left, tm.Right, tm.Bottom });
    // Empty text converts to a value that converts back to empty text.
    Assert.Equal("", conv.ConvertToString(null, us, conv.ConvertFromString(null, us, "")));
    var fl = new FloatTypeDef();
    // The float type's converter turns 1.5 into an instance of the type's own underlying type.
    Assert.IsType(fl.GetUnderlyingType(), ((TypeConverter)Activator.CreateInstance(fl.GetTypeConverter())).ConvertFromString(null, us, "1.5"));
  }
}
