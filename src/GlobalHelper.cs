/*
 * Static helpers for the analytics extract. Thin wrappers pass strings to BELMEVELEncryption
 * behind null and empty guards, readers pull trimmed, CDATA-stripped text from XML nodes, and
 * GetScript returns the T-SQL text for each ScriptType step of a per-site, per-company, per-table
 * extract. GetScript derives Temp_ and Stage_ table names from the source table, splices site,
 * company and key values into the script, quotes string literals through EscapeSqlLiteral and asks
 * BuildKeyJoinScript for join conditions. Each catch block writes the exception through LogClass
 * when LogRequired is set, tagging it with the shared ClassName, and then rethrows it.
 */
using System;
using System.Xml;
using System.Text;
using System.Linq;

namespace BELMEVEL.Analytics
{
    public static class GlobalHelper
	{

		/// <summary>
		/// Decrypts and return the string passed
		/// </summary>
		/// <param name="InputString">Input string</param>
		/// <returns>Result string</returns>
        public static string DecryptString(string InputString)
        {

            // actTime is the time reported to LogClass if the call fails; these wrappers write no
            // start or end entry.
            DateTime actTime = DateTime.Now;
            string methodName = "DecryptString";
            try
            {
                string returnVal = string.Empty;

                // Null or empty input skips decryption and returns an empty string, so this
                // wrapper never hands back null.
                if (!string.IsNullOrEmpty(InputString))
                {
                    BELMEVELEncryption analyticsEncryption = new BELMEVELEncryption();
                    returnVal = analyticsEncryption.DecryptString(InputString);
                }

                return returnVal;
            }
            catch (Exception ex)
            {
                if (LogClass.LogRequired) LogClass.WriteMethodException(ClassName, methodName, ex.Message, actTime);
                throw ex;
            }
        }

        /// <summary>
        /// Decrypts an encrypted XML string
        /// </summary>
        /// <param name="sXml">The XML string</param>
        /// <returns>Result string</returns>
        public static string DecryptXMLString(string sXml)
        {

            DateTime actTime = DateTime.Now;
            string methodName = "DecryptXMLString";
            try
            {
                // Unlike DecryptString, null is not screened here;
                // BELMEVELEncryption.DecryptXMLString turns null into an empty string. Any other
                // value is wrapped in an EncryptedData element and decrypted, so text that is not
                // valid base-64 or was made with another key throws, and the exception is logged
                // and rethrown.
                BELMEVELEncryption analyticsEncryption = new BELMEVELEncryption();
                return analyticsEncryption.DecryptXMLString(sXml);
            }
            catch (Exception ex)
            {
                if (LogClass.LogRequired) LogClass.WriteMethodException(ClassName, methodName, ex.Message, actTime);
                throw ex;
            }
        }

        /// <summary>
        /// Encrypts and return the string passed
        /// </summary>
        /// <param name="InputString">Input string</param>
        /// <returns>Result string</returns>
        public static string EncryptString(string InputString)
        {
            DateTime actTime = DateTime.Now;
            string methodName = "EncryptString";
            try
            {
                string returnVal = string.Empty;
                // Only non-empty input is encrypted; null and empty both give an empty string.
                if (!string.IsNullOrEmpty(InputString))
                {
                    BELMEVELEncryption analyticsEncryption = new BELMEVELEncryption();
                    returnVal = analyticsEncryption.EncryptString(InputString);
                }

                return returnVal;
            }
            catch (Exception ex)
            {
                if (LogClass.LogRequired) LogClass.WriteMethodException(ClassName, methodName, ex.Message, actTime);
                throw ex;
            }
        }

        /// <summary>
        /// Returns DefaultValue when the node is absent, otherwise the node's trimmed inner text
        /// with any CDATA wrapper removed by StripCDATA.
        /// </summary>
        public static string GetXMLNodeValue(XmlNode aNode, string NodeName, string DefaultValue)
        {
            DateTime actTime = DateTime.Now;
            string methodName = "GetXMLNodeValue";
            try
            {
                return aNode == null ? DefaultValue : StripCDATA(aNode.InnerText.Trim());
            }
            catch (Exception ex)
            {
                if (LogClass.LogRequired) LogClass.WriteMethodException(ClassName, methodName, ex.Message, actTime);
                throw ex;
            }
        }

