namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    using System;

    /// <summary>
    /// SDK2 Ink Pen definition.
    /// </summary>
    public class SDK2Ink : IEquatable<SDK2Ink>
    {
        /// <summary>
        /// Gets or sets the label of the ink pen.
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// Gets or sets a value showing the health of the ink pen.
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets the expiration date of ink pen.
        /// </summary>
        public string ExpirationDate { get; set; }

        /// <summary>
        /// Gets or sets a value mentioning the ink part number.
        /// </summary>
        public string ProductNumber { get; set; }

        /// <summary>
        /// Gets or sets the current ink level in the ink pen.
        /// </summary>
        public string Level { get; set; }

        /// <summary>
        /// Gets or sets the maximum capacity of ink contained in the ink pen.
        /// </summary>
        public string MaxCapacity { get; set; }

        /// <summary>
        /// Gets or sets the warranty state of ink pen.
        /// </summary>
        public string WarrantyStatus { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SDK2Ink"/> class.
        /// </summary>
        public SDK2Ink()
        {
            // Strings start empty so Equals never compares null against a parsed value.
            this.Label = string.Empty;
            this.Status = string.Empty;
            this.ExpirationDate = string.Empty;
            this.ProductNumber = string.Empty;
            this.Level = string.Empty;
            this.MaxCapacity = string.Empty;
            this.WarrantyStatus = string.Empty;
        }

        /// <summary>
        /// Compares two SDK2Ink instances.
        /// </summary>
        /// <param name="other">InkPen to compare with current instance.</param>
        /// <returns>True if instances are equal, false otherwise.</returns>
        public bool Equals(SDK2Ink other)
        {
            if (other == null)
            {
                return false;
            }

            // Every field is a raw string, so "50" and "50.0" compare as different levels.
            return
                this.Label == other.Label
                && this.Status == other.Status
                && this.ExpirationDate == other.ExpirationDate
                && this.ProductNumber == other.ProductNumber
                && this.Level == other.Level
                && this.MaxCapacity == other.MaxCapacity
                && this.WarrantyStatus == other.WarrantyStatus;
        }
    }
}
