using System;
using System.ComponentModel;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using FendaTor.MindPad.DataModel.Persistance;

namespace FendaTor.MindPad.DataModel.Core
{
    /// <summary>
    /// Static holder of the single current project. Each create or open replaces it without saving
    /// the previous one.
    /// </summary>
    [Guid("FE6F7A96-275A-49BF-9199-D14DC14D9F01")]
    public sealed partial class ProjectManager
    {
        private static Project FProject;

        private static void DoSaveProject(Project prj, string FileName)
        {
            System.Diagnostics.Trace.WriteLine("ProjectManager.DoSaveProject: " + FileName);
            // The store is closed even when adding or committing fails.
            IStorage Store = new ZipStorage(FileName, StorageMode.Create);
            try
            {
                Store.AddObject(prj, "ProjectData");
                Store.Commit();
                // Reached only after Commit succeeds, so a failed save does not record the current
                // version as saved.
                prj.FVersionSaved = prj.FVersion;
            }
            finally
            {
                Store.Close();
            }
        }
     	/// <summary>
        /// Creates a new instance of project with default settings and returns it.
        /// </summary>
        public static Project CreateProject()
        {
            System.Diagnostics.Trace.WriteLine("ProjectManager.CreateProject");
            Project Result = new Project();
            Result.DefaultFrameClass = ModelManager.RootFrameClass;
            FProject = Result;
            return Result;
        }
        /// <summary>
        /// Creates a new instance of project from specified template and returns it.
        /// </summary>
        public static Project CreateProjectFromTemplate(string templateFile)
        {
            System.Diagnostics.Trace.WriteLine("ProjectManager.CreateProjectFromTemplate: " + templateFile);
            // OpenProject already makes the template current. Clearing FFileName means SaveProject
            // throws until SaveProjectAs is used, so the template file is not overwritten by
            // accident.
            Project Result = OpenProject(templateFile);
            Result.FFileName = "";
            Result.DefaultFrameClass = ModelManager.RootFrameClass;
            Result.MetaData.Author = System.Environment.UserName;
            FProject = Result;
            return Result;
        }
        /// <summary>
        /// Opens the project from specified file
        /// </summary>
     	public static Project OpenProject(
            [In]
            String fileName)
        {
            // If loading fails, the current project stays as it was. A non-Project result gives
            // null, so the next line throws, and that is reported as the generic "Error opening
            // Project".
            Project Result = null;
            System.Diagnostics.Trace.WriteLine("ProjectManager.OpenProject: " + fileName);
            IStorage Store = new ZipStorage(fileName, StorageMode.Open);
            try
            {
                try
                {
                    Result = Store.GetObject("ProjectData") as Project;
                    Result.FFileName = fileName;
                    FProject = Result;
                }
                catch (Exception ex)
                {
                    // Only the inner exception's message is kept; the exception itself is not
                    // chained.
                    if (ex.InnerException != null)
                        throw new DataModelException("Error opening Project: "+ex.InnerException.Message);
                    else
                        throw new DataModelException("Error opening Project");
                }
            }
            finally
            {
                Store.Close();
            }
            return Result;
        }
        /// <summary>
        /// Closes currently opened project
        /// </summary>
        /// <remarks>
        /// If current project is not saved all changes will be lost
        /// </remarks>
        public static void CloseProject()
        {
            // Drops the reference only; unsaved changes are lost without a prompt.
            if (FProject != null)
                FProject = null;
        }
        /// <summary>
        /// Saves project to file specified during opening
        /// </summary>
        public static void SaveProject()
        {
            if (FProject != null)
            {
                // Throws for a project never saved, including one created from a template.
                if (String.IsNullOrEmpty(FProject.FFileName))
                    throw new DataModelIntegrityException("Current Project is not saved yet. Use SaveProjectAs() instead.");
                SaveProjectAs(FProject.FFileName);
            }
        }
        /// <summary>
        /// Saves project in specified file
        /// </summary>
        public static void SaveProjectAs(
            [In]
            string fileName)
        {
            if (FProject != null)
            {
                DoSaveProject(FProject, fileName);
                // The file name changes only after the save succeeds.
                FProject.FFileName = fileName;
            }
        }
        /// <summary>
        /// Saves current project in file as template
        /// </summary>
        /// <remarks>
        /// Template is a project with some of it's properties reset
        /// to default, such as creation date, author and so on
        /// </remarks>
        public static void SaveProjectAsTemplate(string FileName)
        {
            if (FProject != null)
            {
                System.Diagnostics.Trace.WriteLine("ProjectManager.SaveProjectAsTemplate: " + FileName);
                DateTime PrevCreatedDt = FProject.MetaData.CreatedDate;
                int PrevVersionSaved = FProject.FVersionSaved;
                // The template gets the current time as its creation date, and the project's own
                // date is put back after saving, as is its saved state: the template is not the
                // project's own file.
                FProject.MetaData.FCreatedDate = DateTime.Now;
                try
                {
                    DoSaveProject(FProject, FileName);
                }
                finally
                {
                    FProject.MetaData.FCreatedDate = PrevCreatedDt;
                    FProject.FVersionSaved = PrevVersionSaved;
                }
            }
        }
        /// <summary>
        /// Gets current project
        /// </summary>
        [Browsable(false)]
        public static Project CurrentProject
        {
            get { return FProject; }
        }
    }
}
