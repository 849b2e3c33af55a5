/*
 * Syncs subscribed color palettes into local color groups and targets. Update resolves each
 * subscription to a built-in or user palette and creates or refreshes its color group. When the
 * stored revision differs, it fetches the palette as CxF3, loads the per-object custom metadata
 * into _plColorList, and builds paper and ink targets from the reflectance spectra. Targets whose
 * palette object and measurement condition are no longer produced are removed. The group is then
 * stamped with the new revision so later runs skip it. _plColorList is shared per palette, so
 * ProcessCustomResources must run before each palette's objects are read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Targets;
using ATSIICore.TargetTolerance;
using ATSIICore.Util;
using CyreLin.PLCxF3;
using XRite.ColorEnumerations;

namespace CyreLin
{
    public class PLUpdater : IPLUpdater
    {
        /// <summary>
        /// Used for palettes found in the built-in list; _sdkWrapper serves palettes found only in
        /// the user list.
        /// </summary>
        private readonly IPLSDKWrapper _sdkBuiltInWrapper;
        private readonly IPLSDKWrapper _sdkWrapper;

        /// <summary>
        /// Keyed by each color entry's ref value, which must match a CxF object's Id. Rebuilt for
        /// every palette that is processed.
        /// </summary>
        private readonly Dictionary<string, CyreLinPLLibraryPLColor> _plColorList = new Dictionary<string, CyreLinPLLibraryPLColor>();

        public PLUpdater(IPLSDKWrapper sdkBuiltInWrapper, IPLSDKWrapper sdkWrapper)
        {
            _sdkBuiltInWrapper = sdkBuiltInWrapper;
            _sdkWrapper = sdkWrapper;
        }

        public void Update(DefaultTargetGenerator defaultTargetGenerator, ColorDataSource colorDataSource, ITargetDataSource targetDataSource,
            IList<string> subscriptions, IList<IPLPalette> availableBuiltInPalettes, IList<IPLPalette> availableUserPalettes, bool reload, bool rebuild)
        {
            ColorCalculator cc = new ColorCalculator();

            if (reload)
            {
                // Both group operations run before GetTemplateColorGroups, so the list read below
                // already reflects the invalidation or deletion.
                colorDataSource.InvalidateCyreLinColorGroups();
            }

            if (rebuild)
            {
                colorDataSource.DeleteCyreLinColorGroups();
            }

            IList<TemplateColorGroup> templateColorGroups = colorDataSource.GetTemplateColorGroups();

            foreach (string s in subscriptions)
            {
                Guid guid;
                // Subscription strings that are not GUIDs are skipped silently.
                if (!Guid.TryParse(s, out guid))
                {
                    continue;
                }

                // The built-in list is searched first, so an ID present in both lists resolves to
                // the built-in palette and its wrapper.
                IPLPalette p = availableBuiltInPalettes.FirstOrDefault(m => m.ID == guid);

                IPLSDKWrapper sdk = _sdkBuiltInWrapper;
                if (p == null)
                {
                    p = availableUserPalettes.FirstOrDefault(m => m.ID == guid);
                    sdk = _sdkWrapper;
                }

                if (p == null)
                {
                    continue;
                }

                // Only Live and Deprecated palettes go on. A Deprecated palette keeps updating an
                // existing group, but it never creates a new one (see below).
                if (p.Status != ObjectStatuses.Deprecated && p.Status != ObjectStatuses.Live)
                {
                    continue;
                }

                DateTime? expiration = null;
                // For any palette type other than "M", Expiration is read as seconds since the
                // Unix epoch and shifted to local time. For example, "86400" gives the local
                // equivalent of one day after the epoch in UTC. A non-numeric value makes
                // int.Parse throw.
                if (p.PaletteType != "M")
                {
                    DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                    dt = dt.ToLocalTime();
                    expiration = dt.AddSeconds(int.Parse(p.Expiration));
                }

                TemplateColorGroup subscription = templateColorGroups.FirstOrDefault(m => m.PLPaletteOID == s);
                if (subscription == null)
                {
                    if (p.Status != ObjectStatuses.Live)
                    {
                        continue;
                    }
                    // New groups start at version 0, so they are fetched below unless the
                    // palette's revision is also 0.
                    subscription = new TemplateColorGroup
                    {
                        Name = p.Name,
                        PLPaletteOID = p.ID.ToString(),
                        PLVersion = 0,
                        PLExpiration = expiration,
                        PLStatus = (int)p.Status,
                        ID = colorDataSource.AddColorGroup(p.Name, p.ID.ToString(), 0, expiration, (int)p.Status)
                    };
                }

                else
                {
                    // The expiration is rewritten only when both the old and the new values are
                    // set and they differ. A group with no stored expiration keeps none here,
                    // though the final update at the end of the loop still writes the new value.
                    if (expiration != null && subscription.PLExpiration != null && expiration != subscription.PLExpiration)
                    {
                        colorDataSource.UpdateColorGroup(subscription.ID, p.Name, subscription.PLPaletteOID,
                            subscription.PLVersion, expiration, subscription.PLStatus);
                    }

                    // An unchanged revision means the targets are current, so the CxF fetch and
                    // all target work are skipped.
                    if (subscription.PLVersion == p.LibraryRevisionNumber)
                    {
                        continue;
                    }
                }

                string cxf = sdk.GetPaletteCxf(Guid.Parse(s), true, false);
                // Tracks substrate names within this palette only, so the first substrate of each
                // name wins.
                List<string> substrateNames = new List<string>();

                // A non-zero error code skips the palette without stamping the new revision, so it
                // is tried again on the next run.
                if (sdk.LastErrorCode == 0)
                {
                    CxF3Reader reader = new CxF3Reader();
                    CxF cxf3 = reader.LoadObject(cxf);
                    TargetPaper targetPaper = null;

                    // This must happen before the object loop, because each object's revision and
                    // substrate name come from _plColorList.
                    ProcessCustomResources(cxf3);

                    // These are the stored targets for the palette. Whatever does not end up in
                    // newTargets is deleted after the loop.
                    List<PLColorInfo> subColorInfoList = targetDataSource.LoadTargets(p.ID);
                    List<PLColorInfo> newTargets = new List<PLColorInfo>();

                    foreach (PLCxF3.Object plObj in cxf3.Resources.ObjectCollection)
                    {
                        if (plObj.ObjectType == "Tint")
                        {
                            continue;
                        }

                        // Every non-tint object needs exactly one custom-resource entry; Single
                        // throws if there is none or more than one.
                        CyreLinPLLibraryPLColor plColor = _plColorList
                            .Where(m => m.Key == plObj.Id)
                            .Select(m => m.Value)
                            .Single();

                        int revision = int.Parse(plColor.Revision);
                        string substrate = plColor.Substrate.name;
                        Guid plGuid = new Guid(plObj.GUID);


                        List<PLColorInfo> subColorInfo = subColorInfoList.Where(m => m.PLGUID == plGuid).ToList();
                        // When the stored revision matches, the existing targets are kept, by
                        // adding them to newTargets so they escape deletion, and no new targets
                        // are built. Only the first stored entry's version is compared.
                        if (subColorInfo.Count > 0 && subColorInfo.First().PLVersion == revision)
                        {
                            newTargets.AddRange(subColorInfo);
                            if (plObj.ObjectType == "Substrate")
                            {
                                substrateNames.Add(substrate);
                            }

                            continue;
                        }

                        // For this one palette ID, substrates always keep their existing targets,
                        // even when the revision changed. Standards are handled as substrates
                        // named by the object's own name; because ObjectType is changed on the
                        // object, the checks below treat it as a substrate.
                        if (p.ID == new Guid("3997940C-1495-44FA-B927-A3481A9AE5FF"))
                        {
                            switch (plObj.ObjectType)
                            {
                                case "Substrate":
                                    newTargets.AddRange(subColorInfo);
                                    continue;

                                case "Standard":
                                    substrate = plObj.Name;
                                    plObj.ObjectType = "Substrate";
                                    break;
                            }
                        }

                        // A second substrate with a name already seen in this palette is skipped
                        // entirely, with no target and no entry in newTargets.
                        if (plObj.ObjectType == "Substrate" && substrateNames.Contains(substrate))
                        {
                            continue;
                        }

                        if (plObj.ObjectType == "Substrate")
                        {
                            substrateNames.Add(substrate);
                        }

                        // Only spectral values are used. The match is on the exact type name, so
                        // subclasses would not count.
                        IEnumerable<ReflectanceSpectrum> refColors = plObj.ColorValues.Where(m => m.GetType().FullName == "CyreLin.PLCxF3.ReflectanceSpectrum").Select(m => (ReflectanceSpectrum)m);
                        List<ColorData> colorDataList = new List<ColorData>();

                        foreach (ReflectanceSpectrum refColor in refColors)
                        {
                            PLCxF3.ColorSpecification cs =
                                cxf3.Resources.ColorSpecificationCollection.FirstOrDefault(m => m.Id == refColor.ColorSpecification);

                            // These defaults apply when the spectrum has no matching color
                            // specification: 400 nm start, 10 nm step, D50 light and a 2°
                            // observer. Without a specification no measurement condition is set,
                            // so that spectrum is dropped below.
                            int colorStartWl = 400;
                            int colorIncrement = 10;
                            EIlluminantType eIlluminantType = EIlluminantType.D50;
                            EObserverType eObserverType = EObserverType.Item2_Degree;
                            string measurementCondition = string.Empty;

                            if (cs != null)
                            {
                                colorStartWl = cs.MeasurementSpec.WavelengthRange.StartWL;
                                colorIncrement = cs.MeasurementSpec.WavelengthRange.Increment;
                                eIlluminantType = ((Illuminant)cs.TristimulusSpec.Item).Value;
                                eObserverType = cs.TristimulusSpec.Observer.Value;

                                if (cs.MeasurementSpec.Device != null)
                                {
                                    // Polarization takes priority. Otherwise the filter decides
                                    // (none gives M0, UV-cut D65 gives M1), and the illumination
                                    // type is consulted only if the filter gave no condition.
                                    if (cs.MeasurementSpec.Device.DevicePolarization)
                                    {
                                        measurementCondition = "M3Polarized";
                                    }
                                    else
                                    {
                                        if (cs.MeasurementSpec.Device?.DeviceFilter?.Value != null)
                                        {
                                            switch (cs.MeasurementSpec.Device.DeviceFilter.Value)
                                            {
                                                case EFilterType.Filter_None:
                                                    measurementCondition = "M0";
                                                    break;

                                                case EFilterType.Filter_UVD65:
                                                    measurementCondition = "M1";
                                                    break;
                                            }
                                        }

                                        if (string.IsNullOrEmpty(measurementCondition) && cs.MeasurementSpec.Device?.DeviceIllumination?.Value != null)
                                        {
                                            switch (cs.MeasurementSpec.Device.DeviceIllumination?.Value)
                                            {
                                                case EDeviceIlluminationType.M0_Incandescent:
                                                    measurementCondition = "M0";
                                                    break;

                                                case EDeviceIlluminationType.M1_Daylight:
                                                    measurementCondition = "M1";
                                                    break;

                                                case EDeviceIlluminationType.M3_Polarized:
                                                    measurementCondition = "M3Polarized";
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }

                            // Spectra whose measurement condition cannot be determined produce
                            // neither color data nor a new target.
                            if (!string.IsNullOrEmpty(measurementCondition))
                            {
                                // D50/2° and any unlisted illuminant fall back to User5. D50/10°
                                // maps to User6, D65/2° to User7, and D65/10° to User8.
                                EIllumObs illumObs = EIllumObs.User5;

                                switch (eIlluminantType)
                                {
                                    case EIlluminantType.D50:
                                        if (eObserverType == EObserverType.Item10_Degree)
                                        {
                                            illumObs = EIllumObs.User6;
                                        }
                                        break;

                                    case EIlluminantType.D65:
                                        switch (eObserverType)
                                        {
                                            case EObserverType.Item2_Degree:
                                                illumObs = EIllumObs.User7;
                                                break;

                                            case EObserverType.Item10_Degree:
                                                illumObs = EIllumObs.User8;
                                                break;
                                        }
                                        break;
                                }

                                // The strings set above must match the names in
                                // DeviceMeasurementCondition exactly, or Enum.Parse throws.
                                DeviceMeasurementCondition dmc = (DeviceMeasurementCondition)Enum.Parse(typeof(DeviceMeasurementCondition), measurementCondition);

                                // The spectrum text is split on single spaces; the start
                                // wavelength and step place the values on the wavelength axis.
                                PLColorData plColorData = new PLColorData(colorStartWl, colorIncrement, BuildSpectralArray(refColor.Text));
                                ColorData colorData = new ColorData(
                                    null,
                                    illumObs,
                                    EDensityStatus.Any,
                                    ECalSpaceType.Standard,
                                    dmc,
                                    p.ID.ToString(), 
                                    p.LibraryRevisionNumber,
                                    plObj.GUID,
                                    expiration,
                                    plColorData
                                );

                                colorDataList.Add(colorData);
                                // Recording the GUID and condition pair keeps any matching stored
                                // target from being deleted after the loop.
                                newTargets.Add(new PLColorInfo { PLGUID = plGuid, MeasurementCondition = dmc });
                            }
                        }

                        // Only objects with at least one usable spectrum produce a target. The
                        // density response is taken from the first color data entry alone.
                        if (colorDataList.Any())
                        {
                            if (plObj.ObjectType == "Substrate")
                            {
                                EDensityResponse colorDensityResponse = ColorLibIIIEx.DetermineDensityResponse(colorDataList[0]);
                                TargetColor paperTargetColor = TargetColor.CreatePaper(substrate, subscription, revision, plObj.GUID, colorDataList, colorDensityResponse, EStandardType.IDEAlliance);
                                // targetPaper persists across later objects in this palette. Inks
                                // use the most recent substrate built before them in collection
                                // order; if none was built, their dot gain keeps the generator's
                                // defaults.
                                targetPaper = defaultTargetGenerator.GenerateDefaultTargetPaperForTargetColor(paperTargetColor);
                                // Paper density targets are zeroed before the paper target is
                                // stored.
                                foreach (TarTolData ttd in targetPaper.PaperDensityTarTol)
                                {
                                    ttd.Target = 0;
                                }

                                targetDataSource.StoreTarget(targetPaper);
                            }
                            else
                            {
                                EDensityResponse colorDensityResponse = ColorLibIIIEx.DetermineDensityResponse(colorDataList[0]);
                                TargetColor solidTargetColor = TargetColor.CreateSolid(plObj.Name, subscription, revision, plObj.GUID, colorDataList, colorDensityResponse, EStandardType.IDEAlliance);
                                TargetInk targetInk = defaultTargetGenerator.GenerateDefaultTargetInkForTargetColor(solidTargetColor);

                                foreach (TarTolData sdtt in targetInk.SolidDensityTarTol)
                                {
                                    // For each measurement condition that has a solid density
                                    // entry, each tint's dot gain is recalculated. The inputs are
                                    // the solid's density, that tint's density target and the
                                    // paper density. Dot area is derived from those values, and
                                    // dot gain from dot area against the nominal tint percentage.
                                    // The new value overwrites the tint's dot-gain target.
                                    if (targetPaper != null)
                                    {
                                        foreach (int tintPercentage in targetInk.TintPercentages)
                                        {
                                            double density = solidTargetColor.ColorDataFor(sdtt.MeasurementCondition).GetDensity(solidTargetColor.DensityResponse);
                                            TarTolData tintDensityTarTol = targetInk.GetTintDensityTarTol(tintPercentage).First(m => m.MeasurementCondition == sdtt.MeasurementCondition);

                                            double paperDensity = targetPaper.TargetColor.ColorDataFor(sdtt.MeasurementCondition).GetDensity(targetPaper.TargetColor.DensityResponse);

                                            double dotArea = cc.GetDotArea(density, tintDensityTarTol.Target, paperDensity, 1);
                                            double newDotGain = cc.GetDotGain(dotArea, tintPercentage);

                                            TarTolData ttd = targetInk.GetTintDotGainTarTol(tintPercentage).First(m => m.MeasurementCondition == sdtt.MeasurementCondition);
                                            ttd.Target = newDotGain;
                                        }
                                    }
                                    // The solid density target is zeroed only after it has served
                                    // as the per-condition key for the tint calculations above.
                                    sdtt.Target = 0;
                                }

                                targetDataSource.StoreTarget(targetInk);
                            }
                        }
                    }

                    // This is a left anti-join on (GUID, condition). For example, with stored
                    // {A,M0} and {A,M1} and new {A,M1}, only {A,M0} is removed. ToList
                    // materializes the list before any removal starts.
                    foreach (PLColorInfo deleteTarget in subColorInfoList.GroupJoin(newTargets,
                        t => new { t.PLGUID, t.MeasurementCondition },
                        pc => new { pc.PLGUID, pc.MeasurementCondition },
                        (t, pcOuter) => new { t, pcOuter })
                        .SelectMany(e => e.pcOuter.DefaultIfEmpty(), (e, pc) => new { e, pc })
                        .Where(e => e.pc == null)
                        .Select(e => e.e.t)
                        .ToList())
                    {
                        targetDataSource.RemoveTarget(deleteTarget.PLGUID, deleteTarget.MeasurementCondition);
                    }

                    // Stamping the palette's revision, expiration and status here is what makes
                    // the next run stop at the unchanged-revision check.
                    colorDataSource.UpdateColorGroup(subscription.ID, p.Name, subscription.PLPaletteOID, p.LibraryRevisionNumber, expiration, (int)p.Status);
                }
            }
        }

        /// <summary>
        /// Turns space-separated numbers into an array; for example, "0.1 0.25" gives [0.1, 0.25].
        /// A doubled space yields an empty item, and double.Parse throws on it.
        /// </summary>
        private static double[] BuildSpectralArray(string input)
        {
            string[] vals = input.Split(' ');
            int valCount = vals.Length;
            double[] outValues = new double[valCount];

            NumberFormatInfo fi = new NumberFormatInfo { CurrencyDecimalSeparator = "." };

            for (int i = 0; i < valCount; i++)
            {
                outValues[i] = double.Parse(vals[i], fi);
            }

            return outValues;
        }

        /// <summary>
        /// Clears _plColorList and refills it from the CxF custom resources. Null reference and
        /// null argument errors are swallowed, leaving the list empty or partly filled. Any other
        /// error is rethrown, including the ArgumentException from a duplicate ref value.
        /// </summary>
        private void ProcessCustomResources(CxF cxf3)
        {
            _plColorList.Clear();
            try
            {
                // The custom elements are joined and then wrapped in a single root, so that
                // several sibling elements parse as one document.
                string crString = cxf3.CustomResources.Any.Aggregate(string.Empty, (current, x) => current + x.OuterXml);
                XmlDocument doc = new XmlDocument();

                doc.LoadXml("<CustomResources>" + crString + "</CustomResources>");
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
                nsmgr.AddNamespace("pl", "http://colorexchangeformat.com/CxF3-CyreLin_V1");

                // The namespace-qualified element is found through a prefix registered in the
                // manager. When it is absent, the list stays empty.
                XmlNode plNode = doc.SelectSingleNode("CustomResources/pl:CyreLin", nsmgr);

                string plBuffer = string.Empty;

                if (plNode != null)
                {
                    plBuffer = plNode.OuterXml;
                }

                if (plNode != null)
                {
                    MemoryStream xmlStream = new MemoryStream(Encoding.UTF8.GetBytes(plBuffer));
                    XmlSerializer serializer = new XmlSerializer(typeof(PLCxF3.CyreLin));

                    // The matched element's XML is deserialized on its own, as UTF-8 bytes, into
                    // the typed model whose color entries fill the list.
                    PLCxF3.CyreLin cyreLin = (PLCxF3.CyreLin)serializer.Deserialize(xmlStream);

                    foreach (CyreLinPLLibraryPLColor plColor in cyreLin.PLLibrary.PLColor)
                    {
                        _plColorList.Add(plColor.@ref, plColor);
                    }
                }
            }
            catch (Exception e)
            {
                if (!(e is NullReferenceException || e is ArgumentNullException))
                {
                    throw;
                }
            }
        }
    }
}
