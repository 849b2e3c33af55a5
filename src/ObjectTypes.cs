/*
 * Shared enumerations for object kinds, object lifecycle status and operation progress. NotSet is
 * -1 in the first two, so 0 stays a real member, and 0 in the two progress enums.
 */
namespace CyreLin
{
	public enum ObjectTypes
	{
		NotSet = -1,
		BrandOwner = 0,
		ColorSpecification = 1,
		DependentStandardCondition = 2,
		Finish = 3,
		Palette = 4,
		PaletteCondition = 5,
		PrintingCondition = 6,
		Substrate = 7,
		User = 8,
		Workflow = 9,
		WorkingStandard = 10
	}

	public enum ObjectStatuses
	{
		NotSet = -1,

		Prerelease = 0,

		Live = 1,

		Deprecated = 2,

		Deleted = 3
	}

	public enum OperationStatuses
	{
		NotSet = 0,
		NotStarted = 1,
		Started = 2,
		Completed = 3
	}

	public enum ColorLoadOperationStatuses
	{
		NotSet = 0,
		NotStarted = 1,
		Started = 2,
		CompletedSolidsOnly = 3,
		CompletedSolidsAndTints = 4
	}
}
