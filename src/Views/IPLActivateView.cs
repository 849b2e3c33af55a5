/*
 * Activation dialog contract in which label and title text can only be set, the code is read back
 * through GetActivationCode, and button clicks and loading arrive as events.
 */
using System.Windows.Forms;
using XRite.Utility;

namespace CyreLin.Views
{
    public interface IPLActivateView : IWin32Window
    {
        event GenericEventHandler EActivateButtonClicked;
        event GenericEventHandler EOnLoadView;
        DialogResult ShowDialog();
        DialogResult DialogResult { get; set; }
        string Title { set; }
        string ActivationCodeLabel { set; }
        string ActivateButton { set; }
        string GetActivationCode();
        void Close();
    }
}
