/*
 * Builds a separate copy of the frames and links held in an object array. The constructor creates
 * empty collections and then calls FillData. The first pass clones each frame and records each
 * original-to-clone pair in frameMap. The second pass rebuilds links between the cloned ends.
 */
using System;
using System.Collections;
using System.ComponentModel;
using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.DataModel.Core
{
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
				Hashtable frameMap = new Hashtable();
				ArrayList rest = new ArrayList();
			{
				int _a = 0;
				int _b = objArr.Length - 1;
				if (_b >= _a) {
				i = _a;
				// Raising the bound makes the do-while run i from 0 through Length - 1 and stop
				// when i reaches Length.
				_b++;
				do {
					if (	objArr[i] is Frame) {
						fr = objArr[i] as Frame;
						newFrame = fr.Clone() as Frame;
						frameMap[fr] = newFrame;
						FFrames.Add(newFrame);
					}
					else
						rest.Add(objArr[i]);
					i++;
				} while(i != _b);
			}
			}
			{
				int _a = 0;
				int _b = rest.Count - 1;
				if (_b >= _a) {
				i = _a;
				_b++;
				do {
					// Every item that is not a Frame is cast to Link here.
					lnk = rest[i] as Link;
					fr = lnk.EndA.ConnectedFrame;
					newFrame = lnk.EndB.ConnectedFrame;
					newFrA = frameMap[fr] as Frame;
					newFrB = frameMap[newFrame] as Frame;
					// A link is dropped unless both of its end frames were also in the array and
					// therefore appear in frameMap.
					if ((
						newFrA != null) && (
						newFrB != null))
						FLinks.Add(new Link(newFrA, newFrB, lnk));
					i++;
				} while(i != _b);
			}
			}
		}

		[BrowsableAttribute(false)]
		public	bool  ContainsFrames { get { 
				return FFrames.Count > 0;
				} }
		[BrowsableAttribute(false)]
		public	bool  ContainsLinks { get { 
				return FLinks.Count > 0;
				} }

		public	ProjectDataObject(object[] objArr)
		{
			FFrames = new FrameCollection(null);
			FLinks = new LinkCollection(null);
			FillData(objArr);
		}
	
		[BrowsableAttribute(false)]
		public	FrameCollection  Frames { get { 
				return FFrames;
				} }
		[BrowsableAttribute(false)]
		public	LinkCollection  Links { get { 
				return FLinks;
				} }
	}
}
