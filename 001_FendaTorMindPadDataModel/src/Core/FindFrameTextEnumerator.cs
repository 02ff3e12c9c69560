/*
 * Walks a project's frames and stops at each one that has a string-typed attribute containing the
 * search text, going backward when the Reverse option is set. The constructor lowercases its copy
 * of the text unless CaseSensitive is set, and TryFrame lowercases attribute values the same way.
 * MoveNext moves the shared index FIdx past frames that TryFrame rejects. Current is valid only
 * after MoveNext returns true.
 */
using System;
using System.Collections;
using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.DataModel.Core
{
	public class FindFrameTextEnumerator : IEnumerator
	{
		bool FCompleted;
		FindTextInfo FInfo;
		/// <summary>
		/// This is the position in Project.Frames. It is -1 before a forward walk and Frames.Count
		/// before a reverse one, which is what IsNotStarted tests.
		/// </summary>
		int FIdx;
		Project FProject;

		private	bool  IsNotStarted()
		{
				if ((
					FInfo.Options & FindTextOptions.Reverse) == 
					FindTextOptions.Reverse)
					return FIdx == FProject.Frames.Count;
				else
					return FIdx == -1;
		}

		private	bool  TryFrame(Frame fr)
		{
			Attribute a;
			int i;
			bool result;
			char before;
			string attrVal;
			char after;
			IEnumerator attrEnum;
			result = false;
				attrEnum = fr.Attributes.GetEnumerator();
				while (attrEnum.MoveNext()) {
					a = attrEnum.Current as Attribute;
					// Only attributes whose type definition reports string are searched.
					if (object.Equals(a.AttributeTypeDef.GetUnderlyingType(), typeof(string))) {
						attrVal = a.AttributeValue.ToString();
						if ((
							FInfo.Options & FindTextOptions.CaseSensitive) != 
							FindTextOptions.CaseSensitive)
							attrVal = attrVal.ToLower();
						i = attrVal.IndexOf(FInfo.Text);
						// If the text does not occur in this attribute, the loop moves on to the
						// next attribute.
						if (i < 0)
							result = false;
						else
						if ((
							FInfo.Options & FindTextOptions.WholeWord) == 
							FindTextOptions.WholeWord) {
							// Each occurrence is tested until one stands as a whole word.
							do {
							// A string edge counts as whitespace. For "cat" in "a cat", i = 2,
							// before is ' ', after is past the end, so it matches. In "concat",
							// before is 'n' and the next search returns -1, so the result is
							// false.
							if (i > 0)
								before = attrVal[i - 1];
							else
								before = ' ';
							if (i + FInfo.Text.Length < attrVal.Length)
								after = attrVal[(i + FInfo.Text.Length + 1) - 1];
							else
								after = ' ';
							result = (
								char.IsWhiteSpace(before) && 
								char.IsWhiteSpace(after));
							i = i < attrVal.Length ? attrVal.IndexOf(FInfo.Text, i + 1) : -1;
							} while (!result && i >= 0);
							if (result)
								break;
						}
						else {
							result = true;
							break;
						}
					}
				}
				return result;
		}
	
		internal	FindFrameTextEnumerator(Project prj, FindTextInfo fti)
		{
			// FInfo is a struct, so lowercasing changes only this copy, not the caller's
			// FindTextInfo.
			FInfo = fti;
				if ((
					FInfo.Options & FindTextOptions.CaseSensitive) != 
					FindTextOptions.CaseSensitive)
					FInfo.Text = FInfo.Text.ToLower();
			FProject = prj;
			Reset();
		}
	
		public	object  Current { get {
				if (IsNotStarted())
					throw new InvalidOperationException("Enumeration is not started yet.");
				if (FCompleted)
					throw new InvalidOperationException("Enumeration finished");
				return FProject.Frames[FIdx];
				} }

		public	bool  MoveNext()
		{
			int count;
			bool result;
				if (FCompleted)
					result = false;
				else {
					count = FProject.Frames.Count;
					if (count == 0) {
						result = false;
						FCompleted = true;
					}
					else {
							if ((
								FInfo.Options & FindTextOptions.Reverse) == 
								FindTextOptions.Reverse) {
							FIdx--;
							while ((
								FIdx >= 0) && !TryFrame(FProject.Frames[FIdx]))
								FIdx--;
							FCompleted = FIdx == -1;
						}
						else {
							FIdx++;
							while ((
								FIdx < count) && !TryFrame(FProject.Frames[FIdx]))
								FIdx++;
							FCompleted = FIdx == count;
						}
						result = !FCompleted;
					}
				}
				return result;
		}

		public	void  Reset()
		{
			FCompleted = false;
				if ((
					FInfo.Options & FindTextOptions.Reverse) == 
					FindTextOptions.Reverse)
					FIdx = FProject.Frames.Count;
				else
					FIdx = -1;
		}
	}
}
