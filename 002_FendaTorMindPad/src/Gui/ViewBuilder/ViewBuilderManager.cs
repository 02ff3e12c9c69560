/*
 * Keeps a static registry from frame class names to IViewBuilder instances and creates frame views
 * through it. Initialize registers BaseViewBuilder once and requires that some builder claims the
 * class name "Object". That builder becomes the default. GetFrameView picks the builder by the
 * FrameClass name and falls back to the default. Link views are always created directly as
 * BaseLinkView.
 */
using System;
using FendaTor.MindPad.Gui.BaseViews;
using System.Collections;
using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.Gui.ViewBuilder
{
    public sealed class ViewBuilderManager
    {
        /// <summary>
        /// Keys are frame class name strings and values are builder instances; several keys can
        /// share one instance.
        /// </summary>
        private static Hashtable ViewBuilders = new Hashtable();
        private static ArrayList AddedInitializers = new ArrayList();
        private static IViewBuilder FDefaultViewBuilder = null;              

        static bool initialized = false;

        [System.ComponentModel.Browsable(false)]
        public static IViewBuilder DefaultViewBuilder
        {
            get { return FDefaultViewBuilder; }
        }

        public static void Initialize()
        {
            if (!initialized)
            {
                AddInitializer(typeof(BaseViewBuilder));

                // If no builder claimed "Object", initialized stays false. A later call then
                // registers nothing new, because the class is already listed, and throws again.
                if (DefaultViewBuilder == null)
                    throw new DataModelIntegrityException("ViewBuilder for Object frame is not registered");
                
                initialized = true;
            }
        }

        /// <summary>
        /// Builders are created with Activator.CreateInstance, so each class needs a public
        /// parameterless constructor. A class that is not an IViewBuilder, or is already listed, is
        /// only reported to Trace and is not thrown.
        /// </summary>
        private static void AddInitializer(Type builderClass)
        {
            System.Diagnostics.Trace.WriteLine("Initializing view builder: " + builderClass.FullName, "ViewBuilderManager");
            if (!typeof(IViewBuilder).IsAssignableFrom(builderClass))
                System.Diagnostics.Trace.WriteLine("Error: " + builderClass.FullName + " do not realize IViewBuilder", "ViewBuilderManager");
            else if (AddedInitializers.Contains(builderClass))
                System.Diagnostics.Trace.WriteLine("Error: " + builderClass.FullName + " has already been added", "ViewBuilderManager");
            else
            {
                AddedInitializers.Add(builderClass);

                IViewBuilder builder = (Activator.CreateInstance(builderClass) as IViewBuilder);

                string[] frameClasses = builder.GetSupportedFrameClasseNames();
                for (int i = 0; i <= frameClasses.Length - 1; i++)
                {
                    string fClass = frameClasses[i];
                    // The first builder to claim a class name keeps it; later claims are skipped
                    // and logged.
                    if (ViewBuilders.Contains(fClass))
                        System.Diagnostics.Trace.WriteLine("Frame class \"" + fClass + "\" is already registered by " + ViewBuilders[fClass].GetType().FullName + ". Skipped", "ViewBuilderManager");
                    else
                    {
                        ViewBuilders[frameClasses[i]] = builder;
                        if (frameClasses[i] == "Object")
                            FDefaultViewBuilder = builder;
                        System.Diagnostics.Trace.WriteLine("Frame class \"" + fClass + "\" registered successfully", "ViewBuilderManager");
                    }
                }
                System.Diagnostics.Trace.WriteLine(builderClass.FullName + " initialized successfully", "ViewBuilderManager");
            }   
        }

        public static IFrameView GetFrameView(FrameClass fc)
        {            
            if (fc == null)
                throw new ArgumentNullException("fc");
            if (ViewBuilders.Contains(fc.Name))
                return (ViewBuilders[fc.Name] as IViewBuilder).CreateFrameViewInstance(fc);            
            else
            {
                System.Diagnostics.Trace.WriteLine("Frame class \"" + fc.Name + "\" has no registered view builder. Using default.");
                // Initialize must have run first, or DefaultViewBuilder is still null when this
                // fallback is reached.
                return DefaultViewBuilder.CreateFrameViewInstance(fc);
            }
        }

        public static ILinkView GetLinkView()
        {
            return new BaseLinkView();
        }
    }

}
