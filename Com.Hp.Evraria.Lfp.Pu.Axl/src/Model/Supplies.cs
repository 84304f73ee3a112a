/*
 * Holds one consumable's reported attributes as plain strings, with no parsing, validation or
 * constructor. Every property is a settable auto-property that starts as null until assigned.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Dev, Mgmt, Dyn, reviewed. It is OK")]
    public class Supplies
    {
        public String ConsumableLabelCode
        {
            get;
            set;
        }

        public String ConsumableTypeEnum
        {
            get;
            set;
        }

        public String ConsumableFamilyName
        {
            get;
            set;
        }

        public String ConsumableKeyingDescriptor
        {
            get;
            set;
        }

        public String ConsumableState
        {
            get;
            set;
        }

        public String MeasuredQuantityState
        {
            get;
            set;
        }

        public String Brand
        {
            get;
            set;
        }

        /// <summary>
        /// Kept as text, so callers must parse the level themselves and handle null or non-numeric
        /// values.
        /// </summary>
        public String ConsumablePercentageLevelRemaining
        {
            get;
            set;
        }

        public String ConsumableSelectibilityNumber
        {
            get;
            set;
        }

        public String SerialNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Dates are stored as strings with no DateTime conversion. Their format is whatever the
        /// assigning code supplies.
        /// </summary>
        public String ExpirationDate
        {
            get;
            set;
        }

        public String WarrantyStatus
        {
            get;
            set;
        }

        public String ProductNumber
        {
            get;
            set;
        }

        public String ConsumableUniqueId
        {
            get;
            set;
        }

        /// <summary>
        /// Capacities are strings too, so any arithmetic with them needs parsing first.
        /// </summary>
        public String MaxCapacity
        {
            get;
            set;
        }

        public String UnitCapacity
        {
            get;
            set;
        }

        public String InstallationDate
        {
            get;
            set;
        }
    }
}
