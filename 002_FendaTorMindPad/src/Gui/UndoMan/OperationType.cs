namespace FendaTor.MindPad.Gui.UndoMan
{
    using System.Windows.Forms;
    /// <summary>
    /// Defines the possible operations on the delegated object...
    /// </summary>
    public enum OperationType : byte
    {
        /// <summary>
        /// Byte-backed and zero-based: DoOperation is 0, UndoOperation 1, RedoOperation 2.
        /// </summary>
        DoOperation,
        UndoOperation,
        RedoOperation
    }
    /// <summary>
    /// Handles undo/redo events.
    /// </summary>
    public delegate void OperationEventHandler(object s, OperationEventArgs e);
}
