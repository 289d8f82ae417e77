/*
 * Supplies ADO.NET objects for SQLite through one shared factory: the connection, command,
 * parameter and connection string builder come straight from Microsoft.Data.Sqlite, while the data
 * adapter is a private class that fills a DataSet itself. That adapter runs the select command and
 * picks a .NET type for each column from its declared type name. It converts every value to that
 * type and swaps the finished table into the DataSet only after all rows are read. Date and
 * numeric values that fail to parse become DBNull instead of ending the fill. The connection is
 * opened for the fill only if it was closed, and is closed again afterward.
 */
using System;
using System.Globalization;
using System.Data;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace Allavan.SqliteProvider
{
    public sealed class SqliteProviderFactory : DbProviderFactory
    {
        /// <summary>
        /// DbProviderFactories looks for a public static field named Instance, so this field is how
        /// callers reach the single factory object.
        /// </summary>
        public static readonly SqliteProviderFactory Instance = new SqliteProviderFactory();

        /// <summary>
        /// The private constructor keeps Instance the only factory that can exist.
        /// </summary>
        private SqliteProviderFactory()
        {
        }

        public override DbConnection CreateConnection()
        {
            return new SqliteConnection();
        }

        public override DbCommand CreateCommand()
        {
            return new SqliteCommand();
        }

        public override DbParameter CreateParameter()
        {
            return new SqliteParameter();
        }

        public override DbConnectionStringBuilder CreateConnectionStringBuilder()
        {
            return new SqliteConnectionStringBuilder();
        }

        public override DbDataAdapter CreateDataAdapter()
        {
            // Returns the custom adapter so that filled tables get the type mapping and value
            // conversion defined below.
            return new SqliteWebDataAdapter();
        }

        /// <summary>
        /// Only the fill path is overridden; every other adapter behavior comes unchanged from
        /// DbDataAdapter.
        /// </summary>
        private sealed class SqliteWebDataAdapter : DbDataAdapter
        {
            /// <summary>
            /// Builds one new table, adds it to dataSet only after every row has been read, in place
            /// of a table with the same name, and returns the number of rows added. If reading or
            /// converting throws, dataSet gets no new table and keeps its old one.
            /// </summary>
            protected override int Fill(
                DataSet dataSet,
                int startRecord,
                int maxRecords,
                string sourceTable,
                IDbCommand command,
                CommandBehavior behavior)
            {
                if (dataSet == null)
                {
                    throw new ArgumentNullException("dataSet");
                }

                if (command == null)
                {
                    throw new ArgumentNullException("command");
                }

                // An empty or null source table name falls back to the adapter's
                // DefaultSourceTableName, so the table always has a name to match against the
                // DataSet.
                DataTable table = new DataTable(string.IsNullOrEmpty(sourceTable) ? DefaultSourceTableName : sourceTable);

                IDbConnection connection = command.Connection;
                if (connection == null)
                {
                    throw new InvalidOperationException("The select command has no database connection.");
                }

                // Remembers whether this call opened the connection, so the finally block closes
                // only a connection it opened itself.
                bool shouldCloseConnection = connection.State == ConnectionState.Closed;
                if (shouldCloseConnection)
                {
                    connection.Open();
                }

                try
                {
                    using (IDataReader reader = command.ExecuteReader(behavior))
                    {
                        // Column types are fixed from the schema before the first row is read, so
                        // every row is converted to the same types.
                        Type[] columnTypes = new Type[reader.FieldCount];

                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            columnTypes[i] = GetTargetType(reader, i);

                            string columnName = reader.GetName(i);
                            if (string.IsNullOrEmpty(columnName))
                            {
                                // A nameless third column, for example, becomes Column2, because
                                // the index counts from zero.
                                columnName = "Column" + i.ToString(CultureInfo.InvariantCulture);
                            }

                            // Repeated names are made distinct, so two columns named Id become Id
                            // and Id2.
                            columnName = MakeUniqueColumnName(table, columnName);
                            table.Columns.Add(columnName, columnTypes[i]);
                        }

                        int index = 0;
                        int added = 0;

                        while (reader.Read())
                        {
                            // Every row read counts toward index, so with startRecord 2 the first
                            // two rows are read and then skipped.
                            if (index++ < startRecord)
                            {
                                continue;
                            }

                            // A maxRecords of zero or less means no limit; with maxRecords 3 the
                            // loop stops on the fourth row it keeps, after that row has been read.
                            if (maxRecords > 0 && added >= maxRecords)
                            {
                                break;
                            }

                            object[] values = new object[reader.FieldCount];

                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                values[i] = ConvertValue(reader.GetValue(i), columnTypes[i]);
                            }

                            // Rows go into the detached table, so the DataSet is untouched until
                            // every row has been converted.
                            table.Rows.Add(values);
                            added++;
                        }

                        // Filling the same name again refreshes that table instead of making Add
                        // throw. A table whose name differs only in case is not replaced.
                        DataTable oldTable = dataSet.Tables.Contains(table.TableName) ? dataSet.Tables[table.TableName] : null;
                        if (oldTable != null && oldTable.TableName == table.TableName)
                        {
                            dataSet.Tables.Remove(oldTable);
                        }

                        dataSet.Tables.Add(table);
                        // The count leaves out the rows skipped by startRecord.
                        return added;
                    }
                }
                finally
                {
                    // A connection the caller had already opened stays open after the fill.
                    if (shouldCloseConnection && connection.State != ConnectionState.Closed)
                    {
                        connection.Close();
                    }
                }
            }

            private static Type GetTargetType(IDataRecord reader, int index)
            {
                // A null type name becomes an empty string, which matches none of the checks below
                // and falls through to the provider's field type.
                string declared = (reader.GetDataTypeName(index) ?? string.Empty).ToUpperInvariant();

                // The first substring match wins, so the order of checks matters: DATETIME maps to
                // DateTime, BIGINT to long and DOUBLE PRECISION to double, while BIT matches only
                // as the whole name.
                if (declared.IndexOf("BOOL", StringComparison.Ordinal) >= 0 || declared == "BIT")
                {
                    return typeof(bool);
                }

                if (declared.IndexOf("DATE", StringComparison.Ordinal) >= 0 || declared.IndexOf("TIME", StringComparison.Ordinal) >= 0)
                {
                    return typeof(DateTime);
                }

                // These checks run before the INT check, so NUMERIC(10,2) maps to decimal.
                if (declared.IndexOf("DEC", StringComparison.Ordinal) >= 0 || declared.IndexOf("NUM", StringComparison.Ordinal) >= 0)
                {
                    return typeof(decimal);
                }

                if (declared.IndexOf("INT", StringComparison.Ordinal) >= 0)
                {
                    return typeof(long);
                }

                if (declared.IndexOf("DOUBLE", StringComparison.Ordinal) >= 0 || declared.IndexOf("REAL", StringComparison.Ordinal) >= 0)
                {
                    return typeof(double);
                }

                // FLOAT maps to the single-precision float, while DOUBLE and REAL map to double.
                if (declared.IndexOf("FLOAT", StringComparison.Ordinal) >= 0)
                {
                    return typeof(float);
                }

                if (declared.IndexOf("BLOB", StringComparison.Ordinal) >= 0)
                {
                    return typeof(byte[]);
                }

                if (declared.IndexOf("CHAR", StringComparison.Ordinal) >= 0
                    || declared.IndexOf("TEXT", StringComparison.Ordinal) >= 0
                    || declared.IndexOf("CLOB", StringComparison.Ordinal) >= 0)
                {
                    return typeof(string);
                }

                // Columns without a recognized declared type, such as expression results, take the
                // provider's field type; if no usable type is reported, the column holds plain
                // objects.
                Type providerFieldType = reader.GetFieldType(index);
                if (providerFieldType != null && providerFieldType != typeof(DBNull))
                {
                    return providerFieldType;
                }

                return typeof(object);
            }

            private static object ConvertValue(object value, Type targetType)
            {
                // Null and DBNull both come back as DBNull, and columns typed as object keep each
                // value as it was read.
                if (value == null || value is DBNull || targetType == typeof(object))
                {
                    return value ?? DBNull.Value;
                }

                // A value that already has the target type, such as a long read from an integer
                // column, is returned unchanged.
                if (targetType.IsInstanceOfType(value))
                {
                    return value;
                }

                if (targetType == typeof(bool))
                {
                    bool parsedBool;
                    string boolText = value as string;
                    // Text such as true or False parses directly; other values go through
                    // Convert.ToInt64, so 1, "1" and 0 give true, true and false, while text like
                    // yes throws and ends the fill before the table is added.
                    if (boolText != null && bool.TryParse(boolText, out parsedBool))
                    {
                        return parsedBool;
                    }

                    return Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0;
                }

                if (targetType == typeof(DateTime))
                {
                    DateTime parsedDateTime;
                    // Date values are handled as text, so stored numbers are read through their
                    // invariant string form.
                    string text = Convert.ToString(value, CultureInfo.InvariantCulture);
                    if (string.IsNullOrWhiteSpace(text))
                    {
                        return DBNull.Value;
                    }

                    // The exact formats accept a date and time joined by T or a space, with an
                    // optional fraction of up to seven digits and an optional offset or Z, or a
                    // date on its own; RoundtripKind keeps the kind that the offset or Z implies.
                    string[] exactFormats = new string[]
                    {
                        "yyyy-MM-dd'T'HH:mm:ss.FFFFFFFK",
                        "yyyy-MM-dd'T'HH:mm:ssK",
                        "yyyy-MM-dd HH:mm:ss.FFFFFFFK",
                        "yyyy-MM-dd HH:mm:ssK",
                        "yyyy-MM-dd"
                    };

                    if (DateTime.TryParseExact(
                        text.Trim(),
                        exactFormats,
                        CultureInfo.InvariantCulture,
                        DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite | DateTimeStyles.AllowInnerWhite | DateTimeStyles.RoundtripKind,
                        out parsedDateTime)
                        || DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out parsedDateTime)
                        || DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite | DateTimeStyles.AllowInnerWhite | DateTimeStyles.RoundtripKind, out parsedDateTime))
                    {
                        return parsedDateTime;
                    }

                    return DBNull.Value;
                }

                if (targetType == typeof(decimal) || targetType == typeof(double) || targetType == typeof(float))
                {
                    // All three floating targets share one normalized text form that uses a dot as
                    // the decimal mark and has no group separators.
                    string numericText = NormalizeFlexibleNumberText(Convert.ToString(value, CultureInfo.InvariantCulture));

                    if (targetType == typeof(decimal))
                    {
                        decimal parsedDecimal;
                        // NumberStyles.Float allows a sign, a decimal point and an exponent but no
                        // thousands separators, which is why the normalization strips them first.
                        if (!decimal.TryParse(numericText, NumberStyles.Float, CultureInfo.InvariantCulture, out parsedDecimal))
                        {
                            return DBNull.Value;
                        }

                        return parsedDecimal;
                    }

                    if (targetType == typeof(double))
                    {
                        double parsedDouble;
                        if (!double.TryParse(numericText, NumberStyles.Float, CultureInfo.InvariantCulture, out parsedDouble))
                        {
                            return DBNull.Value;
                        }

                        return parsedDouble;
                    }

                    float parsedFloat;
                    if (!float.TryParse(numericText, NumberStyles.Float, CultureInfo.InvariantCulture, out parsedFloat))
                    {
                        return DBNull.Value;
                    }

                    return parsedFloat;
                }

                if (targetType == typeof(long))
                {
                    long parsedLong;
                    // Text such as 12 parses to 12, while a fraction like 3.5 or a value beyond
                    // the range of long fails Integer parsing and becomes DBNull.
                    string intText = Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
                    if (!long.TryParse(intText, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsedLong))
                    {
                        return DBNull.Value;
                    }

                    return parsedLong;
                }

                if (targetType == typeof(byte[]))
                {
                    // Values that are not already byte arrays make this cast throw, which ends the
                    // fill without adding the table.
                    return (byte[])value;
                }

                // Provider field types not handled above are converted by Convert.ChangeType with
                // the invariant culture.
                return Convert.ChangeType(value, targetType, CultureInfo.InvariantCulture);
            }

            private static string NormalizeFlexibleNumberText(string value)
            {
                // Spaces and non-breaking spaces used as group separators are dropped, so 1 234,5
                // becomes 1234,5 before the separator checks.
                string text = (value ?? string.Empty).Trim().Replace("\u00A0", string.Empty).Replace(" ", string.Empty);

                int lastComma = text.LastIndexOf(',');
                int lastDot = text.LastIndexOf('.');

                if (lastComma >= 0 && lastDot >= 0)
                {
                    // When both marks appear, the rightmost one is taken as the decimal mark:
                    // 1.234,5 becomes 1234.5 and 1,234.5 becomes 1234.5.
                    if (lastComma > lastDot)
                    {
                        return text.Replace(".", string.Empty).Replace(',', '.');
                    }

                    return text.Replace(",", string.Empty);
                }

                if (lastComma >= 0)
                {
                    // A comma on its own is always read as the decimal mark, so 3,5 becomes 3.5
                    // and 1,234 becomes 1.234.
                    return text.Replace(',', '.');
                }

                // Text with only dots, or with no separator, is returned as it is after trimming.
                return text;
            }

            private static string MakeUniqueColumnName(DataTable table, string preferredName)
            {
                // A free name is kept as it is.
                if (!table.Columns.Contains(preferredName))
                {
                    return preferredName;
                }

                // Suffixes start at 2, so repeated Name columns become Name2, then Name3, until a
                // name is free.
                int suffix = 2;
                string candidate;
                do
                {
                    candidate = preferredName + suffix.ToString(CultureInfo.InvariantCulture);
                    suffix++;
                }
                while (table.Columns.Contains(candidate));

                return candidate;
            }
        }
    }
}
