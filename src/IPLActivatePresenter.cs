/*
 * Presenter contract for an activation dialog: it holds a user name and password and raises an
 * event on success.
 */
using XRite.Utility;

namespace CyreLin
{
	public interface IPLActivatePresenter
	{
		event GenericEventHandler EActivatedSuccessfully;

		void ShowDialog();

		string UserName
		{
			get;
			set;
		}

		string Password
		{
			get;
			set;
		}
	}
}
