/*
 * Turns XML returned by a web service into domain objects. Each FromElement method checks the
 * element's local name, throws ArgumentException when it does not match, and copies named child
 * values into a new object through the CyreLin.Utility extension readers. Each FromDocument method
 * hands its element builder and element name to ObjectsFromDocument, which applies the builder to
 * every matching direct child of the root and collects the results in a new list. The class holds
 * no state beyond constant child names, so calls can come in any order.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CyreLin.Utility;

#endregion

namespace CyreLin
{
    public class CyreLinWebServiceObjectFactory : ICyreLinWebServiceObjectFactory
    {
        /// <summary>
        /// Child names shared by several entity types are kept in these constants, so changing one,
        /// such as Name or Status, changes what every builder that uses it reads.
        /// </summary>
        private const string ModificationDate = "ModificationDate";
        // Brand Owner
        private const string BrandOwnerNodeName = "BrandOwner";
        /// <summary>
        /// Despite its field name this holds the element name ending in OID. Both the brand owner
        /// builder and the palette builder read it, the palette reading it as its owning brand
        /// owner.
        /// </summary>
        private const string BrandOwnerID = "BrandOwnerOID";
        private const string Name = "Name";
        private const string MainContactName = "MainContactName";
        private const string MainContactEmail = "MainContactEmail";
        private const string Status = "Status";
        private const string UserID = "UserID";
        private const string CreationDate = "CreationDate";

        // Color Specification
        private const string ColorSpecificationOID = "ColorSpecificationOID";
        private const string Standard = "Standard";
        private const string Illuminant = "Illuminant";
        private const string Observer = "Observer";
        private const string Method = "Method";
        private const string MeasurementType = "MeasurementType";
        private const string SphereType = "SphereType";
        private const string Filter = "Filter";
        private const string Aperture = "Aperture";
        private const string SingleAngleConfiguration = "SingleAngleConfiguration";
        private const string IlluminationAngle = "IlluminationAngle";
        private const string DetectionAngle = "DetectionAngle";

        /// <summary>
        /// The check compares LocalName only, so a BrandOwner element in any XML namespace passes,
        /// while any other element throws before a child is read.
        /// </summary>
        public IBrandOwner BrandOwnerFromElement(XElement element)
        {
            if (!element.Name.LocalName.Equals(BrandOwnerNodeName))
            {
                throw new ArgumentException("BrandOwner node not passed in.");
            }

            // Created and Modified come from the same CreationDate and ModificationDate child
            // names that the palette builder reads.
            return new BrandOwner()
            {
                ID = element.ChildGuid(BrandOwnerID),
                Name = element.ChildString(Name),
                MainContactName = element.ChildString(MainContactName),
                MainContactEmail = element.ChildString(MainContactEmail),
                AliasFormat = element.ChildString("AliasFormat"),
                Status = element.ChildStatus(Status),
                UserID = element.ChildString(UserID),
                Created = element.ChildDate(CreationDate),
                Modified = element.ChildDate(ModificationDate)
            };
        }

        public IList<IBrandOwner> BrandOwnersFromDocument(XDocument xmlDocument)
        {
            return ObjectsFromDocument<IBrandOwner>(xmlDocument, BrandOwnerFromElement, BrandOwnerNodeName);
        }

        private const string ColorSpecificationNodeName = "ColorSpecification";

        public IColorSpecification ColorSpecificationFromElement(XElement element)
        {
            if (!element.Name.LocalName.Equals(ColorSpecificationNodeName))
            {
                throw new ArgumentException("ColorSpecification node not passed in.");
            }

            // Every property is a string except the two angles, which are read as integers, and
            // Status, which goes through the status reader as in most builders here.
            return new ColorSpecification()
            {
                ID = element.ChildGuid(ColorSpecificationOID),
                Name = element.ChildString(Name),
                Standard = element.ChildString(Standard),
                Illuminant = element.ChildString(Illuminant),
                Observer = element.ChildString(Observer),
                Method = element.ChildString(Method),
                MeasurementType = element.ChildString(MeasurementType),
                SphereType = element.ChildString(SphereType),
                Filter = element.ChildString(Filter),
                Aperture = element.ChildString(Aperture),
                SingleAngleConfiguration = element.ChildString(SingleAngleConfiguration),
                IlluminationAngle = element.ChildInt(IlluminationAngle),
                DetectionAngle = element.ChildInt(DetectionAngle),
                Backing = element.ChildString("Backing"),
                Status = element.ChildStatus(Status)
            };
        }

        public IList<IColorSpecification> ColorSpecificationsFromDocument(XDocument xmlDocument)
        {
            return ObjectsFromDocument<IColorSpecification>(xmlDocument, ColorSpecificationFromElement, ColorSpecificationNodeName);
        }

        /// <summary>
        /// WorkingStandard, Finish, Substrate and Workflow share one shape: an ID from their own
        /// OID child, plus the shared Name and Status children.
        /// </summary>
        public IWorkingStandard WorkingStandardFromElement(XElement element)
        {
            if (!element.Name.LocalName.Equals("WorkingStandard"))
            {
                throw new ArgumentException("WorkingStandard node not passed in.");
            }

            return new WorkingStandard()
            {
                ID = element.ChildGuid("WorkingStandardOID"),
                Name = element.ChildString(Name),
                Status = element.ChildStatus(Status)
            };
        }

        public IList<IWorkingStandard> WorkingStandardsFromDocument(XDocument xmlDocument)
        {
            return ObjectsFromDocument<IWorkingStandard>(xmlDocument, WorkingStandardFromElement, "WorkingStandard");
        }

        public IFinish FinishFromElement(XElement element)
        {
            if (!element.Name.LocalName.Equals("Finish"))
            {
                throw new ArgumentException("Finish node not passed in.");
            }
            
            return new Finish()
            {
                ID = element.ChildGuid("FinishOID"),
                Name = element.ChildString(Name),
                Status = element.ChildStatus(Status)
            };
        }

        public IList<IFinish> FinishesFromDocument(XDocument xmlDocument)
        {
            return ObjectsFromDocument<IFinish>(xmlDocument, FinishFromElement, "Finish");
        }

        public IPLPalette PaletteFromElement(XElement element)
        {
            if (!element.Name.LocalName.Equals("Palette"))
            {
                throw new ArgumentException("Palette node not passed in.");
            }

            // The palette links to other records by Guid, namely its brand owner, substrate and
            // parent palette. Their IDs can be matched against the IDs of objects built by the
            // brand owner builder, the substrate builder and this method. ExpiryDate is kept as a
            // raw string in Expiration, unlike the creation and modification dates, which go
            // through the date reader.
            return new PLPalette()
            {
                ID = element.ChildGuid("PaletteOID"),
                Name = element.ChildString(Name),
                BrandOwnerID = element.ChildGuid(BrandOwnerID),
                SubstrateID = element.ChildGuid("SubstrateOID"),
                CreationDate = element.ChildDate(CreationDate),
                ModificationDate = element.ChildDate(ModificationDate),
                LibraryRevisionNumber = element.ChildInt("LibraryRevisionNumber"),
                Status = element.ChildStatus(Status),
                SimpleName = element.ChildString("SimpleName"),
                ShouldObfuscateZenviraIdentify = element.ChildBool("ObfuscateZenviraIdentity"),
                ShouldUseFQName = element.ChildBool("UseFQName"),
                IsMasterPalette = element.ChildBool("MasterPalette"),
                ParentPaletteID = element.ChildGuid("ParentPaletteOID"),
                Expiration = element.ChildString("ExpiryDate"),
                PaletteType = element.ChildString("PaletteType"),
                CoverPageUrl = element.ChildString("CoverPageURL"),
                DSConditionCode = element.ChildString("DSConditionCode")
            };
        }

        public IList<IPLPalette> PalettesFromDocument(XDocument xmlDocument)
        {
            return ObjectsFromDocument<IPLPalette>(xmlDocument, PaletteFromElement, "Palette");
        }

        /// <summary>
        /// Only the name check differs from the simpler builders. Process, Engraving and FilmWeight
        /// are plain strings, and InkSystemID is a Guid read from InkSystemOID.
        /// </summary>
        public IPrintingCondition PrintingConditionFromElement(XElement element)
        {
            if (!element.Name.LocalName.Equals("PrintingCondition"))
            {
                throw new ArgumentException("PrintingCondition node not passed in.");
            }

            return new PrintingCondition()
            {
                ID = element.ChildGuid("PrintingConditionOID"),
                Name = element.ChildString(Name),
                Process = element.ChildString("Process"),
                Engraving = element.ChildString("Engraving"),
                FilmWeight = element.ChildString("FilmWeight"),
                InkSystemID = element.ChildGuid("InkSystemOID"),
                Status = element.ChildStatus(Status)
            };
        }

        public IList<IPrintingCondition> PrintingConditionsFromDocument(XDocument xmlDocument)
        {
            return ObjectsFromDocument<IPrintingCondition>(xmlDocument, PrintingConditionFromElement, "PrintingCondition");
        }

        public ISubstrate SubstrateFromElement(XElement element)
        {
            if (!element.Name.LocalName.Equals("Substrate"))
            {
                throw new ArgumentException("Substrate node not passed in.");
            }

            return new Substrate()
            {
                ID = element.ChildGuid("SubstrateOID"),
                Name = element.ChildString(Name), 
                Status = element.ChildStatus(Status), 
            };
        }

        public IList<ISubstrate> SubstratesFromDocument(XDocument xmlDocument)
        {
            return ObjectsFromDocument<ISubstrate>(xmlDocument, SubstrateFromElement, "Substrate");
        }

        public IWorkflow WorkflowFromElement(XElement element)
        {
            if (!element.Name.LocalName.Equals("Workflow"))
            {
                throw new ArgumentException("Workflow node not passed in.");
            }

            return new Workflow()
            {
                ID = element.ChildGuid("WorkflowOID"),
                Name = element.ChildString(Name), 
                Status = element.ChildStatus(Status),
            };
        }

        public IList<IWorkflow> WorkflowsFromDocument(XDocument xmlDocument)
        {
            return ObjectsFromDocument<IWorkflow>(xmlDocument, WorkflowFromElement, "Workflow");
        }

        /// <summary>
        /// User data comes from Login elements, not from elements named after the user type, so
        /// both this check and UsersFromDocument use that name.
        /// </summary>
        public ICyreLinUser UserFromElement(XElement element)
        {
            if (!element.Name.LocalName.Equals("Login"))
            {
                throw new ArgumentException("Login node not passed in.");
            }

            // Name is left out of the initializer because it is built from FirstName and LastName,
            // which can only be read once the object exists.
            var user = new CyreLinUser()
            {
                ID = element.ChildGuid("UserOID"),
                FirstName = element.ChildString("FirstName"),
                LastName = element.ChildString("LastName"),
                Email = element.ChildString("Email"),
                LanguageCode = element.ChildString("LanguageCode"),
                LastLoginDate = element.ChildDate("LastLoginDate")
            };

            // For FirstName Ana and LastName Diaz this gives "Ana Diaz". Interpolation turns a
            // null part into an empty string, so a null last name gives "Ana" followed by a
            // trailing space.
            user.Name = $"{user.FirstName} {user.LastName}";
            return user;
        }

        /// <summary>
        /// Each Login child of the root becomes one user, and a null or rootless document gives an
        /// empty list.
        /// </summary>
        public IList<ICyreLinUser> UsersFromDocument(XDocument xmlDocument)
        {
            return ObjectsFromDocument<ICyreLinUser>(xmlDocument, UserFromElement, "Login");
        }

        public IDependentStandardCondition DependentStandardConditionFromElement(XElement element)
        {
            if (!element.Name.LocalName.Equals("DependentStandardCondition"))
            {
                throw new ArgumentException("DependentStandardCondition node not passed in.");
            }

            // Status is read as an integer here, while most other builders use the status reader.
            // The four OID properties hold Guids read from the same child names that the
            // substrate, printing condition, finish and workflow builders use for their IDs.
            return new DependentStandardCondition()
            {
                ID = element.ChildGuid("DependentStandardConditionOID"),
                Code = element.ChildString("Code"),
                Name = element.ChildString(Name),
                SubstrateOID = element.ChildGuid("SubstrateOID"),
                PrintingConditionOID = element.ChildGuid("PrintingConditionOID"),
                FinishOID = element.ChildGuid("FinishOID"),
                WorkflowOID = element.ChildGuid("WorkflowOID"),
                Status = element.ChildInt(Status)
            };
        }

        public IList<IDependentStandardCondition> DependentStandardConditionsFromDocument(XDocument xmlDocument)
        {
            return ObjectsFromDocument<IDependentStandardCondition>(xmlDocument, DependentStandardConditionFromElement, "DependentStandardCondition");
        }

        /// <summary>
        /// This generic collector sits behind every FromDocument method. The builder that is passed
        /// in decides the result type and the name check, and elementName selects which children
        /// get built.
        /// </summary>
        private static IList<T> ObjectsFromDocument<T>(XDocument xmlDocument, Func<XElement, T> createFunction, string elementName)
        {
            var result = new List<T>();
            // A null document, or one with no root, yields an empty list rather than an exception.
            if (xmlDocument?.Root == null)
            {
                return result;
            }

            // Passing a plain string to Elements matches only direct children of the root whose
            // name has no namespace, so deeper elements are never scanned. AddRange runs the lazy
            // Select at once, so an exception from a builder surfaces here and no list is
            // returned.
            result.AddRange(xmlDocument.Root.Elements(elementName).Select(createFunction));
            return result;
        }
    }
}
