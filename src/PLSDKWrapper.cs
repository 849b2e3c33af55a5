/*
 * Wraps a native SDK loaded from PL_API.dll behind a managed, disposable class. The constructor
 * calls PL_Init, then PLResetHandle opens a handle, registers a status callback and applies the
 * cache flags for the current mode. Public calls pass that handle to native functions. Calls that
 * return a bool or pointer then read the handle's last-error state through CheckForSuccess, which
 * logs a failure and reports whether the call succeeded. Getters fetch XML strings, parse them
 * with XDocument and hand them to the object factory for conversion. Disposal closes the handle,
 * calls PL_Exit and frees the GCHandle that was passed to the SDK as callback context.
 */
#region Using

using log4net;
using CyreLin.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Linq;

#endregion Using

namespace CyreLin
{
	public class PLSDKWrapper : DisposableBase, IPLSDKWrapper
	{
		#region Constructors

		/// <summary>
		/// Constructs a new wrapper that manages an SDK connection.
		/// </summary>
		/// <param name="logger">The logging object used to record operations in a log.</param>
		/// <param name="plwsObjectFactory">The factory used to convert XML in SDK-defined format to concrete objects.</param>
		/// <param name="interfaceVersion">The version value that the underlying SDK uses to determine compatibility.</param>
		/// <exception cref="ApplicationException">Thrown when the SDK disallows API, related to its version</exception>
		public PLSDKWrapper(ILogger logger, ICyreLinWebServiceObjectFactory plwsObjectFactory, int interfaceVersion = DefaultInterfaceVersion)
		{
			_logger = logger;
			_plwsObjectFactory = plwsObjectFactory;
			// PL_Init must succeed before any handle is created; any code other than PL_ERR_OK is
			// logged and thrown as ApplicationException before a handle or GCHandle exists.
			int errorCode = PL_Init(interfaceVersion);
			LogErrorAndThrow("PL_Init", errorCode);
			// Creates the first handle; PLResetHandle also registers the status callback and
			// applies the cache mode, so every SDK call below relies on it having run. If it
			// fails, the handle, the pinning GCHandle and PL_Init are released before rethrowing.
			try
			{
				PLResetHandle();
			}
			catch
			{
				Dispose();
				throw;
			}
		}

		/// <summary>
		/// Raised from the native status callback. Handlers run in subscription order, and the
		/// first one that returns anything other than PL_CB_RETURN_NORMAL stops the rest; its value
		/// goes back to the SDK.
		/// </summary>
		public event Func<PLSDKStatusInfo, PLSDKCallbackReturn> StatusUpdated;

		#endregion Constructors

		#region External (dll-based) Methods

		/// <summary>
		/// Imports that return Int32 hand back an error code that callers pass to LogError. Imports
		/// that return a bool or pointer report failure through the handle's last-error state, read
		/// via PL_OK and PL_ErrorNumber.
		/// </summary>
		[DllImport("PL_API.dll")]
		private static extern Int32 PL_Init(Int32 interfaceVersion);

		[DllImport("PL_API.dll")]
		private static extern Int32 PL_CreateHandle(out IntPtr pHandle);

		[DllImport("PL_API.dll")]
		private static extern Int32 PL_CloseHandle(ref IntPtr pHandle);

		[DllImport("PL_API.dll")]
		private static extern Int32 PL_Exit();

		/// <summary>
		/// Native strings returned here and below are converted by the custom UTF8Marshaler instead
		/// of default string marshaling.
		/// </summary>
		[DllImport("PL_API.dll")]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CyreLin.Utility.UTF8Marshaler")]
		private static extern String PL_API_VersionString();

		[DllImport("PL_API.dll")]
		private static extern bool PL_OK(IntPtr handle);

		[DllImport("PL_API.dll")]
		private static extern int PL_ErrorNumber(IntPtr handle);

