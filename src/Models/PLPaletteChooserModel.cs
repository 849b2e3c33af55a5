/*
 * Merges palettes from two SDK wrappers and caches them, along with the dependent standard
 * conditions, for the model's lifetime. Subscription IDs are read and written through the INI file
 * object, and saving them also starts an updater process.
 */
using System.Collections.Generic;
using System.Linq;

namespace CyreLin.Models
{
    using ATSIICore;
    using System;
    using Utility;
    using XRite.Utility;

    public class PLPaletteChooserModel : IPLPaletteChooserModel
    {
        private readonly IPLSDKWrapper _sdkBuiltInTarget;
        private readonly IPLSDKWrapper _sdkTarget;
        /// <summary>
        /// Stays null until the first GetPalettes call and is never reset, so later changes in
        /// either SDK are not seen.
        /// </summary>
        private IList<IPLPalette> _palettes;
        private IList<IDependentStandardCondition> _dependentStandardConditions;

        private readonly IATS2IniFile _ats2IniFile;
        private readonly IProcessFactory _processFactory;

        public PLPaletteChooserModel(IPLSDKWrapper sdkBuiltInTarget, IPLSDKWrapper sdkTarget, IATS2IniFile ats2IniFile, IProcessFactory processFactory)
        {
            _sdkBuiltInTarget = sdkBuiltInTarget;
            _sdkTarget = sdkTarget;
            _ats2IniFile = ats2IniFile;
            _processFactory = processFactory;
        }

        public IList<IPLPalette> GetPalettes()
        {
            // Union already removes duplicates using the palettes' equality, and Where keeps only
            // Live ones. For example, built-in {A, B} and target {B, C}, where C is not Live, give
            // [A, B].
            return _palettes ?? (_palettes = _sdkBuiltInTarget.GetPalettes().Union(_sdkTarget.GetPalettes()).Where(m => m.Status == ObjectStatuses.Live).Distinct().ToList());
        }


        public IList<IDependentStandardCondition> GetDependentStandardConditions()
        {
            return _dependentStandardConditions ?? (_dependentStandardConditions = _sdkTarget.GetDependentStandardConditions());
        }

        public IList<string> LoadSubscriptions()
        {
            return _ats2IniFile.GetCyreLinSubscriptions();
        }

        public IList<IPLPalette> LoadValidSubscriptions()
        {
            // The subscription list is read again for each palette and matched against the palette
            // ID as a string. Subscribed IDs with no Live palette are dropped.
            return GetPalettes().Where(m => _ats2IniFile.GetCyreLinSubscriptions().Contains(m.ID.ToString())).ToList();
        }

        public void SaveSubscriptions(IList<string> subscriptions)
        {
            _ats2IniFile.SetCyreLinSubscriptions(subscriptions);

            // The INI write happens before the process starts. The process is not waited on, so
            // the method returns as soon as it has started.
            var process = _processFactory.Create();
            process.StartInfo = _processFactory.CreateStartInfo("CyreLinUpdater.exe");
            process.Start();
        }
    }
}
