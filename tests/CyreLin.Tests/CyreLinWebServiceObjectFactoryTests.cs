using System;
using System.Linq;
using System.Xml.Linq;
using CyreLin;
using Xunit;

/// <summary>
/// The factory's parsing rules for the service's XML (job 10).
/// </summary>
public class CyreLinWebServiceObjectFactoryTests
{
	/// <summary>
	/// G1 is both the ID and the WorkflowOID of the dependent condition, so those two assertions
	/// check the values read, not that the IDs differ.
	/// </summary>
	private const string G1 = "b0a4d000-0000-4000-8000-000000000001", G2 = "5ab50000-0000-4000-8000-000000000002",
		G3 = "9c0d0000-0000-4000-8000-000000000003", G4 = "f1a10000-0000-4000-8000-000000000004";

	private readonly CyreLinWebServiceObjectFactory _factory = new CyreLinWebServiceObjectFactory();

	private static Guid G(string text) => Guid.Parse(text);

	/// <summary>The service's date: seconds since 1970, the origin taken to local time.</summary>
	private static DateTime Date(long seconds) => new DateTime(1970, 1, 1).ToLocalTime().AddSeconds(seconds);

	/// <summary>A root with one kind element (children as name, value, ...), another element, and a
	/// kind element nested deeper, which lists skip.</summary>
	private static XDocument Doc(string kind, params string[] children)
	{
		var element = new XElement(kind);
		// Children come in name/value pairs. An odd count indexes past the end and throws.
		for (int i = 0; i < children.Length; i += 2)
		{
			element.Add(new XElement(children[i], children[i + 1]));
		}
		// The element nested under Other is a descendant of the root but not a child of it, so a
		// list that picked it up would fail Assert.Single.
		return new XDocument(new XElement("DbObjects", element, new XElement("Other", new XElement(kind))));
	}

