/*
 * Checks lookup in a linkedCompanyList by company code, and that MasterDB.Initialise resets the
 * static master database settings to empty and false.
 */
using BELMEVEL.Analytics;
using Xunit;

public class CompanyAndMasterDBTests
{
    [Fact]
    public void LinkedCompanyIsFoundByCode()
    {
        // The indexer takes the code, the second constructor argument; the id comes parsed from
        // the first, the prefix is built from the code, and an unknown code gives null.
        var list = new linkedCompanyList { new linkedCompanyItem("1", "A"), new linkedCompanyItem("2", "B") };

        Assert.Equal(2, list["B"].CompanyId);
        Assert.Equal("Company B - ", list["B"].CompanyPrefix);
        Assert.Null(list["Z"]);
    }

    [Fact]
    public void InitialiseResetsTheMasterDatabaseSettings()
    {
        MasterDB.SqlServer = "srv";
        MasterDB.NtAuthentication = true;
        MasterDB.LoginId = "sa";
        MasterDB.Password = "p@ss";
        MasterDB.Database = "Analytics";
        MasterDB.Collation = "Latin1_General_CI_AS";
        MasterDB.CreateFailed = true;

        MasterDB.Initialise();

        Assert.All(new[] { MasterDB.SqlServer, MasterDB.LoginId, MasterDB.Password, MasterDB.Database, MasterDB.Collation }, value => Assert.Equal(string.Empty, value));
        Assert.False(MasterDB.NtAuthentication);
        Assert.False(MasterDB.CreateFailed);
    }
}
