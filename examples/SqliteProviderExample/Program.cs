using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using Allavan.SqliteProvider;

namespace SqliteProviderExample
{
    /// <summary>
    /// Usage: SqliteProviderExample &lt;connection string&gt; &lt;sql&gt;. Statements before the final
    /// SELECT run first, so one call can create, insert and select.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: SqliteProviderExample <connection string> <sql>");
                return 2;
            }

            SqliteProviderFactory factory = SqliteProviderFactory.Instance;
            using (DbConnection connection = factory.CreateConnection())
            using (DbCommand command = factory.CreateCommand())
            {
                connection.ConnectionString = args[0];
                command.Connection = connection;
                command.CommandText = args[1];

                DbDataAdapter adapter = factory.CreateDataAdapter();
                adapter.SelectCommand = command;

                DataSet dataSet = new DataSet();
                int rows = adapter.Fill(dataSet);

                DataTable table = dataSet.Tables[0];
                Console.WriteLine(string.Join(" | ", table.Columns.Cast<DataColumn>()
                    .Select(column => column.ColumnName + ":" + column.DataType.Name)));

                foreach (DataRow row in table.Rows)
                {
                    Console.WriteLine(string.Join(" | ", row.ItemArray
                        .Select(cell => Convert.ToString(cell, CultureInfo.InvariantCulture))));
                }

                Console.WriteLine("rows: " + rows.ToString(CultureInfo.InvariantCulture));
            }

            return 0;
        }
    }
}