	[Fact]
	public void EachKindIsReadFromItsDocument()
	{
		// Status is read from a number ("1", "0", "3", "2") or from a name ("Deprecated", "live").
		// "live" maps to Live, so name case does not matter.
		var b = Assert.Single(_factory.BrandOwnersFromDocument(Doc("BrandOwner", "BrandOwnerOID", G1, "Name", "Harbour", "MainContactName", "Ann Lee",
			"MainContactEmail", "ann@x", "AliasFormat", "{Name}", "Status", "1", "UserID", "harbour", "CreationDate", "1000", "ModificationDate", "2000")));
		// Dates are seconds added to a 1970 origin taken to local time, so "1000" compares equal
		// to Date(1000).
		Assert.Equal(new object[] { G(G1), "Harbour", "Ann Lee", "ann@x", "{Name}", ObjectStatuses.Live, "harbour", Date(1000), Date(2000) },
			new object[] { b.ID, b.Name, b.MainContactName, b.MainContactEmail, b.AliasFormat, b.Status, b.UserID, b.Created, b.Modified });

		var s = Assert.Single(_factory.SubstratesFromDocument(Doc("Substrate", "SubstrateOID", G2, "Name", "Board", "Status", "Deprecated")));
		Assert.Equal(new object[] { G(G2), "Board", ObjectStatuses.Deprecated }, new object[] { s.ID, s.Name, s.Status });

		var p = Assert.Single(_factory.PrintingConditionsFromDocument(Doc("PrintingCondition", "PrintingConditionOID", G3, "Name", "Flexo", "Process", "Flexography",
			"Engraving", "60 l/cm", "FilmWeight", "1.14 mm", "InkSystemOID", G4, "Status", "0")));
		Assert.Equal(new object[] { G(G3), "Flexo", "Flexography", "60 l/cm", "1.14 mm", G(G4), ObjectStatuses.Prerelease },
			new object[] { p.ID, p.Name, p.Process, p.Engraving, p.FilmWeight, p.InkSystemID, p.Status });

		var f = Assert.Single(_factory.FinishesFromDocument(Doc("Finish", "FinishOID", G4, "Name", "Matte", "Status", "3")));
		Assert.Equal(new object[] { G(G4), "Matte", ObjectStatuses.Deleted }, new object[] { f.ID, f.Name, f.Status });

		var w = Assert.Single(_factory.WorkflowsFromDocument(Doc("Workflow", "WorkflowOID", G1, "Name", "Brand", "Status", "live")));
		Assert.Equal(new object[] { G(G1), "Brand", ObjectStatuses.Live }, new object[] { w.ID, w.Name, w.Status });

		var d = Assert.Single(_factory.DependentStandardConditionsFromDocument(Doc("DependentStandardCondition", "DependentStandardConditionOID", G1, "Code", "CB-FLX",
			"Name", "Board flexo", "SubstrateOID", G2, "PrintingConditionOID", G3, "FinishOID", G4, "WorkflowOID", G1, "Status", "2")));
		// This kind keeps Status as an int, so "2" is compared as 2. On a palette the same "2"
		// becomes ObjectStatuses.Deprecated.
		Assert.Equal(new object[] { G(G1), "CB-FLX", "Board flexo", G(G2), G(G3), G(G4), G(G1), 2 },
			new object[] { d.ID, d.Code, d.Name, d.SubstrateOID, d.PrintingConditionOID, d.FinishOID, d.WorkflowOID, d.Status });

		var ws = Assert.Single(_factory.WorkingStandardsFromDocument(Doc("WorkingStandard", "WorkingStandardOID", G2, "Name", "House", "Status", "1")));
		Assert.Equal(new object[] { G(G2), "House", ObjectStatuses.Live }, new object[] { ws.ID, ws.Name, ws.Status });

		var c = Assert.Single(_factory.ColorSpecificationsFromDocument(Doc("ColorSpecification", "ColorSpecificationOID", G3, "Name", "M1", "Standard", "ISO 13655",
			"Illuminant", "D50", "Observer", "2", "Method", "Spectral", "MeasurementType", "M1", "SphereType", "d8", "Filter", "UV", "Aperture", "6 mm",
			"SingleAngleConfiguration", "45/0", "IlluminationAngle", "45", "DetectionAngle", "-10", "Backing", "White", "Status", "1")));
		// Observer stays text, but IlluminationAngle and DetectionAngle are read as ints,
		// including the negative -10.
		Assert.Equal(new object[] { G(G3), "M1", "ISO 13655", "D50", "2", "Spectral", "M1", "d8", "UV", "6 mm", "45/0", 45, -10, "White", ObjectStatuses.Live },
			new object[] { c.ID, c.Name, c.Standard, c.Illuminant, c.Observer, c.Method, c.MeasurementType, c.SphereType, c.Filter, c.Aperture,
				c.SingleAngleConfiguration, c.IlluminationAngle, c.DetectionAngle, c.Backing, c.Status });

		// Users come from Login elements, and Name joins first and last name with a space.
		var u = Assert.Single(_factory.UsersFromDocument(Doc("Login", "UserOID", G4, "FirstName", "Jane", "LastName", "Doe", "Email", "jane@x",
			"LanguageCode", "en", "LastLoginDate", "2000")));
		Assert.Equal(new object[] { G(G4), "Jane Doe", "Jane", "Doe", "jane@x", "en", Date(2000) },
			new object[] { u.ID, u.Name, u.FirstName, u.LastName, u.Email, u.LanguageCode, u.LastLoginDate });

		// Booleans accept "True", "1" and "false". ExpiryDate is kept as its text "3000" and is
		// not turned into a date like CreationDate.
		var pl = Assert.Single(_factory.PalettesFromDocument(Doc("Palette", "PaletteOID", G1, "Name", "Inks", "BrandOwnerOID", G2, "SubstrateOID", G3,
			"CreationDate", "1000", "ModificationDate", "2000", "LibraryRevisionNumber", "7", "Status", "2", "SimpleName", "Ink",
			"ObfuscateZenviraIdentity", "True", "UseFQName", "1", "MasterPalette", "false", "ParentPaletteOID", G4, "ExpiryDate", "3000",
			"PaletteType", "S", "CoverPageURL", "c.png", "DSConditionCode", "CB-GRV-MT")));
		Assert.Equal(new object[] { G(G1), "Inks", G(G2), G(G3), Date(1000), Date(2000), 7, ObjectStatuses.Deprecated, "Ink",
				true, true, false, G(G4), "3000", "S", "c.png", "CB-GRV-MT" },
			new object[] { pl.ID, pl.Name, pl.BrandOwnerID, pl.SubstrateID, pl.CreationDate, pl.ModificationDate, pl.LibraryRevisionNumber, pl.Status,
				pl.SimpleName, pl.ShouldObfuscateZenviraIdentify, pl.ShouldUseFQName, pl.IsMasterPalette, pl.ParentPaletteID, pl.Expiration,
				pl.PaletteType, pl.CoverPageUrl, pl.DSConditionCode });
	}

