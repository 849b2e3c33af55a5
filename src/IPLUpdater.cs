/*
 * Single-method contract that updates the color and target data sources from the subscriptions and
 * from the built-in and user palette lists, with reload and rebuild switches.
 */
using System.Collections.Generic;
using ATSIICore.ColorLibrary;
using ATSIICore.Targets;

namespace CyreLin
{
	public interface IPLUpdater
	{
		void Update(DefaultTargetGenerator defaultTargetGenerator, 
					 ColorDataSource colorDataSource, 
					 ITargetDataSource targetDataSource, 
					 IList<string> subscriptions, 
					 IList< IPLPalette > availableBuiltInPalettes,
					IList< IPLPalette > availableUserPalettes,
					bool reload,
					bool rebuild);
	}
}
