/*
 * Extends the default convention for UI classes. When the base rules find no interface, a class
 * name ending in Control, Dialog or Window is matched to an interface named I + stem + View; for
 * example, SettingsDialog looks for ISettingsView. Suffixes are tried in order until one yields an
 * interface.
 */
using System;
using System.Collections.Generic;

namespace CyreLin.Config
{
	public class InjectionViewConvention : InjectionDefaultConvention
	{
		private const string ViewSuffix = "View";

		/// <summary>
		/// The array can use constants declared below it because consts are compile-time values;
		/// static readonly fields placed after it would still be null here.
		/// </summary>
		private static readonly string[] ConcreteSuffixes = new[] {
																	  ControlSuffix,
																	  DialogSuffix,
																	  WindowSuffix
																  };

		private const string ControlSuffix = "Control";
		private const string DialogSuffix = "Dialog";
		private const string WindowSuffix = "Window";

		protected override IList<Type> GetInterfacesOfConcreteType(Type concreteType)
		{
			IList<Type> interfaceTypes = base.GetInterfacesOfConcreteType(concreteType);
			if (interfaceTypes.Count > 0) {
				return interfaceTypes;
			}

			foreach (string suffixToCheck in ConcreteSuffixes) {
				if (interfaceTypes.Count > 0) {
					break;
				}
				FindInterfaceWithSuffix(concreteType, interfaceTypes, suffixToCheck);
			}

			return interfaceTypes;
		}

		private static void FindInterfaceWithSuffix(Type concreteType, IList<Type> interfaceTypes, string suffixToCheck)
		{
			if (!concreteType.Name.EndsWith(suffixToCheck)) {
				return;
			}
		
			// LastIndexOf cuts at the final occurrence, so ControlPanelControl gives the stem
			// ControlPanel and looks for IControlPanelView.
			string viewInterfaceName = InterfacePrefix + concreteType.Name.Remove(concreteType.Name.LastIndexOf(suffixToCheck)) + ViewSuffix;
			Type interfaceType = concreteType.GetInterface(viewInterfaceName);
			if (interfaceType != null) {
				interfaceTypes.Add(CheckGenericType(interfaceType));
			}
		}
	}
}
