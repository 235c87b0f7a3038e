/*
 * Holds database table names as string constants, one for each kind of record, so code names a
 * table through a member instead of repeating its text. Every value ends in "Details", but the
 * part before it does not always match the member name, so a table name cannot be built from the
 * member name alone.
 */
namespace BELMEVEL.Analytics
{
    // Table names.
    public static class TableName
    {
        /// <summary>
        /// Because these are const, each value is copied into every calling assembly when it
        /// compiles, so changing one needs those assemblies rebuilt.
        /// </summary>
        public const string AnalysisObject = "AnalysisObjectDetails";
        public const string AnalysisObjectCube = "AnalysisObjectCubesDetails";
        public const string AnalysisObjectDimension = "AnalysisObjectDimensionsDetails";
        public const string Book = "BookDetails";
        public const string BookCategory = "BookCategoryDetails";
        public const string BookCategoryView = "BookCategoryViewDetails";
        public const string Company = "CompanyDetails";
        public const string Cube = "CubeDetails";
        public const string CubeProcedure = "CubeProcedureDetails";
        public const string CubeDimension = "CubeDimensionDetails";
        public const string Diagnostic = "DiagnosticDetails";
        public const string Dimension = "DimensionDetails";
        public const string Script = "ScriptDetails";
        public const string Server = "ServerDetails";
        /// <summary>
        /// The table name is the plural "Settings" while the member name is singular.
        /// </summary>
        public const string Setting = "SettingsDetails";
        public const string Site = "SiteDetails";
        public const string SiteCompany = "SiteCompanyDetails";
        public const string SiteUser = "SiteUserDetails";
        public const string SiteVersion = "SiteVersionDetails";
        public const string Template = "TemplateDetails";
        public const string TemplateAnalysisObject = "TemplateAnalysisObjectsDetails";
        public const string TemplateDefinition = "TemplateDefinitionsDetails";
        /// <summary>
        /// The User member maps to the table named "OperatorDetails".
        /// </summary>
        public const string User = "OperatorDetails";
        public const string UserBook = "UserBookDetails";
        public const string UserCube = "UserCubeDetails";
        public const string UserTemplate = "UserTemplateDetails";
        public const string Variable = "VariableDetails";
        public const string SiteDate = "SiteDateDetails";
        public const string FiscalPeriod = "FiscalPeriodDetails";
        public const string Job = "JobDetails";
        public const string JobStep = "JobStepDetails";
        public const string Schedule = "ScheduleDetails";
        public const string JobSchedule = "JobScheduleDetails";
        public const string JobHistory = "JobHistoryDetails";
        public const string Function = "FunctionDetails";
        public const string Table = "TableDetails";
        public const string View = "ViewDetails";
        public const string SourceFilter = "SourceFilterDetails";
    }
}
