// Stand-in for the maker's GenericGUI library: wait cursor, message boxes and the folder picker.
using System.Windows.Forms;

namespace GenericGUI
{
    /// <summary>
    /// What presenters show the user besides their own views.
    /// </summary>
    public interface IErrorShower
    {
        bool HourglassVisible { get; set; }

        void PopupMessageBoxWithTitle(string message, string title);

        /// <summary>
        /// Returns true when the user answers yes.
        /// </summary>
        bool PopupYesNoMessageBox(string message, string title);

        /// <summary>
        /// Returns the chosen folder, or null when the user cancels.
        /// </summary>
        string PopupFolderDialog(string folder, string description);
    }

    /// <summary>
    /// Shows real Windows Forms message boxes and folder dialogs. The members are virtual so a
    /// test can put its own answers in place of the dialogs.
    /// </summary>
    public class Shower : IErrorShower
    {
        public virtual bool HourglassVisible
        {
            get { return Cursor.Current == Cursors.WaitCursor; }
            set { Cursor.Current = value ? Cursors.WaitCursor : Cursors.Default; }
        }

        public virtual void PopupMessageBoxWithTitle(string message, string title)
        {
            MessageBox.Show(message, title);
        }

        public virtual bool PopupYesNoMessageBox(string message, string title)
        {
            return MessageBox.Show(message, title, MessageBoxButtons.YesNo) == DialogResult.Yes;
        }

        public virtual string PopupFolderDialog(string folder, string description)
        {
            using (var dialog = new FolderBrowserDialog { Description = description, SelectedPath = folder ?? string.Empty })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : null;
            }
        }
    }
}
