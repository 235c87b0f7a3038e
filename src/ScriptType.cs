namespace BELMEVEL.Analytics
{
    /// <summary>
    /// ScriptTypes
    /// </summary>
    public enum ScriptType
    {
        /// <summary>
        /// If the company master and site master don't match, the system should not continue!
        /// </summary>
        CheckDataBaseVersions, // 0
        /// <summary>
        /// Check if any sourcefilters exist for the current source table
        /// </summary>
        CheckRecordAvailable, // 1
        /// <summary>
        /// If no current sourcefilters exist, they must be created (if the table is one of the live tables)
        /// </summary>
        CheckNullValue, // 2
        /// <summary>
        /// Query to retrieve the last known timestamp anchor point for an extract
        /// </summary>
        SelectLastFilterValue, // 3
        /// <summary>
        /// Query to retrieve all Company and Site specific source records based on timestamp
        /// </summary>
        SelectSourceRecords, // 4
        /// <summary>
        /// Query to retrieve the maximum value for a stage extraction in the current run
        /// </summary>
        SelectMaxExtractedTimeStamp, // 5
        /// <summary>
        /// When reaching the end of the current package, any records that already exist but don't have a DateValidTo, are expired
        /// </summary>
		UpdateDateValidTo, // 6
        /// <summary>
        /// Query to fetch all Temp Equivalent records, so that they can be assessed against existing extract records
        /// </summary>
		SelectTempRecords, // 7
        /// <summary>
        /// Query that is used after a package has run to external "anchor" the point that was reached within the source table
        /// </summary>
        UpdateLastFilterValue, // 8
        /// <summary>
        /// Script that ensures that any iterative previous run uses an empty Temp table, to dump the source query into.
        /// </summary>
        DeleteTempRecords, // 9
        /// <summary>
        /// Select type of history on which the package will be based
        /// </summary>
        SelectHistoryType, // 10
        /// <summary>
        /// Select period (number of months) from which records are deemed historic and can be archived
        /// </summary>
		SelectHistoryPeriod, // 11
        /// <summary>
        /// Script to delete selected source records before a date, and which optionally have a DateValidTo value
        /// </summary>
		DeleteHistoryRecords, // 12
    };
}