		[DllImport("PL_API.dll")]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CyreLin.Utility.UTF8Marshaler")]
		private static extern String PL_ErrorToText(Int32 errorNumber);

		[DllImport("PL_API.dll")]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CyreLin.Utility.UTF8Marshaler")]
		private static extern String PL_ErrorAction(Int32 errorNumber);

		[DllImport("PL_API.dll")]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CyreLin.Utility.UTF8Marshaler")]
		private static extern String PL_ErrorBlameToText(Int32 blameFlags);

		/// <summary>
		/// Returns a pointer to a native error-detail structure; LastErrorInfo copies it into a
		/// managed PLSDKErrorInfo.
		/// </summary>
		[DllImport("PL_API.dll")]
		private static extern IntPtr PL_ErrorDetails(IntPtr handle);

		[DllImport("PL_API.dll")]
		private static extern bool PL_Login(IntPtr handle, String username, String password, String activationCode, String applicationID, String cacheBasePath);

		[DllImport("PL_API.dll")]
		private static extern bool PL_ActivateUser(IntPtr handle, String username, String password, String activationCode, String applicationID);

		[DllImport("PL_API.dll")]
		private static extern bool PL_SetStatusCallback(IntPtr handle, PLSDKTraceStatusCallback statusCb, IntPtr pAppContext, UInt32 cbFlags);

		/// <summary>
		/// Returns a pointer to a native string; callers wrap it in PLSDKString and convert it to a
		/// managed string.
		/// </summary>
		[DllImport("PL_API.dll")]
		private static extern IntPtr PL_ListDetails(IntPtr handle, int requestID, String forGUID);

		[DllImport("PL_API.dll")]
		private static extern IntPtr PL_PaletteCheckAccess(IntPtr handle, String forUsername, String forApplicationID, String forMachineID, String forActivationCode, String brandOwnerGUID, String paletteGUID);

		[DllImport("PL_API.dll")]
		private static extern UInt32 PL_CacheControl_SetDefaultFlags(IntPtr handle, UInt32 ccFlags);

		[DllImport("PL_API.dll")]
		private static extern bool PL_CacheControl_InvalidateCache(IntPtr handle, UInt32 ccFlags);

		/// <summary>
		/// Used by SDK for Island Mode. Pass known data to SDK to create a token.
		/// </summary>
		[DllImport("PL_API.dll")]
		private static extern IntPtr PL_Offline_IslandRequest(IntPtr handle, String username, String password, String applicationID, String cacheBasePath, String islandPassword);

		/// <summary>
		/// Used by SDK for Island Mode. Pass known data to SDK to create a token and download the 
		/// associated user data.
		/// </summary>
		[DllImport("PL_API.dll")]
		private static extern bool PL_Offline_ActivateIslandUser(IntPtr handle, String username, String password, String activationCode, String applicationID, String cacheBasePath, String islandPassword);

		/// <summary>
		/// Used by SDK for Island Mode. Log in.
		/// </summary>
		[DllImport("PL_API.dll")]
		private static extern bool PL_Offline_IslandLogin(IntPtr handle, String username, String password, String applicationID, String cacheFullPath, String islandPassword);

		#endregion External (dll-based) Methods

		#region Public Methods

