/*
 * Runs SQL against the database named by the ConnectionString entry of the configuration, building
 * connections, commands, parameters and adapters through the provider factory that entry names.
 * Each public method opens its own connection with Open, builds its command with Command, runs it
 * and disposes the connection before returning, so no connection outlives a call. Table names,
 * column lists, SET clauses and conditions are joined into the SQL text, with Where and KeyWhere
 * supplying the filter; only values passed as SqlParameter objects travel as parameters.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace HE.DBUtility
{
    /// <summary>
    /// 数据库访问帮助类：连接串与提供程序取自配置文件connectionStrings中名为ConnectionString的项
    /// </summary>
    public static class HESqlHelper
    {
        /// <summary>
        /// Read from configuration on every access, so the provider and connection string are
        /// looked up again for each connection and adapter.
        /// </summary>
        static ConnectionStringSettings Settings
        {
            get { return ConfigurationManager.ConnectionStrings["ConnectionString"]; }
        }

        static DbProviderFactory Factory
        {
            // The provider's invariant name from the entry selects the factory; a name that is not
            // registered makes GetFactory throw.
            get { return DbProviderFactories.GetFactory(Settings.ProviderName); }
        }

        /// <summary>
        /// Returns an already opened connection that the caller owns and must dispose; every caller
        /// here wraps it in a using block.
        /// </summary>
        static DbConnection Open()
        {
            DbConnection conn = Factory.CreateConnection();
            conn.ConnectionString = Settings.ConnectionString;
            conn.Open();
            return conn;
        }

        /// <summary>
        /// Only the name and value of each SqlParameter are copied into a parameter of the
        /// configured provider, so any type, size or direction set on it is not carried over. A
        /// null array is treated as empty.
        /// </summary>
        static DbCommand Command(DbConnection conn, string sql, params SqlParameter[] parameters)
        {
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            foreach (SqlParameter sp in parameters ?? new SqlParameter[0])
            {
                DbParameter p = cmd.CreateParameter();
                p.ParameterName = sp.ParameterName;
                // A null value becomes DBNull.Value so the parameter is sent as SQL NULL.
                p.Value = sp.Value ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        //条件为空时不加WHERE
        static string Where(string strWhere)
        {
            // For example "userID=5" yields " WHERE userID=5"; the leading space lets it follow
            // the table name directly.
            return string.IsNullOrEmpty(strWhere) ? "" : " WHERE " + strWhere;
        }

        //主键在primaryKeyIns列表中，且满足strWhere
        static string KeyWhere(string strWhere, string pk, string primaryKeyIns)
        {
            // With pk "bugID", primaryKeyIns "3,5" and strWhere "bugStatu=2" this gives " WHERE
            // bugID IN (3,5) AND (bugStatu=2)"; the parentheses keep an OR in strWhere from
            // widening the key filter.
            return string.Format(" WHERE {0} IN ({1})", pk, primaryKeyIns) + (string.IsNullOrEmpty(strWhere) ? "" : " AND (" + strWhere + ")");
        }

        /// <summary>
        /// Returns the first column of the first row, or null when the query returns no rows.
        /// </summary>
        static object Scalar(string sql)
        {
            using (DbConnection conn = Open())
            {
                return Command(conn, sql).ExecuteScalar();
            }
        }

        public static object Max(string table, string column, string strWhere)
        {
            // MAX over no matching rows still returns one NULL row, so the caller gets
            // DBNull.Value rather than null.
            return Scalar(string.Format("SELECT MAX({0}) FROM {1}", column, table) + Where(strWhere));
        }

        public static int Count(string table, string strWhere)
        {
            // COUNT(*) always returns exactly one row, so the value converted here is never null.
            return Convert.ToInt32(Scalar("SELECT COUNT(*) FROM " + table + Where(strWhere)));
        }

        public static int Execute(string sql, params SqlParameter[] parameters)
        {
            using (DbConnection conn = Open())
            {
                return Command(conn, sql, parameters).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 在一个事务中执行多条语句：全部成功则提交，任一失败则全部回滚
        /// </summary>
        public static int Executes(List<string> listSql)
        {
            // If any statement throws, the transaction is disposed without Commit and therefore
            // rolled back, so none of the earlier statements stay applied.
            using (DbConnection conn = Open())
            using (DbTransaction tran = conn.BeginTransaction())
            {
                int rows = 0;
                foreach (string sql in listSql)
                {
                    DbCommand cmd = Command(conn, sql);
                    // Each command must be enlisted in the open transaction; SqlClient rejects a
                    // command on a connection with a pending local transaction when its
                    // Transaction is not set.
                    cmd.Transaction = tran;
                    // Adds up each statement's count; statements touching 3 and 1 rows return 4.
                    rows += cmd.ExecuteNonQuery();
                }
                // Commit is reached only after every statement succeeded; an empty list commits an
                // empty transaction and returns 0.
                tran.Commit();
                return rows;
            }
        }

        public static int Updates(string table, string sets, string strWhere)
        {
            return Execute(string.Format("UPDATE {0} SET {1}", table, sets) + Where(strWhere));
        }

        public static int Updates(string table, string sets, string strWhere, string pk, string primaryKeyIns)
        {
            // Limited to the listed keys and, when given, to strWhere as well; sets is a ready SET
            // list such as "userRole=4".
            return Execute(string.Format("UPDATE {0} SET {1}", table, sets) + KeyWhere(strWhere, pk, primaryKeyIns));
        }

        public static int Deletes(string table, string strWhere)
        {
            // An empty strWhere leaves no WHERE clause, so every row of the table is deleted.
            return Execute("DELETE FROM " + table + Where(strWhere));
        }

        public static int Deletes(string table, string strWhere, string pk, string primaryKeyIns)
        {
            return Execute("DELETE FROM " + table + KeyWhere(strWhere, pk, primaryKeyIns));
        }

        public static DataTable Query(string sql, params SqlParameter[] parameters)
        {
            using (DbConnection conn = Open())
            {
                DbDataAdapter adapter = Factory.CreateDataAdapter();
                adapter.SelectCommand = Command(conn, sql, parameters);
                DataTable dt = new DataTable();
                // Fill takes its columns from the result set, so the DataTable holds whatever
                // columns the SQL selects.
                adapter.Fill(dt);
                return dt;
            }
        }

        public static DataTable GetData(string columns, string table, string strWhere, string orderBy)
        {
            // orderBy is required, since ORDER BY is appended whatever its value.
            return Query(string.Format("SELECT {0} FROM {1}", columns, table) + Where(strWhere) + " ORDER BY " + orderBy);
        }

        /// <summary>
        /// 分页查询：第一个表为第pageNum页（从1起）的数据，第二个表为总记录数
        /// </summary>
        public static DataSet GetPageData(int pageSize, int pageNum, string columns, string table, string pk, string strWhere, string orderBy)
        {
            // pageNum below 1 counts as 1; with pageSize 10 and pageNum 3 the offset is 20, so
            // rows 21 to 30 are returned.
            SqlParameter offset = new SqlParameter("@offset", (Math.Max(pageNum, 1) - 1) * pageSize);
            SqlParameter size = new SqlParameter("@size", pageSize);
            DataSet ds = new DataSet();
            ds.Tables.Add(Query(string.Format("SELECT {0} FROM {1}", columns, table) + Where(strWhere)
                + " ORDER BY " + orderBy + " OFFSET @offset ROWS FETCH NEXT @size ROWS ONLY", offset, size));
            // The count uses the same filter without paging, so the second table holds a single
            // row whose total column counts every matching row.
            ds.Tables.Add(Query("SELECT COUNT(*) AS total FROM " + table + Where(strWhere)));
            return ds;
        }
    }
}
