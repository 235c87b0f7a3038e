/*
 * Checks how GlobalHelper reads settings from XML nodes and the SQL text GetScript builds for each
 * ScriptType. Scripts are normalised to LF line endings, and matched with Contains or EndsWith, so
 * only the distinctive part of each script is fixed by a test.
 */
using System;
using System.Xml;
using BELMEVEL.Analytics;
using Xunit;

public class GlobalHelperTests
{
    /// <summary>
    /// InnerText stores the string as a plain text node, so CDATA markers passed in arrive as
    /// literal characters that GetXMLNodeValue is expected to strip.
    /// </summary>
    private static XmlNode Node(string text)
    {
        var doc = new XmlDocument();
        var node = doc.CreateElement("Setting");
        node.InnerText = text;
        return node;
    }

    [Fact]
    public void StringSettingGivesDefaultTrimmedTextOrCdataContent()
    {
        // A null node gives the default, surrounding spaces are trimmed, and literal CDATA markers
        // are removed to leave p[1].
        Assert.Equal("default", GlobalHelper.GetXMLNodeValue(null, "Server", "default"));
        Assert.Equal("srv", GlobalHelper.GetXMLNodeValue(Node("  srv  "), "Server", "default"));
        Assert.Equal("p[1]", GlobalHelper.GetXMLNodeValue(Node("<![CDATA[p[1]]]>"), "Password", "default"));
    }

    [Fact]
    public void BoolSettingParsesTextAndEmptyIsFalse()
    {
        Assert.True(GlobalHelper.GetXMLNodeValue(null, "UseWebService", true));
        Assert.True(GlobalHelper.GetXMLNodeValue(Node(" true "), "UseWebService", false));
        // Empty text reads as false even against a true default, while text that is not a boolean
        // throws FormatException instead of falling back to the default.
        Assert.False(GlobalHelper.GetXMLNodeValue(Node(""), "UseWebService", true));
        Assert.Throws<FormatException>(() => GlobalHelper.GetXMLNodeValue(Node("yes"), "UseWebService", false));
    }

    /// <summary>
    /// Fixes site 1, company 2 and columns Cust,Name, with keys defaulting to Customer and no
    /// company code; replacing CRLF with LF lets expected text use \n whatever GetScript emits.
    /// </summary>
    private static string Script(ScriptType type, string table = "ArCustomer", string keys = "Customer", string coCode = "")
    {
        return GlobalHelper.GetScript(type, table, 1, 2, "Cust,Name", keys, coCode).Replace("\r\n", "\n");
    }

