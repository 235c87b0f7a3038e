namespace BELMEVEL.Analytics
{
	/// <summary>
	/// Summary description for SourceFilterItem.
	/// </summary>
	public class sourceFilterItem 
	{
		/// <summary>
		/// Gets or sets the filter table
		/// </summary>
		public string FilterTable;

		/// <summary>
		/// Gets or sets the filter value
		/// </summary>
		public string FilterValue;

		/// <summary>
        /// Initializes a new instance of the <see cref="sourceFilterItem"/> class.
		/// </summary>
		public sourceFilterItem(string filterTable,string filterValue)
		{
			FilterTable = filterTable;
			FilterValue = filterValue;
		}
	}
}
