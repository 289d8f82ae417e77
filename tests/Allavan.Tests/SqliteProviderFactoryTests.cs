using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using Allavan.SqliteProvider;
using Xunit;

namespace Allavan.Tests
{
    public class SqliteProviderFactoryTests
    {
        private static readonly SqliteProviderFactory Factory = SqliteProviderFactory.Instance;

        private static DbConnection OpenMemoryConnection()
        {
            DbConnection connection = Factory.CreateConnection();
            connection.ConnectionString = "Data Source=:memory:";
            connection.Open();
            return connection;
        }

        private static DbCommand Command(DbConnection connection, string sql, params object[] values)
        {
            DbCommand command = Factory.CreateCommand();
            command.Connection = connection;
            command.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                DbParameter parameter = Factory.CreateParameter();
                parameter.ParameterName = "$p" + i;
                parameter.Value = values[i];
                command.Parameters.Add(parameter);
            }

            return command;
        }

        private static void Execute(DbConnection connection, string sql, params object[] values)
        {
            using (DbCommand command = Command(connection, sql, values))
            {
                command.ExecuteNonQuery();
            }
        }

        private static DataTable Fill(DbCommand selectCommand, out int added)
        {
            DbDataAdapter adapter = Factory.CreateDataAdapter();
            adapter.SelectCommand = selectCommand;
            DataSet dataSet = new DataSet();
            added = adapter.Fill(dataSet);
            return dataSet.Tables[0];
        }

        [Fact]
        public void ConnectionCommandAndParameterWorkTogether()
        {
            using (DbConnection connection = OpenMemoryConnection())
            {
                Execute(connection, "CREATE TABLE item(name TEXT)");
                Execute(connection, "INSERT INTO item VALUES ($p0)", "widget");
                using (DbCommand select = Command(connection, "SELECT name FROM item"))
                {
                    Assert.Equal("widget", select.ExecuteScalar());
                }
            }

            DbConnectionStringBuilder builder = Factory.CreateConnectionStringBuilder();
            builder["Data Source"] = ":memory:";
            using (DbConnection connection = Factory.CreateConnection())
            {
                connection.ConnectionString = builder.ConnectionString;
                connection.Open();
                Assert.Equal(ConnectionState.Open, connection.State);
            }
        }

        [Fact]
        public void FillGivesTypedColumnsFromDeclaredTypes()
        {
            using (DbConnection connection = OpenMemoryConnection())
            {
                Execute(connection, "CREATE TABLE item(b BOOLEAN, d DATETIME, m DECIMAL, i INTEGER, r REAL, f FLOAT, blob BLOB, t TEXT, u)");
                Execute(connection, "INSERT INTO item VALUES ($p0, $p1, $p2, $p3, $p4, $p5, $p6, $p7, $p8)",
                    1, "2020-01-02", "2.5", 42, 1.25, 0.5, new byte[] { 1, 2 }, "hi", 7);

                Type providerType;
                using (DbCommand probe = Command(connection, "SELECT u FROM item"))
                using (DbDataReader reader = probe.ExecuteReader())
                {
                    providerType = reader.GetFieldType(0);
                }

                int added;
                DataTable table = Fill(Command(connection, "SELECT * FROM item"), out added);

                Assert.Equal(1, added);
                Assert.Equal(
                    new[] { typeof(bool), typeof(DateTime), typeof(decimal), typeof(long), typeof(double), typeof(float), typeof(byte[]), typeof(string), providerType },
                    table.Columns.Cast<DataColumn>().Select(c => c.DataType));
                Assert.Equal(
                    new object[] { true, new DateTime(2020, 1, 2), 2.5m, 42L, 1.25, 0.5f, new byte[] { 1, 2 }, "hi", 7L },
                    table.Rows[0].ItemArray);
            }
        }

