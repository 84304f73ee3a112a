using System;

namespace IXVEVO.ProactiveServices.Solutions.Cache
{
	/// <summary>
	/// Summary description for LastUpdateDate.
	/// </summary>
	public class UpdateDate
	{
	    private string m_printerModel;
	    private string m_updateDate;

		#region Properties
        /// <summary>
        /// Gets/Sets the Device Model.
        /// </summary>
        public string PrinterModel
        {
            get
            {                
                return m_printerModel;
            }

            set
            {
                m_printerModel = value;
            }
        }

        /// <summary>
        /// Gets/Sets the Update Date.
        /// </summary>
        public string Date
        {
            get
            {                
                return m_updateDate;
            }

            set
            {
                m_updateDate = value;
            }
        }

        /// <summary>
        /// Overriding the base class equal.
        /// </summary>
        /// <param name="obj">Object to compare.</param>
        /// <returns>"true" if equal "false" if not.</returns>
        public override bool Equals (object obj)
        {
            bool equal = false;

            if (obj is UpdateDate)
            {
                //Has to be equal on the printer model.
                equal = PrinterModel.Equals(((UpdateDate)obj).PrinterModel);
            }

            return equal;
        }

        /// <summary>
        /// Overriding the base.
        /// </summary>
        /// <returns>Hash code base</returns>
        public override int GetHashCode()
        {
            return (PrinterModel == null) ? 0 : PrinterModel.GetHashCode();
        }
        #endregion Properties
	}
}
