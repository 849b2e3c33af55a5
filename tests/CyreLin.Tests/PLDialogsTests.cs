/*
 * Drives the sign-in, island-mode, activation, palette-chooser, filter and subscription-check
 * dialogs end to end against the test service folder. xUnit builds a new instance per test, so the
 * constructor points the three CYRELIN_ variables at the shared server copy and at fresh host and
 * credential folders under a random temp root. Dispose restores the variables and deletes that
 * root. Helpers build PLDialogs, wire presenters to real views, show them, and click controls
 * found by name. Non-modal popups go through the Popups shower, which records each message and
 * dequeues planned yes/no answers. Modal forms are driven by a timer that WhenShown arms before
 * the triggering click; a failure there is rethrown from Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Linq;
using ATSIICore;
using ATSIICore.ColorLibrary;
using CyreLin;
using CyreLin.Models;
using CyreLin.Utility;
using CyreLin.Views;
using GenericGUI;
using XRite.UI.TigerStudio.Dialogs;
using Xunit;
using ListBoxItem = XRite.UI.TigerStudio.ListBox.ListBoxItem;
using Timer = System.Windows.Forms.Timer;

/// <summary>
/// The dialog jobs (3 to 8) wired by PLDialogs as the example host does, on the test service, each
/// test on its own host data and credential folders. Views are shown and clicked as a user does;
/// popups are answered by the shower, modal dialogs from a timer.
/// </summary>
public class PLDialogsTests : IDisposable
{
	/// <summary>
	/// TestInks is the one palette the built-in account lists; PersonalInks belongs to the second
	/// account and is refused to the built-in one (see PLSDKWrapperTests).
	/// </summary>
	private const string TestInks = "7e570001-0000-4000-8000-000000000001", PersonalInks = "7e570001-0000-4000-8000-000000000002";
	private static readonly string[] Variables = { "CYRELIN_SERVER", "CYRELIN_HOST_DATA", "CYRELIN_CREDENTIALS" };
	private static readonly string Server = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "server");
	/// <summary>
	/// Expected popup texts are read from a resource table in PLDialogs' assembly, so assertions
	/// compare against the resource strings rather than literals.
	/// </summary>
	private static readonly ResourceManager Strings = new ResourceManager("PressToolOptionsEditor.PressToolOptionsEditorStrings", typeof(PLDialogs).Assembly);
	/// <summary>
	/// The expiration date compared with PLExpiration is a count of seconds after 1970-01-01.
	/// ToLocalTime treats that unspecified-kind date as UTC and converts it to local time.
	/// </summary>
	private static readonly DateTime Expiry = new DateTime(1970, 1, 1).ToLocalTime().AddSeconds(1830297600);
	/// <summary>
	/// Captured during field initialisation, before the constructor body overwrites the variables,
	/// so Dispose can restore them; a null value restores an unset variable.
	/// </summary>
	private readonly string[] _saved = Variables.Select(Environment.GetEnvironmentVariable).ToArray();
	/// <summary>
	/// The root is created at once, so Dispose can delete it even when a test never wrote into it.
	/// </summary>
	private readonly string _root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
	/// <summary>
	/// Holds SDK wrappers, views and timers, disposed in the order they were added.
	/// </summary>
	private readonly List<IDisposable> _owned = new List<IDisposable>();
	private readonly Popups _shower = new Popups();
	/// <summary>
	/// Holds only the first exception from a WhenShown drive; later ones are dropped.
	/// </summary>
	private Exception _driveFailure;

	public PLDialogsTests()
	{
		Environment.SetEnvironmentVariable("CYRELIN_SERVER", Server);
		// The host and credential subfolders sit under _root, so every test starts with no saved
		// colour groups, subscriptions or credentials.
		Environment.SetEnvironmentVariable("CYRELIN_HOST_DATA", Path.Combine(_root, "host"));
		Environment.SetEnvironmentVariable("CYRELIN_CREDENTIALS", Path.Combine(_root, "credentials"));
	}

	public void Dispose()
	{
		// Owned objects are disposed before the temp root is deleted, so open views, timers and
		// wrappers are gone when their folders go.
		_owned.ForEach(o => o.Dispose());
		for (int i = 0; i < Variables.Length; i++)
		{
			Environment.SetEnvironmentVariable(Variables[i], _saved[i]);
		}
		Directory.Delete(_root, true);
		// Thrown last, so the variables and folders are cleaned up even when a drive failed.
		if (_driveFailure != null) throw _driveFailure;
	}

	[Fact]
	public void SignInRemembersCredentialsAndLogOutKeepsOnlyTheUserName()
	{
		// Signs in with a wrong and then a right password through the view. A second PLDialogs
		// then logs in silently from the saved credentials. Clicking the button again signs out,
		// which clears the password but keeps the user name.
		PLDialogs dialogs = Start();
		DlgPLSignIn view = SignInView(dialogs);
		SignIn(view, "jane", "wrong");
		Assert.False(dialogs.SignInModel.IsSignedIn);
		SignIn(view, "jane", "secret1");
		Assert.True(dialogs.SignInModel.IsSignedIn);
		// Messages arrive in order: one for the failed attempt and one for the successful sign-in.
		Assert.Equal(new[] { S("PLInvalidCredentialsMessage"), S("PLSignedInSuccessfullyMessage") }, _shower.Messages);

		PLDialogs nextStart = Start();
		nextStart.CreateSignInPresenter(_shower).SilentLogin();
		Assert.True(nextStart.SignInModel.IsSignedIn);
		// Still two messages, so the silent login raised no popup.
		Assert.Equal(2, _shower.Messages.Count);
		// Only the second instance's session is affected here; the first view stays signed in
		// until its button is clicked.
		nextStart.SignInModel.ConnectWithCredentials("jane", "wrong");
		Assert.False(nextStart.SignInModel.IsSignedIn);

		// While signed in, the same button signs out.
		Click(Find(view, "_btnSignIn"));
		Assert.False(dialogs.SignInModel.IsSignedIn);
		Assert.Equal("", Find(view, "_btnPassword").Text);
		// A fresh model reads what was stored under CYRELIN_CREDENTIALS; after logout the stored
		// password is empty.
		var stored = new PLCredentialsModel(new Log4NetLogImplementation());
		Assert.Equal(new[] { "jane", "" }, new[] { stored.UserName, stored.Password });
	}

	[Fact]
	public void NetworkFailureOffersIslandModeWithRequestsInAChosenFolder()
	{
		// Points the server at a folder that does not exist, so login fails with a network error.
		Environment.SetEnvironmentVariable("CYRELIN_SERVER", Path.Combine(_root, "nowhere"));
		var ini = new ATS2IniFile();
		DlgPLSignIn view = SignInView(Start());
		// Island mode is switched on first, so the assertion below proves that declining the offer
		// turns it off.
		ini.SetCyreLinIslandMode(true);
		// Answers No to the island-mode offer.
		_shower.Answers.Enqueue(false);
		SignIn(view, "jane", "secret1");
		Assert.False(ini.IsCyreLinIslandModeActive());
		Assert.Equal(new[] { S("PLNetworkFailErrorMessage") }, _shower.Messages);

		// Creates the cache folder and makes the shower's folder dialog return it.
		string folder = _shower.Folder = Directory.CreateDirectory(Path.Combine(_root, "cache")).FullName;
		_shower.Answers.Enqueue(true);
		Click(Find(view, "_btnSignIn"));
		Assert.True(ini.IsCyreLinIslandModeActive());
		Assert.Equal(folder, ini.GetCyreLinCacheFolder());
		// The request file names the built-in account first, then the signed-in user.
		Assert.Equal(new[] { "<BUILT_IN_USER>", "jane" }, XDocument.Load(Path.Combine(folder, "IslandRequest.xme")).Descendants("UserName").Select(e => e.Value));
		Assert.True(File.Exists(Path.Combine(folder, "options_SolidAndTint")));
		Assert.Equal(string.Format(S("OfflineCacheFileCreatedMessage"), folder), _shower.Messages.Last());
		// The password is kept after the island request is written.
		Assert.Equal("secret1", new PLCredentialsModel(new Log4NetLogImplementation()).Password);

		// The same session works offline from the folder: not populated at first, then given the offline data.
		_shower.Messages.Clear();
		// In island mode with an empty cache folder, the first click reports the folder as not
		// populated.
		Click(Find(view, "_btnSignIn"));
		// Copying the service files makes the cache usable, so the next click signs in.
		CopyServer(folder);
		Click(Find(view, "_btnSignIn"));
		Assert.Equal(new[] { S("OfflineCacheNotPopulatedMessage"), S("PLSignedInSuccessfullyMessage") }, _shower.Messages);
		_shower.Folder = _root;
		// The change-folder button stores whatever the folder dialog returns.
		Click(Find(view, "_btnChangeCacheFolder"));
		Assert.Equal(_root, ini.GetCyreLinCacheFolder());
		Click(Find(view, "_workOfflineBtn"));
		Assert.False(ini.IsCyreLinIslandModeActive());
	}

	[Fact]
	public void AUserWithoutLicenceIsOfferedActivationWhichRefusesCodesAndIgnoresAnEmptyOne()
	{
		DlgPLSignIn view = SignInView(Start());
		var stillOpen = new List<bool>();
		// Armed before the sign-in click, because the activation dialog is shown modally during
		// that click and the test cannot continue until it closes.
		WhenShown<DlgPLActivate>(activate =>
		{
			// An empty code is ignored: no message appears and the dialog stays open.
			Click(Find(activate, "m_btnActivate"));
			stillOpen.Add(activate.Visible);
			// Any code is refused, which adds the invalid-code message and still leaves the dialog
			// open; the timer then closes it.
			Find(activate, "m_btnActivationCode").Text = "1234-5678";
			Click(Find(activate, "m_btnActivate"));
			stillOpen.Add(activate.Visible);
		});
		// Answers Yes to the no-licence popup, which opens activation.
		_shower.Answers.Enqueue(true);
		SignIn(view, "nolicence", "secret2");
		Assert.Equal(new[] { S("PLNoLicenseMessage"), S("PLInvalidActivationCodeMessage") }, _shower.Messages);
		Assert.Equal(new[] { true, true }, stillOpen);
	}

	[Fact]
	public void ChooserOffersLivePalettesOfBothAccountsAndSavingStartsTheImport()
	{
		var ini = new ATS2IniFile();
		// Subscribes to the personal palette first, so it appears marked as selected in the list.
		ini.SetCyreLinSubscriptions(new[] { PersonalInks });
		IPLPaletteChooserPresenter chooser;
		DlgPLPaletteChooser view = Chooser(out chooser);
		Assert.Equal(new[] { "Test Inks", "Test Personal Inks (selected)" }, Palettes(view));
		// Each item click toggles its selection: the personal palette is deselected, then Test
		// Inks is selected.
		ClickItem(view, "_lbxPLPalettes", "Test Personal Inks");
		ClickItem(view, "_lbxPLPalettes", "Test Inks");
		Assert.Equal(new[] { TestInks }, chooser.SelectedPalettes);

		// Saving writes the selection to the ini and closes the chooser.
		Click(Find(view, "_btnSave"));
		Assert.Equal(new[] { TestInks }, ini.GetCyreLinSubscriptions());
		Assert.False(view.Visible);
		// The updater records the revision last, once the palette is imported.
		for (DateTime end = DateTime.Now.AddSeconds(30); !Imported() && DateTime.Now < end;) System.Threading.Thread.Sleep(100);
		Assert.True(Imported());
	}

	[Fact]
	public void OfTwoPalettesOfOneNameTheClickedOneIsChosen()
	{
		// Works on a private copy of the service so Palette.xml can be edited.
		string server = Path.Combine(_root, "server"), palettes = Path.Combine(server, "users", "jane", "Palette.xml");
		CopyServer(server);
		// Renames the second account's palette to the same name as the built-in account's one.
		File.WriteAllText(palettes, File.ReadAllText(palettes).Replace("Test Personal Inks", "Test Inks"));
		Environment.SetEnvironmentVariable("CYRELIN_SERVER", server);
		IPLPaletteChooserPresenter chooser;
		DlgPLPaletteChooser view = Chooser(out chooser);
		// The list shows the built-in palette first (see the chooser test), so nth = 1 picks the
		// second account's row; the selection is reported by ID, not by name.
		ClickItem(view, "_lbxPLPalettes", "Test Inks", 1);
		Assert.Equal(new[] { PersonalInks }, chooser.SelectedPalettes);
	}

	[Fact]
	public void FiltersNarrowTheListAndUncheckingOneRestoresIt()
	{
		DlgPLPaletteChooser view = Chooser(out _);
		// The owner filter opens an object chooser modally; picking one owner leaves only that
		// owner's palette.
		WhenShown<DlgPLObjectChooser>(owners => ClickItem(owners, "_lstbxPLObjects", "Jane Test Owner"));
		Click(Find(view, "_brandOwnerFilterBtn"));
		Assert.Equal(new[] { "Test Personal Inks" }, Palettes(view));
		// The filtered-state button clears the owner filter and restores both palettes.
		Click(Find(view, "_brandOwnerFilteredBtn"));
		Assert.Equal(new[] { "Test Inks", "Test Personal Inks" }, Palettes(view));

		// Filtering by the gloss finish keeps only Test Inks.
		WhenShown<DlgPLObjectChooser>(finishes => ClickItem(finishes, "_lstbxPLObjects", "Test Gloss"));
		Click(Find(view, "_finishFilterBtn"));
		Assert.Equal(new[] { "Test Inks" }, Palettes(view));
	}

	[Fact]
	public void SubscriptionCheckOffersNewRevisionsAndOtherwiseWritesNewExpiryDates()
	{
		// Both palettes are subscribed and the second account's credentials are saved, so the
		// check can sign in to both accounts.
		new ATS2IniFile().SetCyreLinSubscriptions(new[] { TestInks, PersonalInks });
		new PLCredentialsModel(new Log4NetLogImplementation()).SaveCredentials("jane", "secret1");
		var groups = new ColorDataSource();
		// Test Inks is stored at version 0 and the personal palette at version 1, both with an old
		// date. Only Test Inks should be offered a newer revision.
		groups.AddColorGroup("Test Inks", TestInks, 0, new DateTime(2020, 1, 1), 1);
		groups.AddColorGroup("Test Personal Inks", PersonalInks, 1, new DateTime(2020, 1, 1), 1);
		string asked = null;
		bool submitted = false;
		WhenShown<FrmDecisionBox>(box =>
		{
			// Joins all label texts of the decision box to record what was asked, then answers No.
			asked = string.Concat(box.Controls.OfType<Label>().Select(l => l.Text));
			Click(box.Controls.OfType<Button>().Single(b => b.Text == "No"));
		});
		// Set only if a message box is shown; it must not be.
		WhenShown<FrmMessageBox>(box => submitted = true);

		new PLSubscribedPalettes(new ATS2IniFile(), groups).CheckStatus();
		Assert.Contains("Test Inks", asked);
		Assert.DoesNotContain("Test Personal Inks", asked);
		Assert.False(submitted);
		// Answering No keeps both versions as they were, while both expirations are rewritten to
		// Expiry.
		Assert.Equal(new object[] { 0, Expiry, 1, Expiry }, groups.GetTemplateColorGroups().SelectMany(g => new object[] { g.PLVersion, g.PLExpiration }));
	}

	private static string S(string key) => Strings.GetString(key);

	/// <summary>Copies the test service into the folder; the updater tests use it too.</summary>
	internal static void CopyServer(string folder)
	{
		foreach (string file in Directory.GetFiles(Server, "*", SearchOption.AllDirectories))
		{
			// Mirrors each file's path relative to Server under the folder. File.Copy throws if a
			// target file already exists, so the folder must not already hold these files.
			string copy = folder + file.Substring(Server.Length);
			Directory.CreateDirectory(Path.GetDirectoryName(copy));
			File.Copy(file, copy);
		}
	}

	private PLDialogs Start()
	{
		var dialogs = new PLDialogs(new ATS2IniFile());
		// Both SDK wrappers are registered for disposal, so their connections are closed before
		// the temp root is deleted.
		_owned.Add(dialogs.BuiltInPLSDKWrapper);
		_owned.Add(dialogs.PLSDKWrapper);
		return dialogs;
	}

	private DlgPLSignIn SignInView(PLDialogs dialogs)
	{
		var view = new DlgPLSignIn();
		_owned.Add(view);
		// The presenter is attached before Show, so the view is populated when it first appears.
		dialogs.CreateSignInPresenter(_shower, view);
		view.Show();
		return view;
	}

	private static void SignIn(DlgPLSignIn view, string user, string password)
	{
		Find(view, "_btnUserID").Text = user;
		Find(view, "_btnPassword").Text = password;
		Click(Find(view, "_btnSignIn"));
	}

	/// <summary>The palette chooser of a host signed in with both accounts, shown.</summary>
	private DlgPLPaletteChooser Chooser(out IPLPaletteChooserPresenter presenter)
	{
		PLDialogs dialogs = Start();
		// Signs in both accounts; because of the short-circuit, the second login is not attempted
		// if the built-in one fails.
		Assert.True(dialogs.SignInModel.ConnectWithBuiltInCredentials() && dialogs.SignInModel.ConnectWithCredentials("jane", "secret1"));
		var view = new DlgPLPaletteChooser();
		_owned.Add(view);
		presenter = dialogs.CreatePaletteChooserPresenter(_shower, view);
		view.Show();
		return view;
	}

	/// <summary>
	/// Lists the row names in display order, marking selected rows so a test can check names and
	/// selection together.
	/// </summary>
	private static IEnumerable<string> Palettes(DlgPLPaletteChooser view) =>
		Items(view, "_lbxPLPalettes").Cast<ListBoxItem>().Select(i => i.Selected ? i.Name + " (selected)" : i.Name);

	/// <summary>
	/// True once the host library holds a Test Inks group at revision 1.
	/// </summary>
	private static bool Imported() => new ColorDataSource().GetTemplateColorGroups().Any(g => g.PLPaletteOID == TestInks && g.PLVersion == 1);

	/// <summary>
	/// Searches all descendants; Single fails the test if the name matches no control or several.
	/// </summary>
	private static Control Find(Control root, string name) => root.Controls.Find(name, true).Single();

	/// <summary>
	/// The named control wraps an inner ListBox, whose items are ListBoxItem objects.
	/// </summary>
	private static ListBox.ObjectCollection Items(Control root, string list) => Find(root, list).Controls.OfType<ListBox>().Single().Items;

	/// <summary>Clicks as the user does: a button through PerformClick, another control through OnClick.</summary>
	private static void Click(Control control)
	{
		// A hidden or disabled control fails the test instead of being clicked. Visible is true
		// only while its form is shown.
		Assert.True(control.Visible && control.Enabled, control.Name + " can be clicked");
		var button = control as Button;
		if (button != null) button.PerformClick();
		else Raise(control, "OnClick", EventArgs.Empty);
	}

	/// <summary>Clicks the nth item of that name in a stand-in list box with the left mouse button.</summary>
	private static void ClickItem(Control root, string list, string item, int nth = 0)
	{
		ListBox box = Find(root, list).Controls.OfType<ListBox>().Single();
		Rectangle r = box.GetItemRectangle(box.Items.IndexOf(box.Items.Cast<ListBoxItem>().Where(i => i.Name == item).ElementAt(nth)));
		Raise(box, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, r.X + 1, r.Y + 1, 0));
	}

	/// <summary>
	/// The protected handler is looked up on Control. Invoking a virtual method through reflection
	/// still calls the control's override.
	/// </summary>
	private static void Raise(Control control, string method, EventArgs e) =>
		typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });

	/// <summary>
	/// Drives the next form of exactly type T once it is shown modally, then closes it unless the
	/// drive ended it. A failure is kept for Dispose rather than thrown into the modal loop.
	/// </summary>
	private void WhenShown<T>(Action<T> drive) where T : Form
	{
		// Ticks run on the UI thread, including inside the modal loop of ShowDialog, every 50 ms.
		var timer = new Timer { Interval = 50 };
		_owned.Add(timer);
		timer.Tick += (sender, e) =>
		{
			// The exact-type check skips forms that only derive from T.
			var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.GetType() == typeof(T) && f.Visible);
			if (form == null) return;
			// Stopped before driving, so a tick during the drive cannot pick up the same form
			// twice.
			timer.Stop();
			try { drive(form); }
			catch (Exception failure) { _driveFailure = _driveFailure ?? failure; }
			finally
			{
				// Closing a form that is still open ends its ShowDialog, so the test is not left
				// waiting.
				if (form.DialogResult == DialogResult.None) form.Close();
			}
		};
		timer.Start();
	}

	/// <summary>Answers the popups as the user would and records what they showed.</summary>
	private class Popups : Shower
	{
		/// <summary>
		/// Records the text of both popup kinds in the order shown.
		/// </summary>
		public readonly List<string> Messages = new List<string>();
		/// <summary>
		/// Dequeue throws when empty, so an unplanned yes/no popup fails the test.
		/// </summary>
		public readonly Queue<bool> Answers = new Queue<bool>();
		public string Folder;

		public override bool HourglassVisible { get; set; }

		public override void PopupMessageBoxWithTitle(string message, string title) => Messages.Add(message);

		public override bool PopupYesNoMessageBox(string message, string title)
		{
			Messages.Add(message);
			return Answers.Dequeue();
		}

		/// <summary>
		/// Returns the preset folder whatever folder is suggested; null if none was set.
		/// </summary>
		public override string PopupFolderDialog(string folder, string description) => Folder;
	}
}
