using System;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    /// <summary>
    /// Class representing ink information coming from the device
    /// </summary>
    public class Ink : IEquatable<Ink>
    {
        /// <summary>
        /// Gets or sets ink color
        /// </summary>
        public SuppliesColors Label { get; set; }

        /// <summary>
        /// Gets or sets name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets status.
        /// </summary>
        public InkStatus Status { get; set; }

        /// <summary>
        /// Gets or sets indicated level status.
        /// </summary>
        public InkStatus LevelStatus { get; set; }

        /// <summary>
        /// Gets or sets indicated level value [0 - 100].
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// Gets or sets estimated level value [0 - 100].
        /// </summary>
        public int EstimatedInkLevel { get; set; }

        /// <summary>
        /// Gets or sets expiration date.
        /// </summary>
        public DateTime ExpirationDate { get; set; }

        /// <summary>
        /// Gets or sets warranty status.
        /// </summary>
        public WarrantyStatus WarrantyStatus { get; set; }

        /// <summary>
        /// Gets or sets product number.
        /// </summary>
        public string ProductNumber { get; set; }

        /// <summary>
        /// Gets or sets max capacity.
        /// </summary>
        public int MaxCapacity { get; set; }

        /// <summary>
        /// Gets or sets unit capacity.
        /// </summary>
        public string UnitCapacity { get; set; }

        /// <summary>
        /// Gets or sets consumable type.
        /// </summary>
        public SupplyType ConsumableType { get; set; }

        /// <summary>
        /// Gets or sets the station where the device is installed. Usually this value shall be zero.
        /// </summary>
        public int Station { get; set; }

        /// <summary>
        /// Gets or sets the order in the cartridge tray. If Xon tool changer, this value shall be 0 or 1.
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Gets or sets the family name.
        /// </summary>
        public string FamilyName { get; set; }

        /// <summary>
        /// Gets or sets whether the supply is refilled.
        /// </summary>
        public bool IsRefilled { get; set; }

        /// <summary>
        /// Gets or sets the brand of the Ink
        /// </summary>
        public ManufacturerType Brand { get; set; }

        #region IEquatable<Ink> Members

        /// <summary>
        /// Override comparison
        /// </summary>
        /// <param name="other">Ink info to compare</param>
        /// <returns>True if ink is the same</returns>
        public bool Equals(Ink other)
        {
            // A null argument is never equal, so comparing against null returns false instead of
            // throwing.
            if (other == null)
            {
                return false;
            }

            // Every property takes part, so two readings of the same cartridge differ as soon as
            // Level or EstimatedInkLevel moves by one point; use this to detect any change in
            // reported state, not to identify a physical cartridge. String members compare by
            // value and are case-sensitive; two null Names are equal. GetHashCode is not
            // overridden here, so hashed collections will not group equal inks.
            return
                this.Label == other.Label
                && this.Name == other.Name
                && this.Status == other.Status
                && this.LevelStatus == other.LevelStatus
                && this.Level == other.Level
                && this.EstimatedInkLevel == other.EstimatedInkLevel
                && this.ExpirationDate == other.ExpirationDate
                && this.WarrantyStatus == other.WarrantyStatus
                && this.ProductNumber == other.ProductNumber
                && this.MaxCapacity == other.MaxCapacity
                && this.UnitCapacity == other.UnitCapacity
                && this.ConsumableType == other.ConsumableType
                && this.Station == other.Station
                && this.Order == other.Order
                && this.FamilyName == other.FamilyName
                && this.IsRefilled == other.IsRefilled
                && this.Brand == other.Brand;
        }

        #endregion
    }
}
