/*
 * Compares the PL palettes the service reports as valid subscriptions with local color groups that
 * carry a PL palette OID, and acts on the differences. CheckStatus signs in through two SDK
 * wrappers, loads the subscriptions and fills two lists: groups whose stored revision differs and
 * groups whose stored expiration differs. CheckUpdates then offers to start an external updater
 * for revision changes. Only when that updater is not started are the new expiration dates written
 * back through UpdateExpirations. The two list fields carry state between these calls, so
 * CheckStatus must run first for either list to hold anything.
 */
using ATSIICore;
using ATSIICore.ColorLibrary;
using CyreLin.Models;
using CyreLin.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using XRite.UI;
using XRite.UI.TigerStudio.Dialogs;
using XRite.Utility;

namespace CyreLin
{
    public class PLSubscribedPalettes
    {
        private readonly ATS2IniFile _ats2IniFile;
        private readonly ColorDataSource _colorDataSource;
        /// <summary>
        /// Holds the subscriptions read from the ini file until a successful sign-in in CheckStatus
        /// replaces them with the palette IDs returned by the service.
        /// </summary>
        private IList<string> _validPLSubscriptions;
        private IList<PLUpdate> _plVersionUpdateList;
        private IList<PLUpdate> _plExpirationUpdateList;

        public PLSubscribedPalettes(ATS2IniFile ats2IniFile, ColorDataSource colorDataSource)
        {            
            _ats2IniFile = ats2IniFile;
            _colorDataSource = colorDataSource;
            _validPLSubscriptions = _ats2IniFile.GetCyreLinSubscriptions();
            _plVersionUpdateList = new List<PLUpdate>();
            _plExpirationUpdateList = new List<PLUpdate>();
        }

        public IList<string> ValidPLSubscriptions
        {
            get
            {
                return _validPLSubscriptions;
            }
        }

        public void CheckStatus()
        {
            // Only groups linked to a PL palette can match in the GUID joins below.
            List<TemplateColorGroup> plSubscriptions = _colorDataSource.GetTemplateColorGroups().Where(m => m.PLPaletteOID != null).ToList();

            Log4NetLogImplementation.ConfigureWithDefaults(false);
            Log4NetLogImplementation lognet = new Log4NetLogImplementation();
            CyreLinWebServiceObjectFactory factory = new CyreLinWebServiceObjectFactory();

            PLSDKWrapper plSDKWrapper = new PLSDKWrapper(lognet, factory, PLSDKWrapper.DefaultInterfaceVersion) { ShouldLogErrorDetails = true };
            PLSDKWrapper builtInPLSDKWrapper = new PLSDKWrapper(lognet, factory, PLSDKWrapper.DefaultInterfaceVersion) { ShouldLogErrorDetails = true };
            PLCredentialsModel credentialsModel = new PLCredentialsModel(lognet);
            PLSignInModel signInModel = new PLSignInModel(builtInPLSDKWrapper, plSDKWrapper, credentialsModel, _ats2IniFile);

            // User credentials are tried only when the built-in connection succeeds and both the
            // stored user name and password are non-empty.
            if (signInModel.ConnectWithBuiltInCredentials() && !credentialsModel.UserName.IsNullOrEmpty() && !credentialsModel.Password.IsNullOrEmpty())
            {
                signInModel.ConnectWithCredentials(credentialsModel.UserName, credentialsModel.Password);
            }

            // Sync SDKWrapper cache config settings with PLPaletteChooserWindow Model
            builtInPLSDKWrapper.IslandMode = signInModel.IslandMode;
            builtInPLSDKWrapper.CacheFolder = signInModel.CacheFolder;
            plSDKWrapper.IslandMode = signInModel.IslandMode;
            plSDKWrapper.CacheFolder = signInModel.CacheFolder;

            // If neither sign-in succeeded, both lists keep their current contents, which are
            // empty on a fresh instance, and the subscriptions keep their ini values.
            if (signInModel.IsBuiltInSignedIn || signInModel.IsSignedIn)
            {
                PLPaletteChooserModel paletteChooserModel = new PLPaletteChooserModel(builtInPLSDKWrapper, plSDKWrapper, _ats2IniFile, new ProcessFactory());
                IList<IPLPalette> plPalettes = paletteChooserModel.LoadValidSubscriptions();

                // An inner join on palette GUID, so palettes with no local group are dropped, as
                // are local groups with no matching palette. Each pair whose LibraryRevisionNumber
                // differs from the stored PLVersion yields one entry carrying the old and new
                // versions.
                _plVersionUpdateList = plPalettes
                    .Join(plSubscriptions, plData => plData.ID, itxData => new Guid(itxData.PLPaletteOID), (plData, itxData) => new {plData, itxData})
                    .Where(e => e.plData.LibraryRevisionNumber != e.itxData.PLVersion)
                    .Select(e => new PLUpdate() { Name = e.plData.Name, OldPLVersion = e.itxData.PLVersion, NewPLVersion = e.plData.LibraryRevisionNumber }).ToList();
                _validPLSubscriptions = plPalettes.Select(m => m.ID.ToString()).ToList();
                // Expiration arrives as a string of Unix seconds. It is added to the epoch, which
                // ToLocalTime treats as UTC, so "86400" becomes midnight UTC on 1970-01-02
                // expressed in local time. Pairs of type "M" and groups with no stored expiration
                // are skipped, and an entry is made only when the two dates differ.
                _plExpirationUpdateList = plPalettes
                    .Join(plSubscriptions, plData => plData.ID, itxData => new Guid(itxData.PLPaletteOID), (plData, itxData) => new { plData, itxData })
                    .Where(e => e.plData.PaletteType != "M" && e.itxData.PLExpiration != null && (new DateTime(1970, 1, 1, 0, 0, 0, 0).ToLocalTime().AddSeconds(int.Parse(e.plData.Expiration)) != e.itxData.PLExpiration))
                    .Select(e => new PLUpdate() { Name = e.plData.Name, ID = e.itxData.ID, PLPaletteOID = e.itxData.PLPaletteOID, PLStatus = e.itxData.PLStatus, OldPLVersion = e.itxData.PLVersion, OldExpiration = e.itxData.PLExpiration.Value, NewExpiration = new DateTime(1970, 1, 1, 0, 0, 0, 0).ToLocalTime().AddSeconds(int.Parse(e.plData.Expiration)) }).ToList();
            }

            CheckUpdates();
        }