		/// <summary>
		/// Replaces the current handle with a fresh one. The old handle has its callback detached
		/// before it is closed, and the old GCHandle is freed. The new handle then gets a new
		/// GCHandle, callback and cache flags. A failed close is only logged, but a failed create
		/// or callback registration throws.
		/// </summary>
		public void PLResetHandle()
		{
			int errorCode;
			if (_sdkHandle != IntPtr.Zero)
			{
				// set status callback to null so we don't get called back in the process of closing the handle
				PL_SetStatusCallback(_sdkHandle, null, IntPtr.Zero, 0);

				errorCode = PL_CloseHandle(ref _sdkHandle);
				LogError("PL_CloseHandle", errorCode);
			}
			if (_observerHandle.IsAllocated)
			{
				_observerHandle.Free();
			}

			errorCode = PL_CreateHandle(out _sdkHandle);
			LogErrorAndThrow("PL_CreateHandle", errorCode);

			// The GCHandle gives a pointer to this instance that the SDK carries as user context.
			// OnStatusCallback does not read it, but the pointer must be freed on reset and on
			// dispose.
			_observerHandle = GCHandle.Alloc(this);
			// Keeping the delegate in a field stops the garbage collector from reclaiming it while
			// native code still holds its function pointer.
			_statusObserverCallback = OnStatusCallback;
			PL_SetStatusCallback(_sdkHandle, _statusObserverCallback, GCHandle.ToIntPtr(_observerHandle), 0);
			// No code is passed here, so success is judged from the handle's last-error state
			// after registration.
			CheckForSuccessAndThrow("PL_SetStatusCallback");

			// The cache flags are set per handle, so every new handle needs them applied again.
			SetCacheMode();
		}

		/// <summary>
		/// Applies the island or standard default cache flags to the current handle; the previous
		/// flags returned by the SDK are discarded.
		/// </summary>
		private void SetCacheMode()
		{
			if(_islandMode) PL_CacheControl_SetDefaultFlags(_sdkHandle, PL_FLAG_CACHE_ISLAND_VL_MODE);
			else PL_CacheControl_SetDefaultFlags(_sdkHandle, PL_FLAG_CACHE_STD_VL_MODE);
		}

		#endregion Public Methods

		#region Destructors

		/// <summary>
		/// Cleanup errors are only logged through the non-throwing LogError overload, so disposal
		/// does not throw on SDK failure codes.
		/// </summary>
		protected override void OnDispose()
		{
			CleanUpResources();
			// we should free this here because the callback may
			// get called during destruction
			if (_observerHandle.IsAllocated)
			{
				_observerHandle.Free();
			}
		}

		/// <summary>
		/// PL_Exit runs even when no handle is open, pairing with the PL_Init call made in the
		/// constructor.
		/// </summary>
		private void CleanUpResources()
		{
			int errorCode;
			if (_sdkHandle != IntPtr.Zero)
			{
				// set status callback to null so we don't get called back in the process of closing the handle
				PL_SetStatusCallback(_sdkHandle, null, IntPtr.Zero, 0);
				errorCode = PL_CloseHandle(ref _sdkHandle);
				LogError("PL_CloseHandle", errorCode);
			}

			errorCode = PL_Exit();
			LogError("PL_Exit", errorCode); 
		}

		#endregion Destructors

		#region Variables

		public const int DefaultInterfaceVersion = 203;
		public const string DataFileExtension = ".xme";
		public const string IslandModeRequestFileName = "IslandRequest.xme";
		/// <summary>
		/// Default cache flags chosen by SetCacheMode: the standard value, or the island value when
		/// island mode is on.
		/// </summary>
		private const uint PL_FLAG_CACHE_STD_VL_MODE = 0;
		private const uint PL_FLAG_CACHE_ISLAND_VL_MODE = 65536;
		private readonly ILogger _logger;
		private readonly ICyreLinWebServiceObjectFactory _plwsObjectFactory;
		/// <summary>
		/// Zero until the first PLResetHandle; every SDK call below passes this handle.
		/// </summary>
		private IntPtr _sdkHandle;
		private GCHandle _observerHandle;
		/// <summary>
		/// Holds the delegate registered with the SDK so it stays reachable for as long as native
		/// code may call it.
		/// </summary>
		private PLSDKTraceStatusCallback _statusObserverCallback;
		/// <summary>
		/// Changed only through the IslandMode setter; it decides the cache flags and which cache
		/// path Login sends.
		/// </summary>
		private bool _islandMode = false;
		#endregion Variables

		#region Properties

		public string SdkVersionDescription { get { return PL_API_VersionString(); } }

		public bool ShouldLogErrorDetails { get; set; }