        /// <summary>
        /// Boolean form: a missing node gives DefaultValue and a present but empty node gives
        /// false. Any other text goes to bool.Parse, which accepts true or false in any letter case
        /// and throws FormatException on values such as 1 or yes; that exception is logged and
        /// rethrown.
        /// </summary>
        public static bool GetXMLNodeValue(XmlNode aNode, string NodeName, bool DefaultValue)
        {
            DateTime actTime = DateTime.Now;
            string methodName = "GetXMLNodeValue";
            try
            {
                string sValue = aNode == null ? string.Empty : StripCDATA(aNode.InnerText.Trim());

                return aNode == null ? DefaultValue : bool.Parse(String.IsNullOrEmpty(sValue) ? "false" : sValue);
            }
            catch (Exception ex)
            {
                if (LogClass.LogRequired) LogClass.WriteMethodException(ClassName, methodName, ex.Message, actTime);
                throw ex;
            }
        }

        /// <summary>
        /// Recreates and returns a T-SQL script that includes script handling specific Analytics package processing
        /// </summary>
        /// <param name="scriptId">Defines which handling T-SQL script will be generated</param>
        /// <param name="srcTable">Defines which source table is currently used in the building package</param>
        /// <param name="siteId">Defines which site Id is currently used in the building package</param>
        /// <param name="coId">Defines which company Id is currently used in the building package</param>
        /// <param name="colString">Confirmed column string - CSV list of columns - taken from the source</param>
        /// <param name="keyString">Defines which key fields have to be included in an "ON" join</param>
        /// <param name="coCode">Defines which company is currently used in the building package</param>
        /// <returns>T-SQL string</returns>
        public static string GetScript(ScriptType scriptId, string srcTable = "", int siteId = 0, int coId = 0, string colString = "", string keyString = "", string coCode = "")
        {
            // When logging is on, WriteMethodStart returns the start time that the end and
            // exception entries then use, replacing the local clock reading.
            DateTime actTime = DateTime.Now;
            string methodName = "GetScript";
            if (LogClass.LogRequired)
                actTime = LogClass.WriteMethodStart(ClassName, methodName, scriptId, siteId, coId, srcTable);
            try
            {
                var sb = new StringBuilder();

                // Standardised naming conventions
                var tempTable = string.IsNullOrEmpty(srcTable) ? string.Empty : "Temp_" + srcTable;
                // Example: srcTable GenMaster gives Temp_GenMaster and Stage_GenMaster. An empty
                // srcTable leaves both names empty, and CheckDataBaseVersions is the only script
                // that uses no table name.
                var stgTable = string.IsNullOrEmpty(srcTable) ? string.Empty : "Stage_" + srcTable;
                
                // Each case builds a standalone batch, and a ScriptType without a case yields an
                // empty string. siteId and coId go in as numbers, quoted values pass through
                // EscapeSqlLiteral, and table and column names are inserted as given.
                switch (scriptId)
                {
                    // Reads the site and company versions and raises a severity 16 error when they
                    // differ. A missing or blank company version counts as 6.1, so a site at 6.1
                    // passes against a company with no recorded version. Under ANSI_NULLS ON, a
                    // NULL site version makes the != test not true, so no error is raised.
                    case ScriptType.CheckDataBaseVersions:
                        {
                            sb.AppendLine("DECLARE @SiteVersion VARCHAR(20)");
                            sb.AppendLine("DECLARE @CompanyVersion VARCHAR(20)");
                            sb.AppendLine("DECLARE @Err VARCHAR(150)");
                            sb.AppendLine();
                            sb.AppendLine(string.Format("SET @SiteVersion = (SELECT Site_Version FROM sysaf_SiteMaster WHERE Site_Id = {0})", siteId));
                            sb.AppendLine(string.Format("SET @CompanyVersion = (SELECT Company_Version FROM sysaf_CompanyMaster WHERE Company_Id = {0})", coId));
                            sb.AppendLine();
                            sb.AppendLine("IF @CompanyVersion IS NULL OR @CompanyVersion = ''");
                            sb.AppendLine("BEGIN");
                            sb.AppendLine("  SET @CompanyVersion = '6.1'");
                            sb.AppendLine("END");
                            sb.AppendLine();
                            sb.AppendLine("IF @SiteVersion != @CompanyVersion");
                            sb.AppendLine("BEGIN");
                            sb.AppendLine("  SET @Err = 'The Company version (' + @CompanyVersion + ') and the Site version (' + @SiteVersion + ') do not match. Package terminated.'");
                            sb.AppendLine("  RAISERROR(@Err,16,1)");
                            sb.Append("END");
                        }
                        break;
                    // Ensures a sysaf_SourceFilters row exists for this site, company and Stage_
                    // table. A new row starts with Filter_Value 0, so the first
                    // SelectSourceRecords run bound to that value takes every source row whose
                    // timestamp exceeds 0.
                    case ScriptType.CheckRecordAvailable:
                        {
                            sb.AppendLine("DECLARE @RCount int");
                            sb.AppendLine();
                            sb.AppendLine("SELECT @RCount = Count(Filter_Value)");
                            sb.AppendLine("FROM sysaf_SourceFilters");
                            sb.AppendLine("WHERE");
                            sb.AppendLine(string.Format("  Filter_Site = {0} AND", siteId));
                            sb.AppendLine(string.Format("  Filter_Company = {0} AND", coId));
                            sb.AppendLine(string.Format("  Filter_Table = '{0}'", EscapeSqlLiteral(stgTable)));
                            sb.AppendLine();
                            sb.AppendLine("IF @RCount = 0");
                            sb.AppendLine("BEGIN");
                            sb.AppendLine("  INSERT INTO sysaf_SourceFilters");
                            sb.AppendLine("  (");
                            sb.AppendLine("    Filter_Site,Filter_Company,Filter_Table,Filter_Value");
                            sb.AppendLine("  )");
                            sb.AppendLine("  VALUES");
                            sb.AppendLine("  (");
                            sb.AppendLine(string.Format("    {0},{1},'{2}',0", siteId, coId, EscapeSqlLiteral(stgTable)));
                            sb.AppendLine("  )");
                            sb.Append("END");
                        }
                        break;
                    // Sets a filter row whose Filter_Value is NULL to 0. This gives the BIGINT
                    // casts and comparisons in the other scripts a number to start from.
                    case ScriptType.CheckNullValue: // 2
                        {
                            sb.AppendLine(string.Format("IF (SELECT Filter_Value FROM sysaf_SourceFilters WHERE Filter_Site = {0} AND Filter_Company = {1} AND Filter_Table = '{2}') IS NULL", siteId, coId, EscapeSqlLiteral(stgTable)));
                            sb.AppendLine("BEGIN");
                            sb.AppendLine("  UPDATE sysaf_SourceFilters");
                            sb.AppendLine("  SET Filter_Value = 0");
                            sb.AppendLine("  WHERE");
                            sb.AppendLine(string.Format("    Filter_Site = {0} AND", siteId));
                            sb.AppendLine(string.Format("    Filter_Company = {0} AND", coId));
                            sb.AppendLine(string.Format("    Filter_Table = '{0}'", EscapeSqlLiteral(stgTable)));
                            sb.Append("END");
                        }
                        break;
                    // Returns the stored anchor for this site, company and Stage_ table as text.
                    // The first run sees 0, and later runs see the value written by
                    // UpdateLastFilterValue.
                    case ScriptType.SelectLastFilterValue: // 3
                        {
                            sb.AppendLine("SELECT Filter_Value");
                            sb.AppendLine("FROM sysaf_SourceFilters");
                            sb.AppendLine("WHERE");
                            sb.AppendLine(string.Format("  Filter_Site = {0} AND", siteId));
                            sb.AppendLine(string.Format("  Filter_Company = {0} AND", coId));
                            sb.Append(string.Format("  Filter_Table = '{0}'", EscapeSqlLiteral(stgTable)));
                        }
                        break;
                    // Selects source rows newer than an anchor, with ? left as a positional
                    // parameter that the executing command must bind. DateValidFrom is stamped
                    // with the server's current time, and TimeStamp is cast to BIGINT so it
                    // compares and stores as a number.
                    case ScriptType.SelectSourceRecords: // 4
                        {
                            sb.AppendLine("SELECT");
                            sb.AppendLine("  GetDate() AS DateValidFrom, CAST(TimeStamp AS BIGINT) AS TimeStamp,");
                            sb.AppendLine(string.Format("  {0}", colString));
                            sb.AppendLine(string.Format("FROM {0}", srcTable));
                            sb.AppendLine("WHERE");
                            // ReSharper disable FormatStringProblem
                            sb.Append("  CAST(TimeStamp AS BIGINT) > ?");
                            // ReSharper restore FormatStringProblem
                            // If coCode is not empty and it's a shared GL table, append the company restriction, else ignore
                            if (!string.IsNullOrEmpty(coCode) && sharedGlTables.Contains(srcTable))
                            {
                                // The company restriction is added only when coCode is given and
                                // srcTable exactly matches an entry in sharedGlTables, case
                                // included. The result reads, for example, "> ? AND  Company =
                                // 'X'" on one line.
                                sb.Append(" AND");
                                sb.Append(string.Format("  Company = '{0}'", EscapeSqlLiteral(coCode)));
                            }
                        }
                        break;
                    // ISNULL turns the MAX over an empty set into an empty string, so the caller
                    // gets '' instead of NULL when nothing was extracted for this company.
                    case ScriptType.SelectMaxExtractedTimeStamp: // 5
                        {
                            sb.AppendLine("SELECT ISNULL(CAST(MAX(TimeStamp) AS CHAR(20)),'')");
                            sb.AppendLine(string.Format("FROM {0}", tempTable));
                            sb.Append(string.Format("WHERE Company_Id = {0}",  coId));
                        }
                        break;
                    // Closes Stage_ rows that have a newer Temp_ counterpart. Each Stage_ row with
                    // matching key fields, the same company and a NULL DateValidTo takes the Temp_
                    // row's DateValidFrom as its DateValidTo. BuildKeyJoinScript ends every key
                    // condition with AND, and the Company_Id and DateValidTo conditions that
                    // follow complete the clause.
                    case ScriptType.UpdateDateValidTo: // 6
                        {
                            sb.AppendLine(string.Format("UPDATE {0}", stgTable));
                            sb.AppendLine(string.Format("  SET {0}.DateValidTo = {1}.DateValidFrom", stgTable, tempTable));
                            sb.AppendLine(string.Format("FROM {0}", tempTable));
                            sb.AppendLine(string.Format("INNER JOIN {0} ON", stgTable));
                            sb.Append (BuildKeyJoinScript("  ",tempTable, stgTable, keyString));
                            // parent and child table attributes
                            sb.AppendLine(string.Format("  {0}.Company_Id = {1}.Company_Id AND", stgTable, tempTable));
                            sb.AppendLine(string.Format("  {0}.DateValidTo IS NULL", stgTable));
                            sb.AppendLine("WHERE");
                            sb.Append(string.Format("  {0}.Company_Id = {1}", tempTable, coId));
                        }
                        break;
                    // Returns this company's Temp_ rows, with the TimeStamp, validity and company
                    // columns placed ahead of the columns listed in colString.
                    case ScriptType.SelectTempRecords: // 7
                        {
                            sb.AppendLine("SELECT");
                            sb.AppendLine("  TimeStamp,DateValidFrom,DateValidTo,Company_Id,");
                            sb.AppendLine(string.Format("  {0}", colString));
                            sb.AppendLine(string.Format("FROM {0}", tempTable));
                            sb.AppendLine("WHERE");
                            sb.Append(string.Format("  Company_Id = {0}",  coId));
                        }
                        break;
                    // Moves the anchor forward only. The bound ? is converted to CHAR(20) and then
                    // to BIGINT, and the row is updated only when the stored value is lower.
                    // Example: stored 500 and bound 480 leave it unchanged, while bound 620 makes
                    // Filter_Value 620.
                    case ScriptType.UpdateLastFilterValue: // 8
                        {
                            sb.AppendLine("DECLARE @TimeStamp CHAR(20)");
                            sb.AppendLine("DECLARE @TimeStampInt BIGINT");
                            sb.AppendLine("SET @TimeStamp = CONVERT(CHAR(20),?)");
                            sb.AppendLine("SET @TimeStampInt = CAST(RTRIM(@TimeStamp) AS BIGINT)");
                            sb.AppendLine();
                            sb.AppendLine("UPDATE sysaf_SourceFilters");
                            sb.AppendLine("  SET Filter_Value = RTRIM(@TimeStamp)");
                            sb.AppendLine("WHERE\n");
                            sb.AppendLine(string.Format("  Filter_Site = {0} AND", siteId));
                            sb.AppendLine(string.Format("  Filter_Company = {0} AND", coId));
                            sb.AppendLine(string.Format("  Filter_Table = '{0}' AND", EscapeSqlLiteral(stgTable)));
                            sb.Append("  CAST(Filter_Value AS BIGINT) < @TimeStampInt");
                        }
                        break;
                    // Clears only this company's rows from the Temp_ table before it is refilled,
                    // leaving other companies' rows in place.
                    case ScriptType.DeleteTempRecords: // 9
                        {
                            // Let's get rid of any records from the previous run that will need to be iterated through
                            sb.Append(string.Format("DELETE FROM {0}\n", tempTable));
                            sb.Append(string.Format("WHERE Company_Id = {0}", coId));
                        }
                        break;
                    // Looks up AnalysisObject_HistoryType for the analysis object named by
                    // srcTable itself, not by its Temp_ or Stage_ name.
                    case ScriptType.SelectHistoryType: // 10
                        {
                            sb.Append("SELECT AnalysisObject_HistoryType\n");
                            sb.Append("FROM sysaf_AnalysisObjectMaster\n");
                            sb.Append("WHERE\n");
                            sb.Append(string.Format("  AnalysisObject_Name = '{0}'",  EscapeSqlLiteral(srcTable)));
                        }
                        break;
                    // Same lookup for AnalysisObject_HistoryPeriod, which DeleteHistoryRecords
                    // uses as a month count.
                    case ScriptType.SelectHistoryPeriod: // 11
                        {
                            sb.Append("SELECT AnalysisObject_HistoryPeriod\n");
                            sb.Append("FROM sysaf_AnalysisObjectMaster\n");
                            sb.Append("WHERE\n");
                            sb.Append(string.Format("  AnalysisObject_Name = '{0}'",  EscapeSqlLiteral(srcTable)));
                        }
                        break;
                    // Takes two positional parameters in order, history type and then period. Type
                    // 0 deletes nothing, type 2 deletes Stage_ rows whose DateValidTo is over a
                    // day old, and any other type uses the period in months, so a period of 3
                    // removes rows closed more than three months ago. Rows with a NULL
                    // DateValidTo, which are not yet closed, are never deleted.
                    case ScriptType.DeleteHistoryRecords: // 12
                        {
                            sb.Append("DECLARE @HistoryType tinyint\n");
                            sb.Append("DECLARE @HistoryPeriod int\n");
                            sb.AppendLine();
                            sb.Append("SET @HistoryType = ?\n");
                            sb.Append("SET @HistoryPeriod = ?\n");
                            sb.AppendLine();
                            sb.Append("IF  @HistoryType != 0\n");
                            sb.Append("BEGIN\n");
                            sb.Append("  IF  @HistoryType = 2\n");
                            sb.Append(string.Format("    DELETE {0} WHERE [DateValidTo] IS NOT NULL AND [DateValidTo] < DATEADD(dd,-1,GETDATE())\n", stgTable));
                            sb.Append("  ELSE\n");
                            sb.Append(string.Format("    DELETE {0} WHERE [DateValidTo] IS NOT NULL AND [DateValidTo] < DATEADD(MM,-@HistoryPeriod,GETDATE())\n", stgTable));
                            sb.Append("END");
                        }
                        break;
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                if (LogClass.LogRequired) LogClass.WriteMethodException(ClassName, methodName, ex.Message, actTime);
                throw ex;
            }
            finally
            {
                // The end entry is written on success and on failure, after any exception entry.
                if (LogClass.LogRequired) LogClass.WriteMethodEnd(ClassName, methodName, actTime);
            }
        }

        /// <summary>
        /// Recreates an "ON" join clause, build from an input key string
        /// </summary>
        /// <param name="Prefix">Defines which format prefix string will be used</param>
        /// <param name="tempTable">Defines which Temp package zero based table will be joined</param>
        /// <param name="stageTable">Defines which Stage package zero based table will be joined</param>
        /// <param name="keyString">List of key fields (as configured for the package)</param>
        /// <returns>SQL script</returns>
        private static string BuildKeyJoinScript(string Prefix, string tempTable, string stageTable, string keyString)
        {
            // Turns a comma-separated key list into join conditions, one line per key, each ending
            // in AND, so the caller must follow them with another condition. Example: prefix of
            // two spaces, keyString Code,Line and tables Temp_T and Stage_T give "  Stage_T.Code =
            // Temp_T.Code AND" and the same for Line. Empty entries from doubled or trailing
            // commas are skipped, so an empty keyString yields an empty string; keys are not
            // trimmed.
            DateTime actTime = DateTime.Now;
            string methodName = "BuildKeyJoinScript";
            if (LogClass.LogRequired)
                actTime = LogClass.WriteMethodStart(ClassName, methodName);
            try
            {
                // Build Key field ON clause
                var keys = keyString.Split(',');
                var numKeys = keys.Length;
                var sb = new StringBuilder();
                for (int j = 0; j < numKeys; j++)
                {
                    if (!string.IsNullOrEmpty(keys[j]))
                    {
                        // Format slot 1 puts the Stage_ table on the left and slot 2 puts the
                        // Temp_ table on the right; slot 3 repeats the key name on both sides.
                        sb.Append(string.Format("{0}{1}.{3} = {2}.{3} AND\n", Prefix, stageTable, tempTable, keys[j]));
                    }
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                if (LogClass.LogRequired) LogClass.WriteMethodException(ClassName, methodName, ex.Message, actTime);
                throw ex;
            }
            finally
            {
                if (LogClass.LogRequired) LogClass.WriteMethodEnd(ClassName, methodName, actTime);
            }
        }

        /// <summary>
        /// Recreates a T-SQL string to use in Recordset Seek() statements.
        /// </summary>
        /// <param name="orphanColumns">node list of physical columns as located on the source and the DTS value to check them against</param>
        /// <returns>T-SQL query string</returns>
        private static string BuildOrphanScript(XmlNodeList orphanColumns)
        {


            // Builds a predicate from XML. Each node in orphanColumns becomes one parenthesised
            // group, and each of its Column children, with Name, Type and Value attributes,
            // becomes a condition excluding that value. Conditions within a group, and the groups
            // themselves, are joined with AND.
            DateTime actTime = DateTime.Now;
            string methodName = "BuildOrphanScript";
            if (LogClass.LogRequired)
                actTime = LogClass.WriteMethodStart(ClassName, methodName);
            try
            {
                var sb = new StringBuilder();

                // Declare local variables
                int numRows = orphanColumns.Count;
                var rowCount = 0;
                var colCount = 0;
                var colTotal = 0;
                var colType = string.Empty;
                var colName = string.Empty;
                var colValue = string.Empty;

                foreach (XmlNode aNode in orphanColumns)
                {
                    rowCount++;
                    var colNodes = aNode.SelectNodes("Column");

                    colTotal = colNodes.Count;
                    colCount = 0;

                    foreach (XmlNode cNode in colNodes)
                    {
                        colCount++;

                        // A Column node lacking any of these attributes makes the indexer return
                        // null, so reading .Value throws; the exception is logged and rethrown.
                        colName = cNode.Attributes["Name"].Value;
                        colType = cNode.Attributes["Type"].Value;
                        colValue = cNode.Attributes["Value"].Value;

                        // The opening parenthesis is written only before the first column, so a
                        // row with no Column children adds nothing, not even an empty group.
                        if (colCount == 1)
                            sb.Append("    (\n");

                        // Type is compared case-insensitively. String values are trimmed on both
                        // sides, escaped and quoted, while int values are inserted unquoted as
                        // written. Any other type adds no condition but still receives the AND and
                        // line break below.
                        if (string.Compare(colType, "string", true) == 0)
                            sb.Append(string.Format("      RTRIM(LTRIM({0})) <> '{1}'", colName.Trim(), EscapeSqlLiteral(colValue.Trim())));

                        if (string.Compare(colType, "int", true) == 0)
                            sb.Append(string.Format("      {0} <> {1}", colName.Trim(), colValue.Trim()));

                        // After the last column the group is closed, and AND links it to the next
                        // group unless this row is the last of numRows. Example: two rows with one
                        // string column each give "    (", the condition, "    ) AND", then a
                        // second group ending in "    )".
                        if (colCount == colTotal)
                        {
                            sb.Append("\n    )");
                            if (rowCount < numRows)
                            {
                                sb.Append(" AND");
                            }
                            sb.AppendLine();
                        }
                        else
                        {
                            if (colCount < colTotal)
                            {
                                sb.Append(" AND");
                            }
                            sb.AppendLine();
                        }
                    }
                }

                return sb.ToString();
            }
            catch (Exception ex)
            {
                if (LogClass.LogRequired) LogClass.WriteMethodException(ClassName, methodName, ex.Message, actTime);
                throw ex;
            }
            finally
            {
                if (LogClass.LogRequired) LogClass.WriteMethodEnd(ClassName, methodName, actTime);
            }
        }


        /// <summary>
        /// If passed element has a CDATA Node contained in it, extracts the literal of the configured default value attribute
        /// </summary>
        /// <param name="sValue">The XML string</param>
        /// <returns>the default value string</returns>
        private static string StripCDATA(string sValue)
        {
            // The prefix "<![CDATA[" is 9 characters and the suffix "]]>" is 3, so Substring keeps
            // Length minus 12 characters starting at index 9. Example: "<![CDATA[abc]]>" has
            // length 15 and yields "abc". Text that does not start with the prefix is returned
            // unchanged, the ending is not checked, and a prefixed string shorter than 12
            // characters makes Substring throw ArgumentOutOfRangeException.
            DateTime actTime = DateTime.Now;
            string methodName = "StripCDATA";
            try
            {
                var returnVal = sValue;

                if (sValue.StartsWith("<![CDATA["))
                {
                    returnVal = sValue.Substring(9, sValue.Length - 12);
                }

                return returnVal;
            }
            catch (Exception ex)
            {
                if (LogClass.LogRequired) LogClass.WriteMethodException(ClassName, methodName, ex.Message, actTime);
                throw ex;
            }
        }

        /// <summary>
        /// Doubles single quotes so that a value can be placed inside a T-SQL string literal
        /// </summary>
        /// <param name="value">The value to escape</param>
        /// <returns>The escaped value</returns>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubling quotes turns it's into it''s, which T-SQL reads back as a single quote
            // inside a literal. Null passes through, and string.Format renders it as an empty
            // literal.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Class name written into every log entry from this class.
        /// </summary>
        private static string ClassName = "BELMEVEL.Analytics.GlobalHelper";
        /// <summary>
        /// Source tables whose SelectSourceRecords query is narrowed to one company when a company
        /// code is supplied; matching is exact and case-sensitive.
        /// </summary>
        private static readonly string[] sharedGlTables =
        {
            "GenMaster",     
            "GenBudgets",     
            "GenTransaction",     
            "GenHistory",     
            "GenAltCurDet",     
            "GenAltCurHst",     
            "GenControl",     
            "GenAltCurCtl",     
            "GenGroups",     
            "GenBudAltDesc",     
            "GenApportion",     
            "GenCommitDetail",     
            "GenCommitment",     
            "GenAnalysisSection",     
            "GenAnalysisCat",     
            "GenAnalysisCode",     
            "GenAnalysisControl",     
            "GenAnalysisCommit",     
            "GenAnalysisBudget",     
            "GenAnalysisTrn",     
            "GenJournalCtlPrd",     
            "GenLastRevalRate",     
            "GenRevalLog",     
            "GenShares",     
        };
    }
}
