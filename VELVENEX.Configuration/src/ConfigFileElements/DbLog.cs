/*
 * Writes one row per application event (start, stop, error, info) to a SQL Server table. The
 * connection, table and column names all come from an AdministrativeData instance. Every public
 * method forwards to LogToDatabase with its operation type. That method opens a fresh connection,
 * builds an insert listing only the columns whose names are configured, and binds the values as
 * parameters. A session id generated once in the static constructor is shared by every row this
 * process writes, so the rows of one run can be grouped. Any failure while logging is caught and
 * dropped.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

namespace VELVENEX.Configuration.ConfigFileElements
{

    public static class DbLog
    {

        /// <summary>
        /// Assigned once by the static constructor and not changed afterwards.
        /// </summary>
        static string UniqueId = string.Empty;

        static DbLog()
        {
            UniqueId = string.Empty.GenerateId(8, false);
        }

        public static void ApplicationStarts(AdministrativeData e)
        {
            LogToDatabase(e, DbLogOperationType.Start, string.Empty);
        }

        public static void ApplicationStops(AdministrativeData e)
        {
            LogToDatabase(e, DbLogOperationType.Stop, string.Empty);
        }

        public static void LogError(AdministrativeData e, Exception ex)
        {
            // ex.ToString() carries the exception type, message and stack trace, and all of it
            // becomes the description.
            LogToDatabase(e, DbLogOperationType.Error, ex.ToString());
        }

        public static void LogInfo(AdministrativeData e, string message)
        {
            LogToDatabase(e, DbLogOperationType.Info, message);
        }

        private static void LogToDatabase(AdministrativeData e, DbLogOperationType o, string description)
        {
            try
            {
                // When logging is disabled, or the engine is not SqlServer, the method returns
                // without touching the database.
                if (e.DbLogEnabled)
                {
                    // Time, user and machine are read once up front, so all columns of one row
                    // share the same values.
                    DateTime d = DateTime.Now;
                    string u = Environment.UserName;
                    string c = Environment.MachineName;

                    if (e.DbLogEngine == DbLogEngineType.SqlServer)
                    {
                        // A new connection is opened and disposed for each log entry.
                        using (SqlConnection cnn = new SqlConnection("Data Source={0};Database={1};User Id={2};Password={3};".FormatString(e.DbLogDataSource, e.DbLogDbName, e.DbLogLogin, e.DbLogPassword)))
                        {
                            cnn.Open();

                            StringBuilder sbFields = new StringBuilder();
                            StringBuilder sbValues = new StringBuilder();
                            List<SqlParameter> parameters = new List<SqlParameter>();

                            sbFields.Append("insert into {0} ".FormatString(e.DbLogTableName));
                            sbFields.Append("(");
                            sbValues.Append(" values (");

                            // Each optional column is added only when its configured name is
                            // non-empty. Field names and placeholders are appended in lockstep, so
                            // they stay aligned.
                            if (e.DbLogTableFieldComputerName.IsNotNullOrEmpty())
                            {
                                sbFields.Append("[" + e.DbLogTableFieldComputerName + "], ");
                                sbValues.Append("@computerName, ");
                                parameters.Add(new SqlParameter("@computerName", c));
                            }

                            if (e.DbLogTableFieldDateTime.IsNotNullOrEmpty())
                            {
                                sbFields.Append("[" + e.DbLogTableFieldDateTime + "], ");
                                sbValues.Append("@dateTime, ");
                                // The time is sent as the text produced by
                                // ToShortDateTimeStringPL, not as a DateTime value.
                                parameters.Add(new SqlParameter("@dateTime", d.ToShortDateTimeStringPL()));
                            }

                            if (e.DbLogTableFieldDescription.IsNotNullOrEmpty())
                            {
                                sbFields.Append("[" + e.DbLogTableFieldDescription + "], ");
                                sbValues.Append("@description, ");
                                // Single and double quotes are stripped and RemoveEscapes is
                                // applied before the description is stored.
                                parameters.Add(new SqlParameter("@description", description.Remove("'", "\"").RemoveEscapes()));
                            }

                            if (e.DbLogTableFieldOperation.IsNotNullOrEmpty())
                            {
                                sbFields.Append("[" + e.DbLogTableFieldOperation + "], ");
                                sbValues.Append("@operation, ");
                                // Stored as the enum member name, for example Start or Error.
                                parameters.Add(new SqlParameter("@operation", o.ToString()));
                            }

                            if (e.DbLogTableFieldUserName.IsNotNullOrEmpty())
                            {
                                sbFields.Append("[" + e.DbLogTableFieldUserName + "], ");
                                sbValues.Append("@userName, ");
                                parameters.Add(new SqlParameter("@userName", u));
                            }

                            if (e.DbLogTableFieldSessionId.IsNotNullOrEmpty())
                            {
                                // The session id always comes last and gets no trailing separator,
                                // so when it is configured the trim below does not apply.
                                sbFields.Append("[" + e.DbLogTableFieldSessionId + "] ");
                                sbValues.Append("@sessionId");
                                parameters.Add(new SqlParameter("@sessionId", UniqueId));
                            }

                            // Removes the ", " left by the last column. Example: table T with only
                            // the computer-name and operation columns set to C and O gives "insert
                            // into T ([C], [O]) values (@computerName, @operation)".
                            if (sbFields.ToString().EndsWith(", "))
                            {
                                sbFields.Length -= 2;
                                // sbValues is trimmed on the check made on sbFields, because both
                                // builders were appended in lockstep and end the same way.
                                sbValues.Length -= 2;
                            }

                            sbValues.Append(")");
                            sbFields.Append(")");

                            string sql = sbFields.ToString() + sbValues.ToString();

                            using (SqlCommand cmd = new SqlCommand(sql, cnn))
                            {
                                cmd.Parameters.AddRange(parameters.ToArray());
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed so that a logging failure never reaches the caller;
                // the result of IsNotNull is not used.
                ex.IsNotNull();
            }
        }
    }
}
