/*
 * Calls PLSDKWrapper directly against the test service folder, using a logger that records errors.
 * The tests cover each sign-in outcome and its error code, and what the built-in account can list
 * and fetch. They also cover the island-mode request, offline login from a cache folder, progress
 * callbacks while a palette's CxF is read, and refusal of activation codes. Each test gets a fresh
 * wrapper with error details logged; Dispose disposes it, restores CYRELIN_SERVER and deletes the
 * temp folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CyreLin;
using CyreLin.Utility;
using Xunit;

/// <summary>
/// The SDK connection through the PL_API stand-in (job 2, 4, 5, 10): sign-in outcomes and their
/// logged errors, queries of the signed-in user, island mode and activation.
/// </summary>
public class PLSDKWrapperTests : IDisposable
{
	/// <summary>
	/// Credentials of the built-in account and the application ID passed to every login.
	/// </summary>
	private const string User = "<BUILT_IN_USER>", Password = "<BUILT_IN_PASSWORD>", App = "<APPLICATION_ID>";
	private static readonly string Server = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "server");
	private readonly string _savedServer = Environment.GetEnvironmentVariable("CYRELIN_SERVER");
	private readonly string _temp = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
	private readonly RecordingLogger _log = new RecordingLogger();
	private readonly PLSDKWrapper _sdk;

	public PLSDKWrapperTests()
	{
		Environment.SetEnvironmentVariable("CYRELIN_SERVER", Server);
		// Error details are logged, so the login test can find the recommendation text in the log.
		_sdk = new PLSDKWrapper(_log, new CyreLinWebServiceObjectFactory()) { ShouldLogErrorDetails = true };
	}

	public void Dispose()
	{
		_sdk.Dispose();
		Environment.SetEnvironmentVariable("CYRELIN_SERVER", _savedServer);
		Directory.Delete(_temp, true);
	}

	/// <summary>
	/// The last case points the server at a missing folder, which gives a connect error instead of
	/// a service reply.
	/// </summary>
	[Theory]
	[InlineData(User, Password, true, PLSDKError.PL_ERR_OK)]
	[InlineData(User, "wrong", true, PLSDKError.PL_ERR_WS_07_BAD_USERNAME_OR_PWD)]
	[InlineData("nolicence", "secret2", true, PLSDKError.PL_ERR_WS_13_NO_LICENSE)]
	[InlineData(User, Password, false, PLSDKError.PL_ERR_CONNECT)]
	public void LoginReportsAndLogsItsOutcome(string user, string password, bool serverThere, PLSDKError expected)
	{
		if (!serverThere)
		{
			Environment.SetEnvironmentVariable("CYRELIN_SERVER", Path.Combine(_temp, "missing"));
		}
		// Login returns true only when the error code is PL_ERR_OK.
		Assert.Equal(expected == PLSDKError.PL_ERR_OK, _sdk.Login(user, password, App));
		Assert.Equal(expected, _sdk.LastErrorCode);
		// A failure is logged naming the function, with the recommendation read from the error details.
		Assert.Equal(expected != PLSDKError.PL_ERR_OK,
			_log.Errors.Any(e => e.Contains("[PL_Login]") && e.Contains("Recommendation: " + _sdk.ActionForError(expected))));
	}

	[Fact]
	public void SignedInUserGetsListsObjectsAndOnlyOwnPaletteCxf()
	{
		// Before any login, GetPalettes returns an empty list and records an invalid call
		// sequence.
		Assert.Empty(_sdk.GetPalettes());
		Assert.Equal(PLSDKError.PL_ERR_INVALID_CALL_SEQ, _sdk.LastErrorCode);

		Assert.True(_sdk.Login(User, Password, App));
		// The built-in account sees exactly one palette.
		IPLPalette palette = Assert.Single(_sdk.GetPalettes());
		Assert.Equal(new object[] { Guid.Parse("7e570001-0000-4000-8000-000000000001"), "Test Inks" }, new object[] { palette.ID, palette.Name });
		Assert.Equal("Test Owner", _sdk.GetBrandOwner(palette.BrandOwnerID).Name);
		Assert.Contains("<cc:Description>Test Inks</cc:Description>", _sdk.GetPaletteCxf(palette.ID));

		// The second account's palette is refused to the built-in account: null and
		// PL_ERR_NO_PALETTE.
		Assert.Null(_sdk.GetPaletteCxf(Guid.Parse("7e570001-0000-4000-8000-000000000002")));
		Assert.Equal(PLSDKError.PL_ERR_NO_PALETTE, _sdk.LastErrorCode);
	}

	[Fact]
	public void IslandRequestAndLoginUseTheirFolders()
	{
		// The request is written into the given folder, which is also returned.
		Assert.Equal(_temp, _sdk.CreateIslandModeRequest(User, Password, App, "<ISLAND_PASSWORD>", _temp));
		Assert.True(File.Exists(Path.Combine(_temp, PLSDKWrapper.IslandModeRequestFileName)));

		// Offline, the cache folder is read (not the service, nor the path argument), also after a handle reset.
		Environment.SetEnvironmentVariable("CYRELIN_SERVER", null);
		// Island mode is set before the handle reset, and the cache folder after it; the login
		// still reads that cache folder.
		_sdk.IslandMode = true;
		_sdk.PLResetHandle();
		_sdk.CacheFolder = Server;
		// The path argument (_temp) is ignored; CacheFolder is Server, so login succeeds.
		Assert.True(_sdk.Login(User, Password, App, null, _temp));
		Assert.Single(_sdk.GetPalettes());

		_sdk.CacheFolder = _temp;
		// With CacheFolder empty, login fails with PL_ERR_NO_CACHE even though the argument names
		// the service folder.
		Assert.False(_sdk.Login(User, Password, App, null, Server));
		Assert.Equal(PLSDKError.PL_ERR_NO_CACHE, _sdk.LastErrorCode);
	}

	[Fact]
	public void StatusUpdatedFollowsAPaletteReadAndAnAbortStopsIt()
	{
		Assert.True(_sdk.Login(User, Password, App));
		Guid palette = Guid.Parse("7e570001-0000-4000-8000-000000000001");
		var reports = new List<PLSDKStatusInfo>();
		// Records each report and returns NORMAL so reading continues.
		Func<PLSDKStatusInfo, PLSDKCallbackReturn> follow = status =>
		{
			reports.Add(status);
			return PLSDKCallbackReturn.PL_CB_RETURN_NORMAL;
		};
		_sdk.StatusUpdated += follow;
		Assert.NotNull(_sdk.GetPaletteCxf(palette));
		// The palette holds three objects: reported at the start and after each one.
		Assert.Equal(new[] { "0% 0/3", "33% 1/3", "66% 2/3", "100% 3/3" },
			reports.Select(r => $"{r.percent}% {r.items_completed}/{r.items_total}"));

		_sdk.StatusUpdated -= follow;
		// Returning ABORT from the first report stops the read: null and PL_ERR_USER_ABORT.
		_sdk.StatusUpdated += status => PLSDKCallbackReturn.PL_CB_RETURN_ABORT;
		Assert.Null(_sdk.GetPaletteCxf(palette));
		Assert.Equal(PLSDKError.PL_ERR_USER_ABORT, _sdk.LastErrorCode);
	}

	[Fact]
	public void EveryActivationIsRefused()
	{
		foreach (Func<bool> activate in new Func<bool>[]
		{
			() => _sdk.ActivateUser("nolicence", "secret2", "CODE", App),
			() => _sdk.ActivateIslandUser("nolicence", "secret2", "CODE", App, _temp, "<ISLAND_PASSWORD>"),
			() => _sdk.Login(User, Password, App, "CODE")
		})
		{
			// Each path is refused, and the error code is checked after each call rather than once
			// at the end.
			Assert.False(activate());
			Assert.Equal(PLSDKError.PL_ERR_WS_15_ACT_CODE_INVALID, _sdk.LastErrorCode);
		}
	}

	/// <summary>
	/// Keeps only error messages; formatted ones are expanded with string.Format.
	/// </summary>
	private class RecordingLogger : ILogger
	{
		public readonly List<string> Errors = new List<string>();
		/// <summary>
		/// All levels report enabled, so no message is skipped by a level check before logging.
		/// </summary>
		public bool IsErrorEnabled => true;
		public bool IsInfoEnabled => true;
		public bool IsDebugEnabled => true;
		public void Error(string message) => Errors.Add(message);
		public void ErrorFormat(string format, params object[] args) => Errors.Add(string.Format(format, args));
		public void Info(string message) { }
		public void InfoFormat(string format, params object[] args) { }
		public void Debug(string message) { }
		public void DebugFormat(string format, params object[] args) { }
	}
}
