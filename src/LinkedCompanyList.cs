#region
using System.Collections.Generic;
#endregion
namespace BELMEVEL.Analytics
{
    /// <summary>
    /// Summary description for LinkedCompanyList.
    /// </summary>
    public class linkedCompanyList : List<linkedCompanyItem>
    {

        /// <summary>
        /// Find linked companies
        /// </summary>
        /// <returns>The requested linked company</returns>
        public linkedCompanyItem this[string companyCode]
        {
            get
            {
                linkedCompanyItem found = null;
                foreach (linkedCompanyItem item in this)
                {
                    if (item.CompanyCode == companyCode)
                        found = item;
                }
                return found;
            }
        }
    }
}
