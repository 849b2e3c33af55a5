/*
 * Contracts for named, GUID-identified objects: every one has a settable ID and Name, and users,
 * printing conditions, substrates, workflows and working standards add read-only details. All but
 * the user carry an ObjectStatuses lifecycle value.
 */
using System;

namespace CyreLin
{
	public interface ICyreLinNamedIdentifiedBaseObject
	{
		Guid ID { get; set; }
		string Name { get; set; }
	}
	
	public interface ICyreLinUser : ICyreLinNamedIdentifiedBaseObject
	{
		string FirstName { get; }
		string LastName { get; }
		string Email { get; }
		string LanguageCode { get; }
		DateTime LastLoginDate { get; }
	}

	public interface IPrintingCondition : ICyreLinNamedIdentifiedBaseObject
	{
		string Process { get; }
		string Engraving { get; }
		string FilmWeight { get; }
		Guid InkSystemID { get; }
		ObjectStatuses Status { get; }
	}

	public interface ISubstrate : ICyreLinNamedIdentifiedBaseObject
	{
		ObjectStatuses Status { get; }
	}

	public interface IWorkflow : ICyreLinNamedIdentifiedBaseObject
	{
		ObjectStatuses Status { get; }
	}

	public interface IWorkingStandard : ICyreLinNamedIdentifiedBaseObject
	{
		ObjectStatuses Status { get; }
	}
}
