using System;
using System.Collections;
using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.DataModel.Core
{
	/// <summary>
	/// Yields the project's frames that have a string attribute containing the search text, from
	/// last to first when Reverse is set. The index -1 (forward) or Frames.Count (reverse) means
	/// not yet started.
	/// </summary>
	public class FindFrameTextEnumerator : IEnumerator
	{
		bool FCompleted;
		FindTextInfo FInfo;
		int FIdx;
		Project FProject;

		/// <summary>
		/// True only while the index still sits on its start value, that is, before the first
		/// MoveNext.
		/// </summary>
		private	bool  IsNotStarted()
		{
#line 71 "DataModel\\Core\\FindFrameTextEnumerator.pas"
				if ((
					FInfo.Options & FindTextOptions.Reverse) == 
					FindTextOptions.Reverse)
#line 72 "DataModel\\Core\\FindFrameTextEnumerator.pas"
					return FIdx == FProject.Frames.Count;
				else
#line 74 "DataModel\\Core\\FindFrameTextEnumerator.pas"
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
#line 82 "DataModel\\Core\\FindFrameTextEnumerator.pas"
				attrEnum = fr.Attributes.GetEnumerator();
#line 82 "DataModel\\Core\\FindFrameTextEnumerator.pas"
				while (attrEnum.MoveNext()) {
					a = attrEnum.Current as Attribute;
#line 84 "DataModel\\Core\\FindFrameTextEnumerator.pas"
					// Only attributes whose underlying type is string are searched.
					if (object.Equals(a.AttributeTypeDef.GetUnderlyingType(), typeof(string))) {
#line 85 "DataModel\\Core\\FindFrameTextEnumerator.pas"
						attrVal = a.AttributeValue.ToString();
#line 86 "DataModel\\Core\\FindFrameTextEnumerator.pas"
						// Without CaseSensitive both sides are lowered. The search text was
						// already lowered once in the constructor.
						if ((
							FInfo.Options & FindTextOptions.CaseSensitive) != 
							FindTextOptions.CaseSensitive)
#line 87 "DataModel\\Core\\FindFrameTextEnumerator.pas"
							attrVal = attrVal.ToLower();
#line 88 "DataModel\\Core\\FindFrameTextEnumerator.pas"
						i = attrVal.IndexOf(FInfo.Text);
#line 89 "DataModel\\Core\\FindFrameTextEnumerator.pas"
						if (i < 0)
#line 90 "DataModel\\Core\\FindFrameTextEnumerator.pas"
							result = false;
						else
#line 92 "DataModel\\Core\\FindFrameTextEnumerator.pas"
						if ((
							FInfo.Options & FindTextOptions.WholeWord) == 
							FindTextOptions.WholeWord) {
#line 94 "DataModel\\Core\\FindFrameTextEnumerator.pas"
							// Each occurrence is tested until one stands as a whole word.
							do {
							// The ends of the string count as whitespace. For "a cat" searched for
							// "cat", i is 2, before is ' ', and 2 + 3 is not below 5, so after is
							// ' '.
							if (i > 0)
#line 95 "DataModel\\Core\\FindFrameTextEnumerator.pas"
								before = attrVal[i - 1];
							else
#line 97 "DataModel\\Core\\FindFrameTextEnumerator.pas"
								before = ' ';
#line 98 "DataModel\\Core\\FindFrameTextEnumerator.pas"
							// The expression (i + Length + 1) - 1 is just the character right
							// after the match.
							if (i + FInfo.Text.Length < attrVal.Length)
#line 99 "DataModel\\Core\\FindFrameTextEnumerator.pas"
								after = attrVal[(i + FInfo.Text.Length + 1) - 1];
							else
#line 101 "DataModel\\Core\\FindFrameTextEnumerator.pas"
								after = ' ';
#line 102 "DataModel\\Core\\FindFrameTextEnumerator.pas"
							// Punctuation breaks a whole-word match: "cat," does not match "cat",
							// while "cat here" does.
							result = (
								char.IsWhiteSpace(before) && 
								char.IsWhiteSpace(after));
							i = i < attrVal.Length ? attrVal.IndexOf(FInfo.Text, i + 1) : -1;
							} while (!result && i >= 0);
#line 103 "DataModel\\Core\\FindFrameTextEnumerator.pas"
							// Stopping here keeps a later attribute from resetting result to
							// false.
							if (result)
#line 104 "DataModel\\Core\\FindFrameTextEnumerator.pas"
								break;
						}
						else {
#line 108 "DataModel\\Core\\FindFrameTextEnumerator.pas"
							result = true;
#line 109 "DataModel\\Core\\FindFrameTextEnumerator.pas"
							break;
						}
					}
				}
#line 112 "DataModel\\Core\\FindFrameTextEnumerator.pas"
				return result;
		}
	
		internal	FindFrameTextEnumerator(Project prj, FindTextInfo fti)
		{
#line 42 "DataModel\\Core\\FindFrameTextEnumerator.pas"
			// FindTextInfo is a struct, so lowering Text here leaves the caller's copy untouched.
			FInfo = fti;
#line 43 "DataModel\\Core\\FindFrameTextEnumerator.pas"
				if ((
					FInfo.Options & FindTextOptions.CaseSensitive) != 
					FindTextOptions.CaseSensitive)
#line 44 "DataModel\\Core\\FindFrameTextEnumerator.pas"
					FInfo.Text = FInfo.Text.ToLower();
#line 45 "DataModel\\Core\\FindFrameTextEnumerator.pas"
			FProject = prj;
#line 46 "DataModel\\Core\\FindFrameTextEnumerator.pas"
			Reset();
		}
	
#line 51 "DataModel\\Core\\FindFrameTextEnumerator.pas"
		/// <summary>
		/// Throws before the first MoveNext and again after the last match.
		/// </summary>
		public	object  Current { get {
#line 53 "DataModel\\Core\\FindFrameTextEnumerator.pas"
				if (IsNotStarted())
#line 54 "DataModel\\Core\\FindFrameTextEnumerator.pas"
					throw new InvalidOperationException("Enumeration is not started yet.");
#line 56 "DataModel\\Core\\FindFrameTextEnumerator.pas"
				if (FCompleted)
#line 57 "DataModel\\Core\\FindFrameTextEnumerator.pas"
					throw new InvalidOperationException("Enumeration finished");
#line 60 "DataModel\\Core\\FindFrameTextEnumerator.pas"
				return FProject.Frames[FIdx];
				} }

#line 63 "DataModel\\Core\\FindFrameTextEnumerator.pas"
		public	bool  MoveNext()
		{
			int count;
			bool result;
#line 65 "DataModel\\Core\\FindFrameTextEnumerator.pas"
				if (FCompleted)
#line 66 "DataModel\\Core\\FindFrameTextEnumerator.pas"
					result = false;
				else {
#line 68 "DataModel\\Core\\FindFrameTextEnumerator.pas"
					count = FProject.Frames.Count;
#line 69 "DataModel\\Core\\FindFrameTextEnumerator.pas"
					// With no frames the enumeration ends at once and the index stays at its start
					// value.
					if (count == 0) {
#line 70 "DataModel\\Core\\FindFrameTextEnumerator.pas"
						result = false;
#line 71 "DataModel\\Core\\FindFrameTextEnumerator.pas"
						FCompleted = true;
					}
					else {
#line 78 "DataModel\\Core\\FindFrameTextEnumerator.pas"
							if ((
								FInfo.Options & FindTextOptions.Reverse) == 
								FindTextOptions.Reverse) {
#line 80 "DataModel\\Core\\FindFrameTextEnumerator.pas"
							FIdx--;
#line 81 "DataModel\\Core\\FindFrameTextEnumerator.pas"
							while ((
								FIdx >= 0) && !TryFrame(FProject.Frames[FIdx]))
#line 82 "DataModel\\Core\\FindFrameTextEnumerator.pas"
								FIdx--;
#line 84 "DataModel\\Core\\FindFrameTextEnumerator.pas"
							// Once completed, MoveNext keeps returning false until Reset.
							FCompleted = FIdx == -1;
						}
						else {
#line 87 "DataModel\\Core\\FindFrameTextEnumerator.pas"
							FIdx++;
#line 88 "DataModel\\Core\\FindFrameTextEnumerator.pas"
							while ((
								FIdx < count) && !TryFrame(FProject.Frames[FIdx]))
#line 89 "DataModel\\Core\\FindFrameTextEnumerator.pas"
								FIdx++;
#line 91 "DataModel\\Core\\FindFrameTextEnumerator.pas"
							// The count is read on each call, so forward search stops at the
							// current size of the project.
							FCompleted = FIdx == count;
						}
#line 93 "DataModel\\Core\\FindFrameTextEnumerator.pas"
						result = !FCompleted;
					}
				}
#line 95 "DataModel\\Core\\FindFrameTextEnumerator.pas"
				return result;
		}

#line 98 "DataModel\\Core\\FindFrameTextEnumerator.pas"
		public	void  Reset()
		{
#line 100 "DataModel\\Core\\FindFrameTextEnumerator.pas"
			FCompleted = false;
#line 101 "DataModel\\Core\\FindFrameTextEnumerator.pas"
				if ((
					FInfo.Options & FindTextOptions.Reverse) == 
					FindTextOptions.Reverse)
#line 102 "DataModel\\Core\\FindFrameTextEnumerator.pas"
					FIdx = FProject.Frames.Count;
				else
#line 104 "DataModel\\Core\\FindFrameTextEnumerator.pas"
					FIdx = -1;
		}
	}
}
