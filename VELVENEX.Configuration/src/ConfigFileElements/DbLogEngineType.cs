namespace VELVENEX.Configuration.ConfigFileElements
{
    /// <summary>
    /// Values of AdministrativeData.DbLogEngine (an int in the configuration file); 0, the
    /// default, is SQL Server, the only engine the database log writes to.
    /// </summary>
    public static class DbLogEngineType
    {
        public const int SqlServer = 0;
    }
}
