namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;
    using Com.Hp.Evraria.Lfp.Pu.Axl.Model;

    /// <summary>
    /// Save all same inks and it is right with different station
    /// </summary>
    public class InksGroupVM : InkVM
    {
        /// <summary> all same inks with different station</summary>
        private List<InkVM> inksGroup = new List<InkVM>();

        /// <summary>
        /// Initializes a new instance of the <see cref="InksGroupVM" /> class.
        /// </summary>
        /// <param name="ink">ink for current station</param>
        /// <param name="printerSKUConf">sku</param>
        public InksGroupVM(Ink ink, PrinterSKUConf printerSKUConf)
            : base(ink, printerSKUConf)
        {
        }

        /// <summary>
        /// Gets or sets all same inks with different station
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "It's necessary can set the list object")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "Is not necessary to use a Collection.")]
        public List<InkVM> InksGroup 
        {
            // Returns the stored list itself, so callers that add or remove inks change this group
            // directly. It starts as an empty list, not null.
            get { return this.inksGroup; }
            // Stores the given list as is, with no copy or null check. Assigning null makes
            // InksGroup return null, and later changes to the passed list show up here.
            set { this.inksGroup = value; }
        }

        /// <summary>
        /// Gets or sets Set or get ink's station
        /// </summary>
        public int GroupStation { get; set; }
    } 
}