		/// <summary>
		/// This property and LastErrorCode read the state the handle keeps for its latest
		/// operation; LogError uses them when no explicit code is given.
		/// </summary>
		public bool WasLastOperationOK { get { return PL_OK(_sdkHandle); } }

		public PLSDKError LastErrorCode { get { return (PLSDKError)PL_ErrorNumber(_sdkHandle); } }

		public string DescriptionForError(PLSDKError errorCode) { return PL_ErrorToText((Int32)errorCode); }

		public string ActionForError(PLSDKError errorCode) { return PL_ErrorAction((Int32)errorCode); }

		/// <summary>
		/// The source flags are narrowed to UInt16 before being widened to the Int32 the import
		/// expects.
		/// </summary>
		public string DescriptionForErrorSource(PLSDKErrorSource errorSource) { return PL_ErrorBlameToText((UInt16)errorSource); }

		/// <summary>
		/// Copies the structure behind the PL_ErrorDetails pointer into a managed value each time
		/// it is read.
		/// </summary>
		public PLSDKErrorInfo LastErrorInfo { get { return (PLSDKErrorInfo)Marshal.PtrToStructure(PL_ErrorDetails(_sdkHandle), typeof(PLSDKErrorInfo)); } }
		#endregion Properties

		#region Public Methods

		/// <summary>
		/// In island mode CacheFolder replaces the cacheBasePath argument. The native bool is
		/// discarded; success comes from the handle's last-error state, and a failure is logged
		/// rather than thrown.
		/// </summary>
		public bool Login(string username, string password, string applicationId, string activationCode = null, string cacheBasePath = null)
		{
			PL_Login(_sdkHandle, username, password, activationCode, applicationId, _islandMode?CacheFolder:cacheBasePath);
			return CheckForSuccess("PL_Login");
		}

		public bool ActivateUser(string username, string password, string activationCode, string applicationId)
		{
			PL_ActivateUser(_sdkHandle, username, password, activationCode, applicationId);
			return CheckForSuccess("PL_ActivateUser");
		}

		#endregion Public Methods

		#region Private Methods

		/// <summary>
		/// Explicit result codes are always treated as errors, so any code other than PL_ERR_OK is
		/// logged and thrown as ApplicationException with the same message.
		/// </summary>
		private void LogErrorAndThrow(string methodName, int resultCode)
		{
			string errorMessage;
			if (LogError(methodName, (PLSDKError)resultCode, true, out errorMessage))
				throw new ApplicationException(errorMessage);
		}

		// Logs the given error code, or the last SDK error when none is given. Returns true when an error was logged.
		private bool LogError(string methodName, PLSDKError? errorCodeParam, bool isError, out string errorMessage)
		{
			// With no code given, both the code and its severity come from the handle. For
			// example, a non-OK last code while PL_OK is still true is logged as a warning and the
			// method returns false.
			errorMessage = null;
			bool useLastError = !errorCodeParam.HasValue;
			PLSDKError errorCode = useLastError ? LastErrorCode : errorCodeParam.Value;
			if (useLastError)
				isError = !WasLastOperationOK;

			if (errorCode == PLSDKError.PL_ERR_OK)
				return false;

			var message = new StringBuilder();
			// For example: Error [description] was reported by function [PL_Login] (number: enum
			// name).
			message.AppendFormat("{0} [{1}] was reported by function [{2}] ({3})",
				isError ? "Error" : "Warning",
				DescriptionForError(errorCode),
				methodName,
				string.Format("{0}: {1}", (int)errorCode, errorCode));

			// Details are added only on the last-error path when ShouldLogErrorDetails is set. The
			// blame and origin lines are skipped when their value is zero, but the recommendation
			// is always appended.
			if (ShouldLogErrorDetails && useLastError)
			{
				PLSDKErrorInfo errorInfo = LastErrorInfo;
				if (errorInfo.blame != 0)
					message.AppendFormat("{0}Type: {1}", Environment.NewLine, errorInfo.blame_text);
				if (errorInfo.origin != 0)
					message.AppendFormat("{0}Origin: {1}", Environment.NewLine, errorInfo.origin_text);
				message.AppendFormat("{0}Recommendation: {1}", Environment.NewLine, errorInfo.action_text);
			}

			// Warnings go to the debug log and return false, so callers treat them as success.
			if (!isError)
			{
				_logger.Debug(message.ToString());
				return false;
			}

			errorMessage = message.ToString();
			_logger.Error(errorMessage);
			return true;
		}

