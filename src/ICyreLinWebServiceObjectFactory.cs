/*
 * Builds typed objects from XML documents and elements. Each object kind has a pair of methods:
 * one reads a single element and one reads a whole document into a list. The kinds match those the
 * SDK wrapper returns both as XML strings and as typed lists.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace CyreLin
{
	public interface ICyreLinWebServiceObjectFactory
	{
		/// <summary>
		/// The single-element methods can build one item of a list; the Document variants return
		/// IList, so callers may index into the results.
		/// </summary>
		IBrandOwner BrandOwnerFromElement(XElement element);

		IList<IBrandOwner> BrandOwnersFromDocument(XDocument xmlDocument);

		IColorSpecification ColorSpecificationFromElement(XElement element);

		IList<IColorSpecification> ColorSpecificationsFromDocument(XDocument xmlDocument);

		IWorkingStandard WorkingStandardFromElement(XElement element);

		IList<IWorkingStandard> WorkingStandardsFromDocument(XDocument xmlDocument);

		IFinish FinishFromElement(XElement element);

		IList<IFinish> FinishesFromDocument(XDocument xmlDocument);

		IPLPalette PaletteFromElement(XElement element);

		IList<IPLPalette> PalettesFromDocument(XDocument xmlDocument);

		IPrintingCondition PrintingConditionFromElement(XElement element);

		IList<IPrintingCondition> PrintingConditionsFromDocument(XDocument xmlDocument);

		ISubstrate SubstrateFromElement(XElement element);

		IList<ISubstrate> SubstratesFromDocument(XDocument xmlDocument);

		IWorkflow WorkflowFromElement(XElement element);

		IList<IWorkflow> WorkflowsFromDocument(XDocument xmlDocument);

		ICyreLinUser UserFromElement(XElement element);

		IList<ICyreLinUser> UsersFromDocument(XDocument xmlDocument);

		IDependentStandardCondition DependentStandardConditionFromElement(XElement element);

		IList<IDependentStandardCondition> DependentStandardConditionsFromDocument(XDocument xmlDocument);
	}
}
