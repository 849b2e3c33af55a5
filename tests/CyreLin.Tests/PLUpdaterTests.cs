/*
 * Runs PLUpdater.Update against a private copy of the test service, then reads the host's
 * ColorGroups.txt and Targets.txt to check what was imported. The constructor copies the service
 * under a random root and points all three variables at subfolders of it, the server one at the
 * copy. It then builds PLDialogs for its two SDK wrappers. Tests sign in, may edit the copied CxF
 * or Palette.xml, and call Update with one subscribed palette. Dispose disposes both wrappers,
 * restores the variables and deletes the root.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Targets;
using CyreLin;
using Xunit;

/// <summary>
/// The import of subscribed palettes into the host's colour library (job 9), wired as
/// CyreLinUpdater's Program does, on a copy of the test service.
/// </summary>
public class PLUpdaterTests : IDisposable
{
	/// <summary>
	/// Retired is a palette of the second account that the service marks as deprecated.
	/// </summary>
	private const string TestInks = "7e570001-0000-4000-8000-000000000001", Retired = "7e570001-0000-4000-8000-000000000003";
	private static readonly string[] Variables = { "CYRELIN_SERVER", "CYRELIN_HOST_DATA", "CYRELIN_CREDENTIALS" };
	private static readonly DateTime Expiry = new DateTime(1970, 1, 1).ToLocalTime().AddSeconds(1830297600);
	private readonly string[] _saved = Variables.Select(Environment.GetEnvironmentVariable).ToArray();
	/// <summary>
	/// Not created here; CopyServer in the constructor creates it with the server copy.
	/// </summary>
	private readonly string _root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
	private readonly PLDialogs _connection;

	public PLUpdaterTests()
	{
		PLDialogsTests.CopyServer(Path.Combine(_root, "server"));
		for (int i = 0; i < Variables.Length; i++)
		{
			// Each variable first gets a subfolder named after itself, so the host data lands in
			// CYRELIN_HOST_DATA under the root; the server variable is then repointed at the copy.
			Environment.SetEnvironmentVariable(Variables[i], Path.Combine(_root, Variables[i]));
		}
		Environment.SetEnvironmentVariable("CYRELIN_SERVER", Path.Combine(_root, "server"));
		_connection = new PLDialogs(new ATS2IniFile());
	}

	public void Dispose()
	{
		_connection.BuiltInPLSDKWrapper.Dispose();
		_connection.PLSDKWrapper.Dispose();
		for (int i = 0; i < Variables.Length; i++)
		{
			Environment.SetEnvironmentVariable(Variables[i], _saved[i]);
		}
		Directory.Delete(_root, true);
	}

	[Fact]
	public void ImportsPaletteAndReplacesTargetsOfANewRevision()
	{
		Assert.True(_connection.SignInModel.ConnectWithBuiltInCredentials());
		Update(TestInks);
		TemplateColorGroup group = Assert.Single(new ColorDataSource().GetTemplateColorGroups());
		// The new group has the palette's name and ID, version 1, Expiry as its expiration, and
		// status 1.
		Assert.Equal(new object[] { "Test Inks", TestInks, 1, Expiry, 1 }, new object[] { group.Name, group.PLPaletteOID, group.PLVersion, group.PLExpiration, group.PLStatus });
		// Each target row is split on tabs, and fields 5, 2, 3, 4 and 6 are joined. Paper and both
		// inks get one row for each of M0 and M1, and field 3 follows each colour's revision.
		Assert.Equal(new[] { "Test Paper M0 1 Paper 0", "Test Paper M1 1 Paper 0", "Test Cyan M0 3 Ink 0", "Test Cyan M1 3 Ink 0",
			"Test Magenta M0 2 Ink 0", "Test Magenta M1 2 Ink 0" }, Targets().Select(f => string.Join(" ", f[5], f[2], f[3], f[4], f[6])));
		// Tint dot gains (25, 50, 75 % under M0, then M1) from the paper's density; the generator alone gives 12.
		Assert.Equal(new[] { 2.795, 6.448, 10.101, 3.947, 7.143, 10.338 }, Targets().Where(f => f[5] == "Test Cyan")
			.SelectMany(f => f[7].Split(' ')).Select(t => Math.Round(double.Parse(t.Split('/')[2], CultureInfo.InvariantCulture), 3)));

		// Colours changed without a new palette revision are not fetched.
		string cxfPath = Path.Combine(_root, "server", "palettes", TestInks + ".cxf");
		XDocument cxf = XDocument.Load(cxfPath);
		XNamespace cc = "http://colorexchangeformat.com/CxF3-core", pl = "http://colorexchangeformat.com/CxF3-CyreLin_V1";
		// Removes Magenta and raises Object2's revision to 4 without touching the palette's
		// library revision.
		cxf.Descendants(cc + "Object").Single(o => (string)o.Attribute("Name") == "Test Magenta").Remove();
		cxf.Descendants(pl + "PLColor").Single(c => (string)c.Attribute("ref") == "Object2").Element(pl + "Revision").Value = "4";
		File.WriteAllText(cxfPath, cxf.ToString());
		// Host files are compared as a whole snapshot before and after the update.
		string before = HostFiles();
		Update(TestInks);
		Assert.Equal(before, HostFiles());

		string palettePath = Path.Combine(_root, "server", "users", "<BUILT_IN_USER>", "Palette.xml");
		// Raises the library revision from 1 to 2 in the built-in account's Palette.xml, so the
		// next update fetches again.
		File.WriteAllText(palettePath, File.ReadAllText(palettePath).Replace("<LibraryRevisionNumber>1<", "<LibraryRevisionNumber>2<"));
		Update(TestInks);
		Assert.Equal(2, Assert.Single(new ColorDataSource().GetTemplateColorGroups()).PLVersion);
		// The targets are replaced: Magenta is gone and Cyan carries revision 4 from the edited
		// Object2.
		Assert.Equal(new[] { "Test Paper M0 1", "Test Paper M1 1", "Test Cyan M0 4", "Test Cyan M1 4" }, Targets().Select(f => string.Join(" ", f[5], f[2], f[3])));
	}

	[Fact]
	public void ASubstrateAfterItsInksStillGivesAPaperTarget()
	{
		string cxfPath = Path.Combine(_root, "server", "palettes", TestInks + ".cxf");
		XDocument cxf = XDocument.Load(cxfPath);
		// Moves the single Substrate object after the last object of its element name, so it now
		// follows the inks.
		XElement substrate = cxf.Descendants().Single(o => (string)o.Attribute("ObjectType") == "Substrate");
		substrate.Remove();
		cxf.Descendants(substrate.Name).Last().AddAfterSelf(substrate);
		File.WriteAllText(cxfPath, cxf.ToString());
		Assert.True(_connection.SignInModel.ConnectWithBuiltInCredentials());
		Update(TestInks);
		// Paper targets for M0 and M1 are still generated when the substrate comes last.
		Assert.Equal(new[] { "Test Paper M0", "Test Paper M1" }, Targets().Where(f => f[4] == "Paper").Select(f => f[5] + " " + f[2]));
	}

	[Fact]
	public void DeprecatedPaletteUpdatesAnExistingGroupButCreatesNone()
	{
		Assert.True(_connection.SignInModel.ConnectWithCredentials("jane", "secret1"));
		Update(Retired);
		// A deprecated palette with no existing group creates none.
		Assert.Empty(new ColorDataSource().GetTemplateColorGroups());

		// Once a group for it exists, the update rewrites its expiration.
		new ColorDataSource().AddColorGroup("Test Retired Inks", Retired, 1, new DateTime(2000, 1, 1), 2);
		Update(Retired);
		Assert.Equal(Expiry, Assert.Single(new ColorDataSource().GetTemplateColorGroups()).PLExpiration);
	}

	private void Update(string palette)
	{
		var ini = new ATS2IniFile();
		// The subscription is written and read back, so Update gets the list in the form the ini
		// returns.
		ini.SetCyreLinSubscriptions(new[] { palette });
		// Both wrappers and their current palette lists are passed, so the updater can take the
		// palette from whichever account lists it.
		new PLUpdater(_connection.BuiltInPLSDKWrapper, _connection.PLSDKWrapper).Update(new DefaultTargetGenerator(), new ColorDataSource(),
			new TargetDataSource(), ini.GetCyreLinSubscriptions(), _connection.BuiltInPLSDKWrapper.GetPalettes(), _connection.PLSDKWrapper.GetPalettes(), false, false);
	}

	/// <summary>
	/// Both host files are joined into one string for an exact before-and-after comparison.
	/// </summary>
	private string HostFiles() => string.Join("|", new[] { "ColorGroups.txt", "Targets.txt" }.Select(f => File.ReadAllText(Path.Combine(_root, "CYRELIN_HOST_DATA", f))));

	private IEnumerable<string[]> Targets() => File.ReadAllLines(Path.Combine(_root, "CYRELIN_HOST_DATA", "Targets.txt")).Select(l => l.Split('\t'));
}