		/// <summary>
		/// Non-throwing overload used for closing the handle and for PL_Exit, where a failure
		/// should not stop cleanup.
		/// </summary>
		private void LogError(string methodName, int resultCode, bool isError = true)
		{
			string errorMessage;
			LogError(methodName, (PLSDKError)resultCode, isError, out errorMessage);
		}

		/// <summary>
		/// Returns false only when the handle reports a non-OK code and PL_OK is false; warnings
		/// count as success.
		/// </summary>
		private bool CheckForSuccess(string methodName)
		{
			string errorMessage;
			return !LogError(methodName, null, false, out errorMessage);
		}

		/// <summary>
		/// Same check as CheckForSuccess, but a failure becomes an ApplicationException carrying
		/// the logged message.
		/// </summary>
		private void CheckForSuccessAndThrow(string methodName)
		{
			string errorMessage;
			if (LogError(methodName, null, false, out errorMessage))
				throw new ApplicationException(errorMessage);
		}

		/// <summary>
		/// Entry point the SDK calls. The userContext pointer is ignored; the status structure is
		/// copied into a managed value before the handlers run.
		/// </summary>
		private Int32 OnStatusCallback(IntPtr userContext, IntPtr statusInfoPointer)
		{
			var statusInfo = (PLSDKStatusInfo)Marshal.PtrToStructure(statusInfoPointer, typeof(PLSDKStatusInfo));
			return InvokeStatusCallback(statusInfo);
		}

		private int InvokeStatusCallback(PLSDKStatusInfo statusInfo)
		{
			// Copying the event to a local keeps the handler list fixed for the duration of this
			// call.
			var handlers = StatusUpdated;
			if (handlers == null)
				return 0;

			foreach (Func<PLSDKStatusInfo, PLSDKCallbackReturn> callback in handlers.GetInvocationList())
			{
				var result = callback(statusInfo);
				if (result != PLSDKCallbackReturn.PL_CB_RETURN_NORMAL)
					return (int)result;
			}
			return 0;
		}

		// Returns XML String that contains various CyreLin objects
		public string GetObjectXml(PLSDKRequestType requestType, Guid? objectId = null)
		{
			// The PLSDKString is converted to a string before the using block disposes it. List
			// callers pass a null ID; single-object callers pass one.
			using (PLSDKString objectXmlSdkString = new PLSDKString(PL_ListDetails(_sdkHandle, (int)requestType, objectId.ToOptionalString())))
				return objectXmlSdkString;
		}

		public string GetBrandOwnerXml(Guid? objectId = null) => GetObjectXml(PLSDKRequestType.BrandOwner, objectId);

		public string GetSubstrateXml(Guid? objectId = null) => GetObjectXml(PLSDKRequestType.Substrate, objectId);

		public string GetPrintingConditionXml(Guid? objectId = null) => GetObjectXml(PLSDKRequestType.PrintingCondition, objectId);

		public string GetFinishXml(Guid? objectId = null) => GetObjectXml(PLSDKRequestType.Finish, objectId);

		public string GetWorkflowXml(Guid? objectId = null) => GetObjectXml(PLSDKRequestType.Workflow, objectId);

		public string GetDependentStandardConditionXml(Guid? objectId = null) => GetObjectXml(PLSDKRequestType.DependentStandardCondition, objectId);