	[Fact]
	public void MissingOrMalformedChildrenGiveTheTypesEmptyValue()
	{
		// Each child is malformed in its own way: a bad Guid, a fractional count, a status out of
		// range, a non-numeric date, a date too large to add to the origin, and "yes", which is
		// not taken as true.
		var pl = _factory.PaletteFromElement(XElement.Parse("<Palette><PaletteOID>not a guid</PaletteOID><LibraryRevisionNumber>7.5</LibraryRevisionNumber>"
			+ "<Status>9</Status><CreationDate>soon</CreationDate><ModificationDate>99999999999999</ModificationDate><UseFQName>yes</UseFQName></Palette>"));
		// Absent children give the same empty values as malformed ones: "" for text, Guid.Empty,
		// DateTime.MinValue, 0, NotSet and false.
		Assert.Equal(new object[] { Guid.Empty, "", Guid.Empty, DateTime.MinValue, DateTime.MinValue, 0, ObjectStatuses.NotSet, false, false, "" },
			new object[] { pl.ID, pl.Name, pl.BrandOwnerID, pl.CreationDate, pl.ModificationDate, pl.LibraryRevisionNumber, pl.Status,
				pl.ShouldObfuscateZenviraIdentify, pl.ShouldUseFQName, pl.Expiration });
		// With no Status child, the int status reads as 0.
		Assert.Equal(0, _factory.DependentStandardConditionFromElement(new XElement("DependentStandardCondition")).Status);
		// With neither name present, Name is just the joining space.
		Assert.Equal(" ", _factory.UserFromElement(new XElement("Login")).Name);
	}

	[Fact]
	public void ElementsAreKnownByLocalNameAndOthersAreRefused()
	{
		// The Finish and its Name child both sit in urn:x, so elements are matched by local name.
		Assert.Equal("Matte", _factory.FinishFromElement(XElement.Parse("<Finish xmlns='urn:x'><Name>Matte</Name></Finish>")).Name);
		var other = new XElement("DbObjects");
		foreach (Func<XElement, object> parse in new Func<XElement, object>[] { _factory.BrandOwnerFromElement, _factory.SubstrateFromElement,
			_factory.PrintingConditionFromElement, _factory.FinishFromElement, _factory.WorkflowFromElement, _factory.DependentStandardConditionFromElement,
			_factory.WorkingStandardFromElement, _factory.ColorSpecificationFromElement, _factory.UserFromElement, _factory.PaletteFromElement })
		{
			// Every FromElement method throws for an element of another name instead of returning
			// an empty object.
			Assert.Throws<ArgumentException>(() => parse(other));
		}
	}

	[Fact]
	public void DocumentsGiveEveryRootElementOfTheKindInOrder()
	{
		// The Substrate between the two finishes is skipped, and the order follows the document.
		var doc = XDocument.Parse("<DbObjects><Finish><Name>A</Name></Finish><Substrate/><Finish><Name>B</Name></Finish></DbObjects>");
		Assert.Equal(new[] { "A", "B" }, _factory.FinishesFromDocument(doc).Select(f => f.Name));
		// A null document and a document with no root both give an empty list, not an exception.
		Assert.Empty(_factory.FinishesFromDocument(null));
		Assert.Empty(_factory.PalettesFromDocument(new XDocument()));
	}
}
