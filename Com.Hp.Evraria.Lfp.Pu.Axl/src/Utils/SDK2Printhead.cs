namespace Com.Hp.Evraria.Lfp.Pu.Axl.Utils
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// SDK2 Printhead Supply definition.
    /// </summary>
    public class SDK2Printhead : IEquatable<SDK2Printhead>
    {
        /// <summary>
        /// The collection is exposed only through a read-only property, so callers fill it with Add
        /// instead of replacing it.
        /// </summary>
        private IList<string> colors = new List<string>();

        /// <summary>
        /// Gets the colors.
        /// </summary>
        public IList<string> Colors 
        {
            get
            {
                return this.colors;
            }
        }

        /// <summary>
        /// Gets or sets Current serviceability status of the consumable.
        /// </summary>
        public string Status{ get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the supply is actually installed or not.
        /// </summary>
        public string IsPresent { get; set; }

        /// <summary>
        /// Gets or sets the order number of the printhead.
        /// </summary>
        public string OrderNumber { get; set; }

        /// <summary>
        /// Gets or sets the part number of the printhead.
        /// </summary>
        public string PartNumber { get; set; }

        /// <summary>
        /// Gets or sets the warranty expiration date of the printhead.
        /// </summary>
        public DateTime WarrantyExpirationDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [is in warranty].
        /// </summary>
        public string IsInWarranty { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [non HP ink used].
        /// </summary>
        public string NonHpInkUsed { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [expired ink used].
        /// </summary>
        public string ExpiredInkUsed { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SDK2Printhead"/> class.
        /// </summary>
        public SDK2Printhead()
        {
            // Strings start empty so that Equals compares defined values for any field the parser
            // never sets.
            this.colors = new List<string>();
            this.Status = string.Empty;
            this.IsPresent = string.Empty;
            this.OrderNumber = string.Empty;
            this.PartNumber = string.Empty;
            // This far-past date marks a printhead with no warranty date, since the parser leaves
            // it untouched when the date is missing or cannot be read.
            this.WarrantyExpirationDate = DateTime.Parse("1001-01-01", CultureInfo.InvariantCulture);
            this.IsInWarranty = string.Empty;
            this.NonHpInkUsed = string.Empty;
            this.ExpiredInkUsed = string.Empty;
        }

        /// <summary>
        /// Compares two SDK2Printhead instances.
        /// </summary>
        /// <param name="other">Printhead to compare with current instance.</param>
        /// <returns>True if instances are equal, false otherwise.</returns>
        public bool Equals(SDK2Printhead other)
        {
            if (other == null)
            {
                return false;
            }

            // PartNumber is included, so two printheads that differ only by part number
            // compare unequal.
            return
                this.Colors.SequenceEqual(other.Colors)
                && this.Status == other.Status
                && this.IsPresent == other.IsPresent
                && this.OrderNumber == other.OrderNumber
                && this.PartNumber == other.PartNumber
                && this.WarrantyExpirationDate == other.WarrantyExpirationDate
                && this.IsInWarranty == other.IsInWarranty
                && this.NonHpInkUsed == other.NonHpInkUsed
                && this.ExpiredInkUsed == other.ExpiredInkUsed;
        }
    }
}