		public string GetWorkingStandardXml(Guid? objectId = null) => GetObjectXml(PLSDKRequestType.WorkingStandard, objectId);

		public string GetColorSpecificationXml(Guid? objectId = null) => GetObjectXml(PLSDKRequestType.ColorSpecification, objectId);

		public string GetUserDetailsXml() => GetObjectXml(PLSDKRequestType.UserDetails);

		/// <summary>
		/// Fits the Func&lt;Guid?, string&gt; shape that GetUser needs; the ID is ignored because
		/// user details take no ID.
		/// </summary>
		private string GetUserDetailsXml(Guid? objectId)
		{
			return GetUserDetailsXml();
		}
		public string GetPaletteXml(Guid? objectId = null) => GetObjectXml(PLSDKRequestType.PaletteInfo, objectId);

		public string GetAvailablePalettesXml(string username, string applicationId, Guid? paletteId = null, Guid? brandOwnerId = null)
		{
			// The machine ID and activation code are always sent as null.
			using (PLSDKString objectXmlSdkString = new PLSDKString(PL_PaletteCheckAccess(_sdkHandle, username, applicationId, null, null, brandOwnerId.ToOptionalString(), paletteId.ToOptionalString())))
				return objectXmlSdkString;
		}

		// Parses the XML from the SDK, creates a collection of objects from the XML doc through the specified conversion function.
		private static IList<T> GetObjectsFromXmlCall<T>(Func<Guid?, string> getXmlAction, Func<XDocument, IList<T>> convertFunction)
		{
			// Null XML from the SDK yields an empty list; malformed XML makes XDocument.Parse
			// throw.
			var xmlString = getXmlAction(null);
			if (xmlString == null)
				return new List<T>();

			var doc = XDocument.Parse(xmlString);

			return convertFunction(doc);
		}

		// Returns a list of objects of type T by querying the SDK, and passing the result through the parsing and conversion methods.
		public IList<T> GetObjects<T>()
		{
			// Maps six interface types to their getters. Any other T, including color
			// specifications, working standards and dependent standard conditions, returns null.
			if (typeof (T) == typeof (IPLPalette))
				return (IList<T>)GetPalettes();
			if (typeof (T) == typeof (IBrandOwner))
				return (IList<T>)GetBrandOwners();
			if (typeof (T) == typeof (ISubstrate))
				return (IList<T>)GetSubstrates();
			if (typeof (T) == typeof (IFinish))
				return (IList<T>)GetFinishes();
			if (typeof (T) == typeof (IPrintingCondition))
				return (IList<T>)GetPrintingConditions();
			if (typeof (T) == typeof (IWorkflow))
				return (IList<T>)GetWorkflows();

			return null;
		}

		public IList<IPLPalette> GetPalettes() => GetObjectsFromXmlCall(GetPaletteXml, x => _plwsObjectFactory.PalettesFromDocument(x));
		public IList<IBrandOwner> GetBrandOwners() => GetObjectsFromXmlCall(GetBrandOwnerXml, x => _plwsObjectFactory.BrandOwnersFromDocument(x));
		public IList<IColorSpecification> GetColorSpecifications() => GetObjectsFromXmlCall(GetColorSpecificationXml, x => _plwsObjectFactory.ColorSpecificationsFromDocument(x));
		public IList<IFinish> GetFinishes() => GetObjectsFromXmlCall(GetFinishXml, x => _plwsObjectFactory.FinishesFromDocument(x));
		public IList<IPrintingCondition> GetPrintingConditions() => GetObjectsFromXmlCall(GetPrintingConditionXml, x => _plwsObjectFactory.PrintingConditionsFromDocument(x));
		public IList<ISubstrate> GetSubstrates() => GetObjectsFromXmlCall(GetSubstrateXml, x => _plwsObjectFactory.SubstratesFromDocument(x));
		public IList<IWorkflow> GetWorkflows() => GetObjectsFromXmlCall(GetWorkflowXml, x => _plwsObjectFactory.WorkflowsFromDocument(x));
		public IList<IWorkingStandard> GetWorkingStandards() => GetObjectsFromXmlCall(GetWorkingStandardXml, x => _plwsObjectFactory.WorkingStandardsFromDocument(x));
		public IList<IDependentStandardCondition> GetDependentStandardConditions() => GetObjectsFromXmlCall(GetDependentStandardConditionXml, x => _plwsObjectFactory.DependentStandardConditionsFromDocument(x));

