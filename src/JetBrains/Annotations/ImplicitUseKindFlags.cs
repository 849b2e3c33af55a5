using System;

namespace JetBrains.Annotations
{
	/// <summary>
	/// <c>ImplicitUseKindFlags</c> defines details of code element usage.
	/// It could be used to mark fields, properties, types etc. that are used implicitly, and ReSharper won't report them
	/// as unused code. 
	/// </summary>
	[Flags]
	public enum ImplicitUseKindFlags
	{
		/// <summary>
		/// Default value. By default element is marked as used explicitly and nothing else.
		/// </summary>
		Default = Access | Assign | InstantiatedWithFixedConstructorSignature,

		/// <summary>
		/// Element is marked as used explicitly, e.g. RaiseXXX obsolete method is used.
		/// </summary>
		Access = 1 << 0,

		/// <summary>
		/// Element is marked as assigned explicitly, e.g. nonserialized field is written.
		/// </summary>
		Assign = 1 << 1,

		/// <summary>
		/// Element is marked as instantiated with fixed constructor signature, e.g.
		/// DataContractSerializer requires fixed parameterless constructor for deserialization.
		/// </summary>
		InstantiatedWithFixedConstructorSignature = 1 << 2,

		/// <summary>
		/// Element is marked as instantiated with non-fixed constructor signature, e.g.
		/// NUnit test fixture could have complex constructor with parameters.
		/// </summary>
		InstantiatedNoFixedConstructorSignature = 1 << 3
	}
}
