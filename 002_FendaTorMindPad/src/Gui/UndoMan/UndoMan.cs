/*
 * Static undo and redo manager for ICommand objects that act on a Project. Commands run through Do
 * go onto a size-limited undo stack, and null markers split that stack into groups. Commit closes
 * a group, and Undo, Redo and Rollback each act on one whole group, moving its commands between
 * the undo stack and a plain redo stack. A successful Do clears the redo history. BeforeOperation
 * and AfterOperation report each command's Context with a null sender.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;

using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.Gui.Commands;

namespace FendaTor.MindPad.Gui.UndoMan
{
	public sealed class UndoMan
	{
		/// <summary>
		/// Each Undo pushes a null and then the undone commands, so the top of a group is its
		/// oldest command and Redo replays the group in its original order.
		/// </summary>
		private static Stack redoList;
		/// <summary>
		/// The bottom entry is a null marker, which the Peek loops rely on to stop.
		/// </summary>
		private static StackLimited undoList;

		//Event forwarders
		[Browsable(false)]
		public static event OperationEventHandler
			AfterOperation;
		private static void FireAfterOperation(OperationType OpType, NameValueCollection Context)
		{
			if (AfterOperation!=null)
			{
				AfterOperation(null, new OperationEventArgs(OpType, Context));
			}
		}

		[Browsable(false)]
		public static event OperationEventHandler
			BeforeOperation;

		private static void FireBeforeOperation(OperationType OpType, NameValueCollection Context)
		{
			if (BeforeOperation!=null)
			{
				BeforeOperation(null, new OperationEventArgs(OpType, Context));
			}
		}

        static UndoMan()
        {
            UndoMan.SetUndoDepth(50);
        }

        public static bool CanRedo()
        {
            // Both checks use Count > 1 because each stack keeps a null marker; for example, one
            // undone command leaves redoList as [null, cmd].
            return (redoList.Count>1);
        }
		
        public static bool CanUndo()
        {
            return (undoList.Count>1);
        }

        public static void Commit()
        {
            // Pushes a marker only when the top is not already null, so empty groups do not pile
            // up.
            if (undoList.Peek()!=null)
                undoList.Push(null);
        }

        public static bool Do(Project prj, ICommand cmd)
        {
            // BeforeOperation fires even when the command then fails, but AfterOperation fires
            // only on success.
            FireBeforeOperation(OperationType.DoOperation, cmd.Context);
            if (cmd.Do(prj))
            {
                undoList.Push(cmd);
                // A new command makes every stored redo group unusable, so all of them are
                // dropped.
                redoList.Clear();

                prj.UpdateViews();

                Trace.WriteLine("UndoMan.Do: "+cmd.GetType().Name);
                FireAfterOperation(OperationType.DoOperation, cmd.Context);
                return true;
            }
            else
            {
                // Undoes the open group newest first. For example, if A and B succeed without a
                // Commit and then C fails, B and then A are undone, and C was never pushed. Views
                // are not updated on this path.
                Rollback(prj);
                return false;
            }
        }

        public static void Redo(Project prj)
        {
            if (redoList.Count==0) return;

            // Keeps uncommitted commands below it out of the group being redone.
            if (undoList.Peek() != null)
                undoList.Push(null);

            while (redoList.Peek()!=null) //until we hit a NULL marker in the stack
            {
                ICommand cmd = redoList.Pop() as ICommand;
                FireBeforeOperation(OperationType.RedoOperation, cmd.Context);
                // The command is pushed before Do, so if Do fails, Rollback also calls Undo on it
                // along with the commands already redone; the rest of the group stays on redoList.
                undoList.Push(cmd);
                if (!cmd.Do(prj))
                {
                    Rollback(prj);
                    prj.UpdateViews();
                    return;
                }

                FireAfterOperation(OperationType.RedoOperation, cmd.Context);
            }
            redoList.Pop(); //remove the NULL marker

            // Closes the redone group, so the next Undo takes exactly that group.
            undoList.Push(null); //add a null marker

            prj.UpdateViews();
        }

        public static void Reset()
        {
            redoList.Clear();
            undoList.Clear();
            undoList.Push(null); //push a null marker!
        }

        public static void Rollback(Project prj)
        {
            // Popped commands are discarded, not moved to redoList.
            while (undoList.Peek()!=null) //until we hit a NULL marker in the stack
            {
                ICommand cmd = undoList.Pop() as ICommand;
                cmd.Undo(prj);
            }
        }

        public static void SetUndoDepth(int newDepth)
        {
            // Stack(newDepth) only sets the initial capacity, so only undoList enforces the depth.
            // Both stacks are replaced, so all history is lost.
            redoList = new Stack(newDepth);
            undoList = new StackLimited(newDepth);
            undoList.Push(null);
        }

        public static void Undo(Project prj)
        {
            if (undoList.Count<2) return; //there is no undo information, since the top of the stack always contains a NULL marker, 2 ' member in the stack is the minimum
            if (undoList.Peek()==null) undoList.Pop(); //if the top element is the marker, do a pop & ignore it
            // For example, undoList [null, A, B, null] loses its top marker, then B and A are
            // undone, leaving [null] and redoList [null, B, A] with A on top.
            redoList.Push(null); //push a null marker

            while (undoList.Peek()!=null) //until we hit a NULL marker in the stack
            {
                ICommand cmd = undoList.Pop() as ICommand;
                Trace.WriteLine("UndoMan.Undo: "+cmd.GetType().Name);

                redoList.Push(cmd);
                FireBeforeOperation(OperationType.UndoOperation, cmd.Context);
                cmd.Undo(prj);
                FireAfterOperation(OperationType.UndoOperation, cmd.Context);
            }

            prj.UpdateViews();
        }
	}

	public class OperationEventArgs : EventArgs
	{
		private OperationType _OperationType;
		private NameValueCollection _Context;

		public OperationEventArgs(OperationType opType, NameValueCollection ctx)
		{
			_OperationType=opType;
			_Context=ctx;
		}

		[Browsable(false)]
		public NameValueCollection Context
		{
			get { return _Context;}
			set { _Context=value;}
		}

		[Browsable(false)]
		public OperationType OperationType
		{
			get { return _OperationType;}
			set { _OperationType=value;}
		}
	}

	public class StackLimited
	{
		private ArrayList list;
		private int _maxSize;

		[Browsable(false)]
		public int Count
		{
			get { return list.Count; }
		}

		public StackLimited(int _maxSize): this(_maxSize, 32)
		{
		}

		public StackLimited(int _maxSize, int _initialCapacity)
		{
			this.list = new ArrayList(_initialCapacity);
			this._maxSize = _maxSize;
		}

		public object Peek()
		{
			// Peek and Pop on an empty list throw ArgumentOutOfRangeException from the ArrayList
			// indexer.
			return list[list.Count - 1];
		}

		public object Pop()
		{
			object poppedObject = list[list.Count - 1];
			list.RemoveAt(list.Count - 1);
			return poppedObject;
		}

		public void Clear()
		{
			list.Clear();
		}

		public virtual void Push(object obj)
		{
			// A full stack drops its oldest entry above the bottom marker, which stays for the
			// Peek loops.
			if (list.Count == MaxSize)
				list.RemoveAt(1);

			// With MaxSize 50 and 50 entries, RemoveAt(1) first drops the count to 49, and this
			// Add brings it back to 50.
			list.Add(obj);
		}

		[Browsable(false)]
		public int MaxSize
		{
			get { return _maxSize;}
		}
	}
}
