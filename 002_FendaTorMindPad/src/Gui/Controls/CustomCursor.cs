/*
 * Maps mouse operations and frame resize directions to cursors. The static constructor fills two
 * tables once, and two lookups serve them by enum value. Most entries are stock Windows Forms
 * cursors. The add-frame and add-link cursors come from an embedded resource set that is opened on
 * first use and closed once the tables are filled, and Cursors.Default replaces any cursor that
 * cannot be loaded.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using System.Reflection;

namespace FendaTor.MindPad.Gui.Controls
{
    internal class CustomCursor
    {
        private static Cursor[] operationCursors;
        private static Cursor[] resizeCursors;
        private static ResourceSet resCursors;
        private static bool initializationError;

        static CustomCursor()
        {
            initializationError = false;
            // The arrays are sized by the number of enum members and indexed by their integer
            // values, so both enums must be numbered 0 to n-1 without gaps. A member not assigned
            // below stays null.
            operationCursors = new Cursor[Enum.GetValues(typeof(MouseOperationType)).Length];
            resizeCursors = new Cursor[Enum.GetValues(typeof(ResizeDir)).Length];

            operationCursors[(int)MouseOperationType.None] = Cursors.Default;
            operationCursors[(int)MouseOperationType.TrackSelection] = Cursors.Default;
            operationCursors[(int)MouseOperationType.DragSelection] = Cursors.Hand;
            operationCursors[(int)MouseOperationType.PreResizeFrame] = Cursors.Cross;

            operationCursors[(int)MouseOperationType.AddFrame] = GetCursor("AddFrame");
            operationCursors[(int)MouseOperationType.AddLink] = GetCursor("AddLink");
            
            operationCursors[(int)MouseOperationType.ResizeFrame] = Cursors.Default;

            resizeCursors[(int)ResizeDir.ResizeNone] = Cursors.Default;
            resizeCursors[(int)ResizeDir.ResizeTop] = Cursors.SizeNS;
            resizeCursors[(int)ResizeDir.ResizeTopRight] = Cursors.SizeNESW;
            resizeCursors[(int)ResizeDir.ResizeTopLeft] = Cursors.SizeNWSE;
            resizeCursors[(int)ResizeDir.ResizeBottom] = Cursors.SizeNS;
            resizeCursors[(int)ResizeDir.ResizeBottomRight] = Cursors.SizeNWSE;
            resizeCursors[(int)ResizeDir.ResizeBottomLeft] = Cursors.SizeNESW;
            resizeCursors[(int)ResizeDir.ResizeRight] = Cursors.SizeWE;
            resizeCursors[(int)ResizeDir.ResizeLeft] = Cursors.SizeWE;

            // The ResourceSet is needed only while the two resource cursors are read; the Cursor
            // objects already stored stay in the array after it is closed.
            if (resCursors != null)
            {
                resCursors.Close();
                resCursors = null;
            }
        }

        /// <summary>
        /// An enum value outside the array range throws IndexOutOfRangeException; ResizeCursors
        /// behaves the same way.
        /// </summary>
        public static Cursor OperationTypeCursors(MouseOperationType idx)
        {
            return operationCursors[(int)idx];
        }

        public static Cursor ResizeCursors(ResizeDir idx)
        {
            return resizeCursors[(int)idx];
        }

        private static Cursor GetCursor(string cName)
        {
            Cursor result = Cursors.Default;

            if (initializationError) 
                return result;
            // The flag is set before loading, so a missing resource stream or a failing
            // ResourceSet leaves it true, and later calls then return Cursors.Default without
            // trying again.
            initializationError = true; // shunt for exceptions

            if (resCursors == null)
            {
                Stream ressrc = typeof(CustomCursor).Assembly.GetManifestResourceStream("WorkspaceCursors.resources");
                if (ressrc != null)
                    try
                    {
                        resCursors = new ResourceSet(ressrc);
                        initializationError = false; // all normal
                    }
                    catch (Exception)
                    {
                        return result;
                    }
                    finally
                    {
                        ressrc.Close();
                    }
            }
            if (resCursors != null)
                result = (resCursors.GetObject(cName + ".cur") as Cursor);
            if (result == null)
                result = Cursors.Default;
            return result;
        }
    }
}
