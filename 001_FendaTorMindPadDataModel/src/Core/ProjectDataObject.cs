using System;
using System.Collections;
using System.ComponentModel;
using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.DataModel.Core
{
	/// <summary>
	/// Copies a selection of frames and links into new collections. A link is copied only when both
	/// of its ends were selected too.
	/// </summary>
	[Serializable] 
	internal partial class ProjectDataObject
	{
		FrameCollection FFrames;
		LinkCollection FLinks;

		private	void  FillData(object[] objArr)
		{
			int i;
			Frame fr;
			Frame newFrame;
			Link lnk;
			Frame newFrA;
			Frame newFrB;
#line 19 "DataModel\\Core\\ProjectDataObject.pas"
				// Maps each original frame to its clone, so that copied links can be attached to
				// the clones.
				Hashtable frameMap = new Hashtable();
#line 20 "DataModel\\Core\\ProjectDataObject.pas"
				// Non-frame entries wait until every frame is cloned. This way a link finds its
				// ends wherever they sit in the array.
				ArrayList rest = new ArrayList();
			{
#line 22 "DataModel\\Core\\ProjectDataObject.pas"
				int _a = 0;
#line 22 "DataModel\\Core\\ProjectDataObject.pas"
				int _b = objArr.Length - 1;
				if (_b >= _a) {
				i = _a;
				_b++;
				do {
					if (	objArr[i] is Frame) {
#line 24 "DataModel\\Core\\ProjectDataObject.pas"
						fr = objArr[i] as Frame;
#line 25 "DataModel\\Core\\ProjectDataObject.pas"
						newFrame = fr.Clone() as Frame;
#line 26 "DataModel\\Core\\ProjectDataObject.pas"
						frameMap[fr] = newFrame;
#line 27 "DataModel\\Core\\ProjectDataObject.pas"
						FFrames.Add(newFrame);
					}
					else
#line 29 "DataModel\\Core\\ProjectDataObject.pas"
						rest.Add(objArr[i]);
					i++;
				} while(i != _b);
			}
			}
			{
#line 32 "DataModel\\Core\\ProjectDataObject.pas"
				int _a = 0;
#line 32 "DataModel\\Core\\ProjectDataObject.pas"
				int _b = rest.Count - 1;
				if (_b >= _a) {
				i = _a;
				_b++;
				do {
#line 33 "DataModel\\Core\\ProjectDataObject.pas"
					// Every entry left in rest is read as a link.
					lnk = rest[i] as Link;
#line 34 "DataModel\\Core\\ProjectDataObject.pas"
					fr = lnk.EndA.ConnectedFrame;
#line 35 "DataModel\\Core\\ProjectDataObject.pas"
					newFrame = lnk.EndB.ConnectedFrame;
#line 36 "DataModel\\Core\\ProjectDataObject.pas"
					newFrA = frameMap[fr] as Frame;
#line 37 "DataModel\\Core\\ProjectDataObject.pas"
					newFrB = frameMap[newFrame] as Frame;
#line 38 "DataModel\\Core\\ProjectDataObject.pas"
					// A link with either end outside the selection is dropped, so no copy ever
					// points at an original frame.
					if ((
						newFrA != null) && (
						newFrB != null))
#line 39 "DataModel\\Core\\ProjectDataObject.pas"
						FLinks.Add(new Link(newFrA, newFrB, lnk));
					i++;
				} while(i != _b);
			}
			}
		}

		[BrowsableAttribute(false)]
		public	bool  ContainsFrames { get { 
#line 45 "DataModel\\Core\\ProjectDataObject.pas"
				return FFrames.Count > 0;
				} }
		[BrowsableAttribute(false)]
		public	bool  ContainsLinks { get { 
#line 46 "DataModel\\Core\\ProjectDataObject.pas"
				return FLinks.Count > 0;
				} }

		public	ProjectDataObject(object[] objArr)
		{
#line 14 "DataModel\\Core\\ProjectDataObject.pas"
			FFrames = new FrameCollection(null);
#line 14 "DataModel\\Core\\ProjectDataObject.pas"
			FLinks = new LinkCollection(null);
#line 15 "DataModel\\Core\\ProjectDataObject.pas"
			FillData(objArr);
		}
	
		[BrowsableAttribute(false)]
		public	FrameCollection  Frames { get { 
#line 42 "DataModel\\Core\\ProjectDataObject.pas"
				return FFrames;
				} }
		[BrowsableAttribute(false)]
		public	LinkCollection  Links { get { 
#line 43 "DataModel\\Core\\ProjectDataObject.pas"
				return FLinks;
				} }
	}
}
