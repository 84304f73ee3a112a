using System;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.Model
{
    /// <summary>
    /// Class representing printhead information coming from the device
    /// </summary>
    public class Printhead : IEquatable<Printhead>
    {
        /// <summary>
        /// Gets or sets the name of the type of printhead.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the printhead is healthy
        /// </summary>
        public PrintHeadStatus Status { get; set; }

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
        /// Gets or sets the color label.
        /// </summary>
        public SuppliesColors Label { get; set; }

        /// <summary>
        /// Gets or sets the family name.
        /// </summary>
        public string FamilyName { get; set; }

        /// <summary>
        /// Gets or sets the persistent marker state.
        /// </summary>
        public PrintheadPersistentMarkerState PersistentMarkerState { get; set; }

        #region IEquatable<Printhead> Members

        /// <summary>
        /// Compares this printhead with other
        /// </summary>
        /// <param name="other">Printhead to compare with</param>
        /// <returns>Returns true if both printheads are the same</returns>
        public bool Equals(Printhead other)
        {
            if (other == null)
            {
                return false;
            }

            // All properties take part, including Status and PersistentMarkerState, so a printhead
            // whose health changes no longer equals its earlier snapshot. A null argument returns
            // false. GetHashCode is not overridden, so equal printheads may hash differently.
            return
                this.Name == other.Name
                && this.Status == other.Status
                && this.ExpirationDate == other.ExpirationDate
                && this.WarrantyStatus == other.WarrantyStatus
                && this.ProductNumber == other.ProductNumber
                && this.Label == other.Label
                && this.FamilyName == other.FamilyName
                && this.PersistentMarkerState == other.PersistentMarkerState;
        }

        #endregion
    }
}
