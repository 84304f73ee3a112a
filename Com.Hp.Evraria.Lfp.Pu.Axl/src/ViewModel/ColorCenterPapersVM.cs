/*
 * Holds one paper category for display: the category name taken from the first paper, an
 * observable list of its papers, the currently selected paper and whether the group is shown
 * expanded. The collection constructor copies the given papers into a new list, picks up the
 * selected one while copying, and expands the group only when a selection was found. Setting
 * SelectedPaper notifies NewPaperSelected listeners for non-null values, then raises the property
 * change.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Com.Hp.Evraria.Lfp.Pu.Axl.Model;
using Com.Hp.Evraria.Lfp.Pu.Axl.Vm;

namespace Com.Hp.Evraria.Lfp.Pu.Axl.ViewModel
{
    /// <summary>
    /// Represent a CC Category of paper.
    /// A Paper of this category must be selected.
    /// </summary>
    public class ColorCenterPapersVM : ViewModelBase
    {
        #region [ Members ]

        private string category;
        /// <summary>
        /// Stays true after the parameterless constructor; the collection constructor overwrites
        /// it.
        /// </summary>
        private bool isExpanded = true;
        private ObservableCollection<HPCCPaper> details;
        private HPCCPaper selectedPaper;


        /// <summary>
        /// Event for notifying that a new paper was selected
        /// </summary>
        public event EventHandler<EventArgs> NewPaperSelected;
        #endregion

        #region [ Properties ]
      
        /// <summary>
        /// Gets the Category
        /// </summary>
        public string Category
        {
            get { return this.category; }
            protected set { this.category = value; }
        }
      
        public ObservableCollection<HPCCPaper> Details
        {
            get { return details; }
        }

        public HPCCPaper SelectedPaper
        {
            get { return selectedPaper; }
            set
            {
                selectedPaper = value;
                // Clearing the selection with null skips the event but still raises the property
                // change below.
                if (selectedPaper != null && NewPaperSelected != null)
                {
                    EventArgs e = new EventArgs();
                    NewPaperSelected(this, e);
                }
                OnPropertyChanged("SelectedPaper");
            }
        }
       
        #endregion

        #region [ Constructors ]
       
        public ColorCenterPapersVM()
        {
            this.details = new ObservableCollection<HPCCPaper>();
        }

        /// <param name="papers">
        /// the papers Collection
        /// </param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors",
            Justification = "In this case is necesary for the funcionality")]
        public ColorCenterPapersVM(Collection<HPCCPaper> papers) : this()
        {
            if (papers != null)
            {
                // The category comes from the first paper, so a non-empty collection is expected
                // here.
                this.Category = papers[0].PaperCategory;
                ObservableCollection<HPCCPaper> tmpDetails = new ObservableCollection<HPCCPaper>();
                foreach (HPCCPaper paper in papers)
                {
                    if (paper.IsSelected)
                    {
                        // If several papers are flagged, the last one wins; no handler can be
                        // subscribed during construction, so NewPaperSelected cannot fire here.
                        this.SelectedPaper = paper;
                    }
                    tmpDetails.Add(paper);
                }
                this.details = tmpDetails;
            }
            // Without a selected paper, including a null collection, the group starts collapsed.
            this.IsExpanded = (this.SelectedPaper != null);
        }

        #endregion [ Constructors ]

        public bool IsExpanded
        {
            get
            {
                return isExpanded;
            }
            set
            {
                isExpanded = value;
                this.OnPropertyChanged("IsExpanded");
            }
        }
     
    }
}