		// Parses the XML from the SDK, creates an object from the XML doc through the specified conversion function.
		private static T GetObjectFromXmlCall<T>(Func<Guid?, string> getXmlAction, Guid? objectId, Func<XElement, T> convertFunction)
		{
			// A root named DbObject is unwrapped to its first child node. If that node is not an
			// element, the converter receives null. A null XML string, or a document without a
			// root, gives default(T).
			var xmlString = getXmlAction(objectId);
			if (xmlString == null)
				return default(T);

			var doc = XDocument.Parse(xmlString);
			return (doc.Root != null)
				? convertFunction(doc.Root.Name == "DbObject" ? doc.Root.FirstNode as XElement : doc.Root)
				: default(T);
		}

		public IPLPalette GetPalette(Guid objectId) => GetObjectFromXmlCall(GetPaletteXml, objectId, x => _plwsObjectFactory.PaletteFromElement(x));
		public IBrandOwner GetBrandOwner(Guid objectId) => GetObjectFromXmlCall(GetBrandOwnerXml, objectId, x => _plwsObjectFactory.BrandOwnerFromElement(x));
		public IColorSpecification GetColorSpecification(Guid objectId) => GetObjectFromXmlCall(GetColorSpecificationXml, objectId, x => _plwsObjectFactory.ColorSpecificationFromElement(x));
		public IFinish GetFinish(Guid objectId) => GetObjectFromXmlCall(GetFinishXml, objectId, x => _plwsObjectFactory.FinishFromElement(x));
		public IPrintingCondition GetPrintingCondition(Guid objectId) => GetObjectFromXmlCall(GetPrintingConditionXml, objectId, x => _plwsObjectFactory.PrintingConditionFromElement(x));
		public ISubstrate GetSubstrate(Guid objectId) => GetObjectFromXmlCall(GetSubstrateXml, objectId, x => _plwsObjectFactory.SubstrateFromElement(x));
		public IWorkflow GetWorkflow(Guid objectId) => GetObjectFromXmlCall(GetWorkflowXml, objectId, x => _plwsObjectFactory.WorkflowFromElement(x));
		public IWorkingStandard GetWorkingStandard(Guid objectId) => GetObjectFromXmlCall(GetWorkingStandardXml, objectId, x => _plwsObjectFactory.WorkingStandardFromElement(x));
		public IDependentStandardCondition GetDependentStandardCondition(Guid objectId) => GetObjectFromXmlCall(GetDependentStandardConditionXml, objectId, x => _plwsObjectFactory.DependentStandardConditionFromElement(x));
		/// <summary>
		/// Guid.Empty only fills the argument slot; the private GetUserDetailsXml overload ignores
		/// it.
		/// </summary>
		public ICyreLinUser GetUser() => GetObjectFromXmlCall(GetUserDetailsXml, Guid.Empty, x => _plwsObjectFactory.UserFromElement(x));
		/// <summary>
		/// Adapts the palette access query to the list helper; the Guid? the helper passes in is
		/// not used.
		/// </summary>
		public IList<IPLPalette> GetAvailablePalettes(string username, string applicationId, Guid? paletteId = null, Guid? brandOwnerId = null) => GetObjectsFromXmlCall(unusedId => GetAvailablePalettesXml(username,applicationId,paletteId,brandOwnerId), xDoc => _plwsObjectFactory.PalettesFromDocument(xDoc));

