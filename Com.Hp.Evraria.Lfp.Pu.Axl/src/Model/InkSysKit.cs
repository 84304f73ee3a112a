using System;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    #region Using directives in accordance with the Style Cop rules

    #endregion Using directives

    /// <summary>
    /// Model class for InkSysKit
    /// </summary>
    public class InkSysKit : IEquatable<InkSysKit>
    {
        /// <summary>
        /// Source type, such as CYAN, BLACK
        /// </summary>
        public SupplyType InkType
        {
            get;
            set;
        }

        /// <summary>
        /// Manufracturer
        /// </summary>
        public ManufacturerType Manufacturer
        {
            get;
            set;
        }

        /// <summary>
        /// Name of the source.
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Status of supply
        /// </summary>
        public InkStatus Status
        {
            get;
            set;
        }

        /// <summary>
        /// Level Status of supply
        /// </summary>
        public InkStatus LevelStatus
        {
            get;
            set;
        }

        /// <summary>
        /// Level in %. -1 means not available
        /// </summary>
        public int Level
        {
            get;
            set;
        }

        /// <summary>
        /// Expiration date of supply
        /// </summary>
        public DateTime ExpirationDate
        {
            get;
            set;
        }

        /// <summary>
        /// Warranty status of supply
        /// </summary>
        public WarrantyStatus WarrantyStatus
        {
            get;
            set;
        }

        /// <summary>
        /// HP SKU
        /// </summary>
        public string ProductNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Max capacity in Mililiters
        /// </summary>
        public double MaxCapacity
        {
            get;
            set;
        }

        /// <summary>
        /// Unit of capacity og the ink/supply Mililiter
        /// </summary>
        public string UnitCapacity
        {
            get;
            set;
        }

        /// <summary>
        /// Position or number of station
        /// </summary>
        public int Station
        {
            get;
            set;
        }

        /// <summary>
        /// Name for the ink family
        /// </summary>
        public string FamilyName
        {
            get;
            set;
        }

        /// <summary>
        /// Checks if several InkSysKits are equal. All his properties are checked.
        /// </summary>
        /// <param name="other">InkSysKit</param>
        /// <returns>true if all properties are the same</returns>
        public bool Equals(InkSysKit other)
        {
            if (other == null)
            {
                return false;
            }

            // The string properties are compared by ordinal value. Two null strings count as
            // equal, but a null and an empty string do not.
            return this.InkType.Equals(other.InkType)
                && this.Manufacturer.Equals(other.Manufacturer)
                && this.Name == other.Name
                && this.Status.Equals(other.Status)
                && this.LevelStatus.Equals(other.LevelStatus)
                && this.Level.Equals(other.Level)
                && this.ExpirationDate.Equals(other.ExpirationDate)
                && this.WarrantyStatus.Equals(other.WarrantyStatus)
                && this.ProductNumber == other.ProductNumber
                && this.MaxCapacity == other.MaxCapacity
                && this.UnitCapacity == other.UnitCapacity
                && this.Station.Equals(other.Station)
                && this.FamilyName == other.FamilyName;
        }
    }
}