        [Fact]
        public void FillConvertsTextByTheColumnRules()
        {
            using (DbConnection connection = OpenMemoryConnection())
            {
                Execute(connection, "CREATE TABLE item(n INTEGER, b BOOLEAN, m DECIMAL, i INTEGER, d DATETIME)");
                Execute(connection, "INSERT INTO item VALUES (1, 'True', '1.234,5', '12', '2020-01-02')");
                Execute(connection, "INSERT INTO item VALUES (2, 'false', '1,234.56', 'abc', '')");
                Execute(connection, "INSERT INTO item VALUES (3, 0, 'bad', NULL, '  ')");
                Execute(connection, "INSERT INTO item VALUES (4, 1, NULL, NULL, NULL)");

                int added;
                DataTable table = Fill(Command(connection, "SELECT b, m, i, d FROM item ORDER BY n"), out added);

                Assert.Equal(4, added);
                Assert.Equal(new object[] { true, 1234.5m, 12L, new DateTime(2020, 1, 2) }, table.Rows[0].ItemArray);
                Assert.Equal(new object[] { false, 1234.56m, DBNull.Value, DBNull.Value }, table.Rows[1].ItemArray);
                Assert.Equal(new object[] { false, DBNull.Value, DBNull.Value, DBNull.Value }, table.Rows[2].ItemArray);
                Assert.Equal(true, table.Rows[3]["b"]);
            }
        }

        [Fact]
        public void DuplicateColumnNamesGetSuffixesRegardlessOfCase()
        {
            using (DbConnection connection = OpenMemoryConnection())
            {
                Execute(connection, "CREATE TABLE item(id INTEGER)");
                int added;
                DataTable table = Fill(Command(connection, "SELECT id, id, ID FROM item"), out added);

                Assert.Equal(new[] { "id", "id2", "id3" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            }
        }

        [Fact]
        public void FillPagesBySkippingAndLimitingRows()
        {
            using (DbConnection connection = OpenMemoryConnection())
            {
                Execute(connection, "CREATE TABLE item(n INTEGER)");
                Execute(connection, "INSERT INTO item VALUES (1), (2), (3), (4), (5)");
                DbDataAdapter adapter = Factory.CreateDataAdapter();
                adapter.SelectCommand = Command(connection, "SELECT n FROM item ORDER BY n");

                DataSet dataSet = new DataSet();
                Assert.Equal(2, adapter.Fill(dataSet, 1, 2, "Page"));
                Assert.Equal(3, adapter.Fill(dataSet, 2, 0, "Rest"));

                Assert.Equal(new object[] { 2L, 3L }, dataSet.Tables["Page"].Rows.Cast<DataRow>().Select(r => r[0]));
                Assert.Equal(new object[] { 3L, 4L, 5L }, dataSet.Tables["Rest"].Rows.Cast<DataRow>().Select(r => r[0]));

                // Filling the same name again refreshes that table.
                Assert.Equal(1, adapter.Fill(dataSet, 4, 0, "Page"));
                Assert.Equal(new[] { "Rest", "Page" }, dataSet.Tables.Cast<DataTable>().Select(t => t.TableName));
                Assert.Equal(new object[] { 5L }, dataSet.Tables["Page"].Rows.Cast<DataRow>().Select(r => r[0]));
            }
        }

        [Fact]
        public void FillOpensAndClosesOnlyAClosedConnection()
        {
            using (DbConnection closed = Factory.CreateConnection())
            {
                closed.ConnectionString = "Data Source=:memory:";
                int added;
                Fill(Command(closed, "SELECT 1 AS x"), out added);

                Assert.Equal(1, added);
                Assert.Equal(ConnectionState.Closed, closed.State);
            }

            using (DbConnection open = OpenMemoryConnection())
            {
                int added;
                Fill(Command(open, "SELECT 1 AS x"), out added);

                Assert.Equal(ConnectionState.Open, open.State);
            }
        }

        [Fact]
        public void FillFailuresLeaveTheDataSetWithoutATable()
        {
            DbDataAdapter adapter = Factory.CreateDataAdapter();
            adapter.SelectCommand = Factory.CreateCommand();
            adapter.SelectCommand.CommandText = "SELECT 1";
            Assert.Throws<InvalidOperationException>(() => adapter.Fill(new DataSet()));

            using (DbConnection connection = OpenMemoryConnection())
            {
                Execute(connection, "CREATE TABLE item(n INTEGER, data BLOB)");
                Execute(connection, "INSERT INTO item VALUES (1, $p0), (2, 'text')", new byte[] { 1 });
                adapter.SelectCommand = Command(connection, "SELECT data FROM item ORDER BY n");

                DataSet dataSet = new DataSet();
                Assert.Throws<InvalidCastException>(() => adapter.Fill(dataSet));
                Assert.Empty(dataSet.Tables);
            }
        }
    }
}
