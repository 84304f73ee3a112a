namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    using System;

    /// <summary>
    /// SDK2 Maintenance supply definition.
    /// </summary>
    public class SDK2MaintenanceSupply : IEquatable<SDK2MaintenanceSupply>
    {
        /// <summary>
        /// Gets or sets name of the maintenance supply.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets part number of the maintenance supply.
        /// </summary>
        public string PartNumber { get; set; }

        /// <summary>
        /// Gets or sets showing the health of the component.
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the supply is actually installed or not.
        /// </summary>
        public string IsPresent { get; set; }

        /// <summary>
        /// Gets or sets supposed new and fresh component maximum values. 
        /// This value would be used for calculation of Capacity and percentage. Shows unit of capacity.
        /// </summary>
        public string UnitCapacity { get; set; }

        /// <summary>
        /// Gets or sets Capacity of each component and gives potential of component.
        /// </summary>
        public string Capacity { get; set; }

        /// <summary>
        /// Gets or sets percentage of remaining Capacity of Maintenance supply.
        /// </summary>
        public int RemainingPercentage { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SDK2MaintenanceSupply"/> class.
        /// </summary>
        public SDK2MaintenanceSupply()
        {
            // Every string starts empty rather than null, so Equals and callers never compare
            // against null for an unset field.
            Name = string.Empty;
            PartNumber = string.Empty;
            Status = string.Empty;
            IsPresent = string.Empty;
            UnitCapacity = string.Empty;
            Capacity = string.Empty;
            // Minus one marks a percentage that has not been set, because zero is a real value
            // meaning the supply is used up.
            RemainingPercentage = -1;
        }

        /// <summary>
        /// Compares two SDK2MaintenanceSupply instances.
        /// </summary>
        /// <param name="other">Maintenancesupply to compare with current instance.</param>
        /// <returns>True if instances are equal, false otherwise.</returns>
        public bool Equals(SDK2MaintenanceSupply other)
        {
            // Equals is overridden without GetHashCode, so hash-based collections will still use
            // reference identity.
            if (other == null)
            {
                return false;
            }

            // Every field must match exactly, and string comparison here is ordinal and
            // case-sensitive.
            return
                Name == other.Name
                && PartNumber == other.PartNumber
                && Status == other.Status
                && IsPresent == other.IsPresent
                && UnitCapacity == other.UnitCapacity
                && Capacity == other.Capacity
                && RemainingPercentage == other.RemainingPercentage;
        }
    }
}
