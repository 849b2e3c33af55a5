/*
 * Read-only contracts for color standards and related reference objects. IAbstractStandard holds
 * the fields shared by master and dependent standards: library and color identifiers, measurement
 * specification details and an RGB display value. IDependentStandard adds the substrate, printing
 * condition, finish, working standard and workflow it is tied to, each as an ID and a name. Most
 * other types extend the named-identified base and so gain a settable ID and Name.
 * IAbstractStandard does not extend that base and declares its own read-only Name.
 */
using System;

namespace CyreLin
{
	/// <summary>
	/// Base for master and dependent standards.
	/// </summary>
	public interface IAbstractStandard
	{
		Guid LibraryID { get; }
		Guid MasterStandardID { get; }
		Guid ColorOID { get; }
		Guid IQCID { get; }
		Guid XColorOID { get; }
		string LibraryName { get; }
		string Coding { get; }
		string Name { get; }
		ObjectStatuses ColorStatus { get; }
		DateTime CreationDate { get; }
		DateTime ModificationDate { get; }
		Guid ColorSpecificationOID { get; }
		string ColorSpecificationName { get; }
		string Standard { get; }
		string Illuminant { get; }
		string Observer { get; }
		string Method { get; }
		string MeasurementType { get; }
		string SphereType { get; }
		string Filter { get; }
		string Aperture { get; }
		string SingleAngleConfiguration { get; }
		int IlluminationAngle { get; }
		int DetectionAngle { get; }
		/// <summary>
		/// The display color is given twice, as separate red, green and blue integers and as
		/// HTMLColor.
		/// </summary>
		int RGBR { get; }
		int RGBG { get; }
		int RGBB { get; }
		string HTMLColor { get; }
	}

	public interface IBrandOwner : ICyreLinNamedIdentifiedBaseObject
	{
		string MainContactName { get; }
		string MainContactEmail { get; }
		string AliasFormat { get; }
		ObjectStatuses Status { get; }
		string UserID { get; }
		DateTime Created { get; }		
		DateTime Modified { get; }
	}

	public interface IColorSpecification : ICyreLinNamedIdentifiedBaseObject
	{
		string Standard { get; }
		string Illuminant { get; }
		string Observer { get; }
		string Method { get; }
		string MeasurementType { get; }
		string SphereType { get; }
		string Filter { get; }
		string Aperture { get; }
		string SingleAngleConfiguration { get; }
		int IlluminationAngle { get; }
		int DetectionAngle { get; }
		string Backing { get; }
		ObjectStatuses Status { get; }
	}

	public interface IDependentStandard : IAbstractStandard
	{
		int LibraryRevisionNumber { get; }
		ObjectStatuses LibraryStatus { get; }
		string MasterStandardName { get; }
		string MasterStandardCoding { get; }
		Guid DependentStandardID { get; }
		Guid SubstrateID { get; }
		string Substrate { get; }
		Guid PrintingConditionOID { get; }
		string PrintingCondition { get; }
		string Engraving { get; }
		Guid FinishID { get; }
		string Finish { get; }
		Guid WorkingStandardID { get; }
		string WorkingStandard { get; }
		Guid WorkflowOID { get; }
		string Workflow { get; }
		/// <summary>
		/// A plain int, unlike the ObjectStatuses-typed ColorStatus and LibraryStatus of the same
		/// object.
		/// </summary>
		int DependentStandardStatus { get; }
		int Tint { get; }
		int ColorLibraryRevisionNumber { get; }
		int LibraryUpdateBatchNumber { get; }
	}

	public interface IDependentStandardCondition : ICyreLinNamedIdentifiedBaseObject
	{
		string Code { get; }
		Guid SubstrateOID { get; }
		Guid PrintingConditionOID { get; }
		Guid FinishOID { get; }
		Guid WorkflowOID { get; }
		/// <summary>
		/// Also a plain int rather than ObjectStatuses.
		/// </summary>
		int Status { get; }
	}

	public interface IFinish : ICyreLinNamedIdentifiedBaseObject
	{
		ObjectStatuses Status { get; }
		/// <summary>
		/// Declared against the concrete Finish type, so comparing two IFinish references needs a
		/// cast first.
		/// </summary>
		bool Equals(Finish other);
	}

	public interface IMasterStandard : IAbstractStandard
	{
		/// <summary>
		/// IMasterStandard and IPLPalette are the only types here with setters beyond the inherited
		/// ID and Name.
		/// </summary>
		int MasterStandardStatus { get; set; }
		string UserID { set; get; }
	}

	public interface IPLPalette : ICyreLinNamedIdentifiedBaseObject
	{
		Guid BrandOwnerID { get; }
		Guid SubstrateID { get; }
		DateTime CreationDate { get; }
		DateTime ModificationDate { get; }
		/// <summary>
		/// Revision number and status are writable on palettes; every other palette field is
		/// read-only.
		/// </summary>
		int LibraryRevisionNumber { get; set; }
		ObjectStatuses Status { get; set; }
		string SimpleName { get; }
		bool ShouldObfuscateZenviraIdentify { get; }
		bool ShouldUseFQName { get; }
		bool IsMasterPalette { get; }
		Guid ParentPaletteID { get; }
		string Expiration { get; }
		string PaletteType { get; }
		string CoverPageUrl { get; }
		string DSConditionCode { get; }
	}
}