        private void CheckUpdates()
        {
            // Set only when the user accepts and the updater process has been started.
            bool launchedUpdater = false;
            ResourceBundleXRiteUI rb = ResourceBundleXRiteUI.GetResourceBundleXRiteUI();

            if (_plVersionUpdateList.Any())
            {
                var message = new System.Text.StringBuilder(500);
                message.AppendLine(rb.GetString("CyreLinUpdatesAvailableMessage"));
                foreach (PLUpdate update in _plVersionUpdateList)
                {
                    message.AppendLine(string.Format(rb.GetString("CyreLinUpdatesList"), update.Name, update.OldPLVersion, update.NewPLVersion));
                }

                string title = rb.GetString("CyreLinUpdatesAvailableTitle");
                FrmDecisionBox decisionBox = FrmDecisionBox.CreateDecisionBoxYesNo(message.ToString(), title, true);
                // Answering No leaves launchedUpdater false, so the expiration changes are still
                // written below.
                if (decisionBox.ShowDialog() == DialogResult.Yes)
                {
                    ProcessFactory processFactory = new ProcessFactory();
                    IProcess process = processFactory.Create();
                    process.StartInfo = processFactory.CreateStartInfo("CyreLinUpdater.exe");
                    process.Start();
                    launchedUpdater = true;
                    var updatesSubmittedDialog = new FrmMessageBox(rb.GetString("CyreLinUpdatesSubmittedMessage"), rb.GetString("CyreLinUpdatesSubmittedTitle"));
                    updatesSubmittedDialog.ShowDialog();
                }
            }

            // When the updater was started, expirations are not written here and the list keeps
            // its entries.
            if (!launchedUpdater && _plExpirationUpdateList.Any())
            {
                UpdateExpirations();
            }
        }

        public void UpdateExpirations()
        {
            foreach(PLUpdate update in _plExpirationUpdateList)
            {
                // Writes only the new expiration and passes the stored version and status through
                // unchanged.
                _colorDataSource.UpdateColorGroup(update.ID, update.Name, update.PLPaletteOID, update.OldPLVersion,update.NewExpiration, update.PLStatus);
            }
            // Clearing the list makes further calls do nothing until CheckStatus rebuilds it.
            _plExpirationUpdateList.Clear();
        }
    }
}
