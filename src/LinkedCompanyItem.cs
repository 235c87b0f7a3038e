using System;
using System.Collections.Generic;

namespace BELMEVEL.Analytics
{

    /// <summary>
    /// Summary description for LinkedCompanyItem.
    /// </summary>
    public class linkedCompanyItem
    {
        /// <summary>
        /// Gets or sets the CCId
        /// </summary>
        public int CompanyId;

        /// <summary>
        /// Gets or sets the Company Code
        /// </summary>
        public string CompanyCode;

        /// <summary>
        /// Gets or sets the Company Name
        /// </summary>
        public string CompanyName;

        /// <summary>
        /// Gets or sets a list of source filters which define what to extract
        /// </summary>
        public List<sourceFilterItem> SourceFilterItems;

        public string CompanyPrefix
        {
            get
            {
                return "Company " + CompanyCode + " - ";
            }
        }

        /// <summary>
        /// Initializes a newinstance of the <see cref="linkedCompanyItem"/> class.
        /// </summary>
        public linkedCompanyItem(string companyId, string companyCode)
        {
            CompanyId = Int32.Parse(companyId);
            CompanyCode = companyCode;
        }
    }
}
