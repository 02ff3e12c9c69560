using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Collections;

namespace FendaTor.MindPad.DataModel.Core
{
    /// <summary>
    /// Implements the enumerator for searching the text of the notes in a project.
    /// In the course of this run, "found" items will be flagged for reference.
    /// </summary>
    public class FindFrameTextEnumerator : IEnumerator
    {
        #region Variables

        Project prj = null;
        FindTextInfo fti = null; 
        int currIndex = -1;
        int startAt = 0;
        int endAt = 0;

        #endregion

        #region Construction

        public FindFrameTextEnumerator(Project prj, FindTextInfo fti)
        {
            Debug.Assert(prj != null && fti != null);
            this.prj = prj;
            this.fti = fti;

            startAt = 0;
            // The search range is fixed here, so results added to FindProcess later are not
            // visited.
            endAt = prj.FindProcess.TotalSteps;
        }

        #endregion
        #region IEnumerator Members

        public object Current
        {
            // Valid only after MoveNext has returned true; before that currIndex is -1.
            get { return prj.FindProcess[currIndex]; }
        }

        public bool MoveNext()
        {
            if (prj.FindProcess != null)
            {
                // Resumes one past the last match, or at startAt after construction or Reset.
                for (int i = (currIndex < 0 ? startAt : currIndex + 1); i < endAt; i++)
                {
                    FindInstance fi = prj.FindProcess[i];
                    // With no model filter, every scanned instance is flagged in use, even those
                    // the XRefsOnly test rejects.
                    if (fti.ModelName == null || fti.ModelName.Length == 0)
                        fi.InUse = true;

                    if ((fi != null) &&
                        (fti.ModelName == null || fti.ModelName.Length == 0 || fi.Name.CompareTo(fti.ModelName) == 0) &&
                        (!fti.XRefsOnly || fi.IsXref))
                    {
                        currIndex = i;
                        return true;
                    }
                }
            }

            return false;
        }

        public void Reset()
        {
            currIndex = -1;
        }

        #endregion
    }

}