		public string GetPaletteCxf(Guid? paletteId, bool shouldIncludeTints = false, bool shouldForceLoadIntoCache = false)
		{
			// Picks the SDK request: a forced load into the cache, or a plain get, each with or
			// without tints.
			PLSDKRequestType requestType = shouldForceLoadIntoCache
				? (shouldIncludeTints ? PLSDKRequestType.LoadPaletteWithTints : PLSDKRequestType.LoadPalette)
				: (shouldIncludeTints ? PLSDKRequestType.GetPaletteWithTints : PLSDKRequestType.GetPalette);
			using (var paletteXmlSdkString = new PLSDKString(PL_ListDetails(_sdkHandle, (int)requestType, paletteId.ToString())))
				return paletteXmlSdkString;
		}

		/// <summary>
		/// Returns the SDK's result as a directive. The new flags replace the island or standard
		/// flags set by SetCacheMode until the next SetCacheMode call, for example from IslandMode
		/// or PLResetHandle.
		/// </summary>
		public PLSDKCacheControlDirective SetDefaultCacheFlags(
			PLSDKCacheControlDirective cacheControlDirective =
				PLSDKCacheControlDirective.DEFAULT_VERIFY)
		{
			return
				(PLSDKCacheControlDirective)
					PL_CacheControl_SetDefaultFlags(_sdkHandle, (uint)cacheControlDirective);
		}
		/// <summary>
		/// The native bool is discarded; success is read from the handle's last-error state.
		/// </summary>
		public bool InvalidateCache(
			PLSDKCacheControlDirective cacheControlDirective = PLSDKCacheControlDirective.QUICK_REFRESH)
		{
			PL_CacheControl_InvalidateCache(_sdkHandle, (UInt32)cacheControlDirective);

			return CheckForSuccess("PL_CacheControl_InvalidateCache");
		}
		#endregion Public Methods

		#region Island Mode Methods
		/// <summary>
		/// Write-only setter; the new mode is applied to the current handle at once and is
		/// reapplied by each PLResetHandle.
		/// </summary>
		public bool IslandMode { set {
				_islandMode = value;
				SetCacheMode();
			}
		}

		/// <summary>
		/// Used by Login only while island mode is on.
		/// </summary>
		public string CacheFolder { get; set; }
		public string CreateIslandModeRequest(string username, string password, string applicationId, string islandModePassword, string cacheBasePath = null)
		{
			// Returns the string the SDK produces for the island request.
			using (PLSDKString objectXmlSdkString = new PLSDKString(PL_Offline_IslandRequest(_sdkHandle, username, password, applicationId, cacheBasePath, islandModePassword)))
				return objectXmlSdkString;
		}

		public string CreateIslandModeRequest(string islandModePassword = null)
		{
			// Sends null for the username, password, application ID and cache path, passing only
			// the island password.
			return CreateIslandModeRequest(null, null, null, islandModePassword);
		}

		// @arg requestDirPath should be the full path to the file created by either Create IslandRequest or IslandLogin if one is passed
		public bool ActivateIslandUser(string username, string password, string activationCode, string applicationId, string requestDirPath, string islandModePassword)
		{
			// Same pattern as Login: the native bool is ignored and CheckForSuccess judges the
			// outcome.
			PL_Offline_ActivateIslandUser(_sdkHandle, username, password, activationCode, applicationId, requestDirPath, islandModePassword);
			return CheckForSuccess("PL_Offline_ActivateIslandUser");
		}

		// @arg requestDirPath should be the full path to the file created by Create IslandRequest
		public bool IslandLogin(string username, string password, string applicationId, string requestDirPath, string islandModePassword)
		{
			// requestDirPath is sent in the SDK's cacheFullPath position.
			PL_Offline_IslandLogin(_sdkHandle, username, password, applicationId, requestDirPath, islandModePassword);
			return CheckForSuccess("PL_Offline_IslandLogin");
		}
		#endregion
	}
}
