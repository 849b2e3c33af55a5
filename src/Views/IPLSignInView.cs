using System.Linq;
using XRite.Localization;
using XRite.Utility;
using XRite.UI;

namespace CyreLin.Views
{
	/// <summary>
	/// Contract between the sign-in dialog and the code that drives it. The interface only raises
	/// events and exposes setters, so the driving code owns every label's text, the credentials
	/// placed in the fields and the dialog's final result. Extending IWin32Window lets the dialog
	/// itself serve as the owner window for any box it opens, such as a folder picker. Labels and
	/// buttons have no getters, so their texts must be kept elsewhere if they are needed again.
	/// Island mode and logged-in status arrive as separate calls, so the form must handle any order
	/// of the two. ShowDialog blocks until the form closes, so state has to be set before that call
	/// or from handlers raised while it runs.
	/// </summary>
	public interface IPLSignInView : System.Windows.Forms.IWin32Window
	{
		/// <summary>
		/// Event fires when a sign in attempt is made.
		/// </summary>
		event GenericEventHandler SignInButtonClicked;

		/// <summary>
		/// Event fires when Work Offline button clicked.
		/// </summary>
		event GenericEventHandler WorkOfflineClicked;

		/// <summary>
		/// Event fires when the Change Cache Folder button clicked.
		/// </summary>
		event GenericEventHandler ChangeCacheFolderButtonClicked;

		/// <summary>
		/// Event fires when the host needs to populate/refresh the form's contents.
		/// </summary>
		event GenericEventHandler EOnLoadView;

		/// <summary>
		/// This method opens the sign in form modally, returning the status of the user's 
		/// interaction.
		/// </summary>
		/// <returns>The dialog result of the modal form.</returns>
		System.Windows.Forms.DialogResult ShowDialog();

		/// <summary>
		/// Returns the dialog result established by user's interaction with this form.
		/// Cancel on Close otherwise Cancel or OK.
		/// </summary>
		System.Windows.Forms.DialogResult DialogResult { get; set; }

		/// <summary>
		/// This string set the contents of the form Title (label at the top of the form)
		/// </summary>
		string Title { set; }

		/// <summary>
		/// This string sets the contents of the user name label.
		/// </summary>
		string UserIdLabel { set; }

		/// <summary>
		/// This string sets the contents of the password label.
		/// </summary>
		string PasswordLabel { set; }

		/// <summary>
		/// This string sets the contents of the Sign In button.
		/// </summary>
		string SignInText { set; }

		/// <summary>
		/// This string sets the contents of the Log Out button.
		/// </summary>
		string LogOutText { set; } 

		/// <summary>
		/// This string sets the contents of the work offline button.
		/// </summary>
		string WorkOfflineLabel { set; }

		/// <summary>
		/// This string sets the contents of the change cache folder button.
		/// </summary>
		string ChangeCacheFolderButton { set; }

		/// <summary>
		/// This method sets the user's name on the form.
		/// </summary>
		/// <param name="userName">The user's name.</param>
		void SetUserName(string userName);

		/// <summary>
		/// This method gets the tsl user's name from the form.
		/// </summary>
		/// <returns>The value typed into the form by the user.</returns>
		string GetUserName();

		/// <summary>
		/// This method sets the password on the form.
		/// </summary>
		/// <param name="password">The user's password.</param>
		void SetPassword(string password);

		/// <summary>
		/// This method gets the tsl password from the form
		/// </summary>
		/// <returns>The value typed into the form by the user.</returns>
		string GetPassword();

		/// <summary>
		/// Sets whether island mode is enable or disabled.  Island mode is true when
		/// plive is unable to connect to tsl.
		/// </summary>
		void SetIslandMode(bool islandMode);

		/// <summary>
		/// Sets the sign in form for loged in status.
		/// </summary>
		/// <param name="loggedIn">true if the user is already logged in to PLIVE whether logging 
		/// in or logging off.  False when the user is not logged in to PLIVE.</param>
		void SetLoggedInStatus(bool loggedIn);

		/// <summary>
		/// This method closes the form.
		/// </summary>
		void Close();
	}
}
