/*
 * Disposable contract over the SDK covering ordinary and island-mode login, activation, fetching
 * each object kind as raw XML or as typed objects, palette CXF export, and cache control. Failures
 * are reported through state: WasLastOperationOK, LastErrorCode and LastErrorInfo describe the
 * most recent call, and the description and action methods turn codes into text. StatusUpdated
 * subscribers answer each status update with a PLSDKCallbackReturn value of normal, break or
 * abort.
 */
using System;
using System.Collections.Generic;

namespace CyreLin
{
	public interface IPLSDKWrapper : IDisposable
	{
		event Func<PLSDKStatusInfo, PLSDKCallbackReturn> StatusUpdated;
		string SdkVersionDescription
		{
			get;
		}

		bool ShouldLogErrorDetails { get; set; }

		bool WasLastOperationOK
		{
			get;
		}

		PLSDKError LastErrorCode
		{
			get;
		}

		string DescriptionForError (PLSDKError errorCode);

		string ActionForError(PLSDKError errorCode);

		string DescriptionForErrorSource(PLSDKErrorSource errorSource);

		PLSDKErrorInfo LastErrorInfo
		{
			get;
		}

		/// <summary>
		/// activationCode and cacheBasePath are optional and default to null.
		/// </summary>
		bool Login(string username, string password, string applicationId, string activationCode = null, string cacheBasePath = null);

		bool ActivateUser(string username, string password, string activationCode, string applicationId);

		/// <summary>
		/// A single entry point keyed by request type; the per-kind XML methods below take the same
		/// optional object ID.
		/// </summary>
		string GetObjectXml(PLSDKRequestType requestType, Guid? objectId = null);

		string GetBrandOwnerXml (Guid? objectId = null);

		string GetSubstrateXml(Guid? objectId = null);

		string GetPrintingConditionXml(Guid? objectId = null);

		string GetFinishXml(Guid? objectId = null);

		string GetWorkflowXml(Guid? objectId = null);

		string GetDependentStandardConditionXml(Guid? objectId = null);

		string GetWorkingStandardXml(Guid? objectId = null);

		string GetColorSpecificationXml(Guid? objectId = null);

		string GetUserDetailsXml();

		string GetPaletteXml(Guid? objectId = null);

		string GetAvailablePalettesXml(string username, string applicationId, Guid? paletteId = null, Guid? brandOwnerId = null);

		System.Collections.Generic.IList<T> GetObjects<T>();

		IList<IPLPalette> GetPalettes();

		IList<IBrandOwner> GetBrandOwners();

		IList<IColorSpecification> GetColorSpecifications();

		IList<IFinish> GetFinishes();

		IList<IPrintingCondition> GetPrintingConditions();

		IList<ISubstrate> GetSubstrates();

		IList<IWorkflow> GetWorkflows();

		IList<IWorkingStandard> GetWorkingStandards();

		IList<IDependentStandardCondition> GetDependentStandardConditions();

		IPLPalette GetPalette(Guid objectId);

		IBrandOwner GetBrandOwner(Guid objectId);

		IColorSpecification GetColorSpecification(Guid objectId);

		IFinish GetFinish(Guid objectId);

		IPrintingCondition GetPrintingCondition(Guid objectId);

		ISubstrate GetSubstrate(Guid objectId);

		IWorkflow GetWorkflow(Guid objectId);

		IWorkingStandard GetWorkingStandard(Guid objectId);

		IDependentStandardCondition GetDependentStandardCondition(Guid objectId);

		ICyreLinUser GetUser();

		IList<IPLPalette> GetAvailablePalettes(string username, string applicationId, Guid? paletteId = null, Guid? brandOwnerId = null);

		/// <summary>
		/// Both flags default to false, so a plain call leaves out tints and does not force a cache
		/// load.
		/// </summary>
		string GetPaletteCxf(Guid? paletteId, bool shouldIncludeTints = false, bool shouldForceLoadIntoCache = false);

		void PLResetHandle();

		/// <summary>
		/// The default, DEFAULT_VERIFY, is 0, meaning no flag bits are set. The directive values
		/// match PLSDKCacheControlOptions bit for bit, and FORCE_RELOAD (0xC00) is LOAD (0x400) and
		/// DROP (0x800) together.
		/// </summary>
		PLSDKCacheControlDirective SetDefaultCacheFlags(PLSDKCacheControlDirective cacheControlDirective = PLSDKCacheControlDirective.DEFAULT_VERIFY);

		/// <summary>
		/// Defaults to QUICK_REFRESH, bit 20.
		/// </summary>
		bool InvalidateCache(PLSDKCacheControlDirective cacheControlDirective = PLSDKCacheControlDirective.QUICK_REFRESH);

		/// <summary>
		/// Write-only, so callers cannot read back the current mode through this contract.
		/// </summary>
		bool IslandMode { set; }

		string CacheFolder
		{
			get; 
			set;
		}

		/// <summary>
		/// This overload takes full credentials; the overload below takes only an optional
		/// island-mode password.
		/// </summary>
		string CreateIslandModeRequest(string username, string password, string applicationId, string islandModePassword, string cacheBasePath = null);

		string CreateIslandModeRequest(string islandModePassword = null);

		bool IslandLogin(string username, string password, string applicationId, string requestDirPath, string islandModePassword);
	}
}
