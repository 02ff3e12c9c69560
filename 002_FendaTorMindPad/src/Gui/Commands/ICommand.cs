namespace FendaTor.MindPad.Gui.Commands
{
    using FendaTor.MindPad.DataModel.Core;
    using FendaTor.MindPad.Gui.Controls;
    /// <summary>
    /// Represents a generic command.
    /// </summary>
    public interface ICommand
    {
        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="prj">The project on which the cmd is acting.</param>
        /// <returns>Returns whether the Do was successful.</returns>
        bool Do(Project prj);
        /// <summary>
        /// Undoes the command.
        /// </summary>
        /// <param name="prj">The project on which the cmd is acting.</param>
        void Undo(Project prj);
        System.Collections.Specialized.NameValueCollection Context { get; }
    }
}
