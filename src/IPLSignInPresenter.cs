/*
 * Presenter contract for signing in through an interactive dialog or by silent login.
 */
namespace CyreLin
{
	public interface IPLSignInPresenter
	{
		void ShowDialog();

		void SilentLogin();
	}
}
