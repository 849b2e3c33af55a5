using System;

namespace JetBrains.Annotations
{
	/// <summary>
	/// <c>ImplicitUseTargetFlags</c> defines what parts of types marked with
	/// <see cref="ImplicitUseKindFlags"/> should be also marked as implicitly used.
	/// For example, when applying to a type:
	/// If you mark an interface with <c>ImplicitUseTargetFlags.Itself</c>,
	/// all its descendants will be marked as used as well.
	/// </summary>
	[Flags]
	public enum ImplicitUseTargetFlags
	{
		/// <summary>
		/// Default value. By default element is marked as used explicitly and nothing else.
		/// </summary>
		Default = Itself,

		/// <summary>
		/// Element itself is implicitly used.
		/// </summary>
		Itself = 1 << 0,

		/// <summary>
		/// All its members are implicitly used.
		/// </summary>
		Members = 1 << 1,

		/// <summary>
		/// Element and all its members are implicitly used.
		/// </summary>
		WithMembers = Itself | Members
	}
}