    /// <summary>
    /// Expected fragments show the naming rules: bookkeeping uses the Stage_ name, extracted rows
    /// live in the Temp_ table, source rows are read from the unprefixed table, and site and
    /// company ids are inlined as numbers.
    /// </summary>
    [Theory]
    [InlineData(ScriptType.CheckDataBaseVersions, "(SELECT Site_Version FROM sysaf_SiteMaster WHERE Site_Id = 1)\nSET @CompanyVersion = (SELECT Company_Version FROM sysaf_CompanyMaster WHERE Company_Id = 2)")]
    [InlineData(ScriptType.CheckRecordAvailable, "  INSERT INTO sysaf_SourceFilters\n  (\n    Filter_Site,Filter_Company,Filter_Table,Filter_Value\n  )\n  VALUES\n  (\n    1,2,'Stage_ArCustomer',0")]
    [InlineData(ScriptType.CheckNullValue, "IF (SELECT Filter_Value FROM sysaf_SourceFilters WHERE Filter_Site = 1 AND Filter_Company = 2 AND Filter_Table = 'Stage_ArCustomer') IS NULL")]
    [InlineData(ScriptType.SelectLastFilterValue, "SELECT Filter_Value\nFROM sysaf_SourceFilters\nWHERE\n  Filter_Site = 1 AND\n  Filter_Company = 2 AND\n  Filter_Table = 'Stage_ArCustomer'")]
    [InlineData(ScriptType.SelectSourceRecords, "  Cust,Name\nFROM ArCustomer\nWHERE\n  CAST(TimeStamp AS BIGINT) > ?")]
    [InlineData(ScriptType.SelectMaxExtractedTimeStamp, "SELECT ISNULL(CAST(MAX(TimeStamp) AS CHAR(20)),'')\nFROM Temp_ArCustomer\nWHERE Company_Id = 2")]
    [InlineData(ScriptType.UpdateDateValidTo, "UPDATE Stage_ArCustomer\n  SET Stage_ArCustomer.DateValidTo = Temp_ArCustomer.DateValidFrom\nFROM Temp_ArCustomer\nINNER JOIN Stage_ArCustomer ON\n  Stage_ArCustomer.Customer = Temp_ArCustomer.Customer AND\n")]
    [InlineData(ScriptType.SelectTempRecords, "  TimeStamp,DateValidFrom,DateValidTo,Company_Id,\n  Cust,Name\nFROM Temp_ArCustomer\nWHERE\n  Company_Id = 2")]
    [InlineData(ScriptType.UpdateLastFilterValue, "  Filter_Table = 'Stage_ArCustomer' AND\n  CAST(Filter_Value AS BIGINT) < @TimeStampInt")]
    [InlineData(ScriptType.DeleteTempRecords, "DELETE FROM Temp_ArCustomer\nWHERE Company_Id = 2")]
    [InlineData(ScriptType.SelectHistoryType, "SELECT AnalysisObject_HistoryType\nFROM sysaf_AnalysisObjectMaster\nWHERE\n  AnalysisObject_Name = 'ArCustomer'")]
    [InlineData(ScriptType.SelectHistoryPeriod, "SELECT AnalysisObject_HistoryPeriod\nFROM sysaf_AnalysisObjectMaster\nWHERE\n  AnalysisObject_Name = 'ArCustomer'")]
    [InlineData(ScriptType.DeleteHistoryRecords, "    DELETE Stage_ArCustomer WHERE [DateValidTo] IS NOT NULL AND [DateValidTo] < DATEADD(MM,-@HistoryPeriod,GETDATE())")]
    public void EachScriptTypeGivesItsScript(ScriptType type, string expected)
    {
        Assert.Contains(expected, Script(type));
    }

    [Fact]
    public void CompanyRestrictionOnlyForSharedGlTableWithCompanyCode()
    {
        // The company restriction, with its double space, is appended only for GenMaster with a
        // non-empty code; otherwise the script ends at the timestamp placeholder.
        Assert.EndsWith("> ? AND  Company = 'A'", Script(ScriptType.SelectSourceRecords, "GenMaster", coCode: "A"));
        Assert.EndsWith("> ?", Script(ScriptType.SelectSourceRecords, "GenMaster"));
        Assert.EndsWith("> ?", Script(ScriptType.SelectSourceRecords, "ArCustomer", coCode: "A"));
    }

    [Fact]
    public void KeyJoinSkipsEmptyKeys()
    {
        // The empty entry between the commas adds no join line, and Company_Id is joined after the
        // given keys.
        var script = Script(ScriptType.UpdateDateValidTo, keys: "Customer,,Branch");

        Assert.Contains("INNER JOIN Stage_ArCustomer ON\n  Stage_ArCustomer.Customer = Temp_ArCustomer.Customer AND\n  Stage_ArCustomer.Branch = Temp_ArCustomer.Branch AND\n  Stage_ArCustomer.Company_Id = Temp_ArCustomer.Company_Id AND", script);
    }

    [Fact]
    public void QuotesAreDoubledInsideStringLiterals()
    {
        // Single quotes in the table name and company code are doubled wherever they land inside
        // SQL string literals, including after the Stage_ prefix.
        Assert.Contains("Filter_Table = 'Stage_O''Brien'", Script(ScriptType.CheckRecordAvailable, "O'Brien"));
        Assert.Contains("AnalysisObject_Name = 'O''Brien'", Script(ScriptType.SelectHistoryType, "O'Brien"));
        Assert.Contains("Company = 'O''Co'", Script(ScriptType.SelectSourceRecords, "GenMaster", coCode: "O'Co"));
    }
}
