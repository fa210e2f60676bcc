/*
 * Reads and writes bug types, pairs of bugTypeID and bugTypeName, in tblBugType, with HESqlHelper
 * running every statement. Static strings give the table, the key column, the column list for each
 * read and the default order bugTypeID DESC that getOrder uses when no order is given. Add takes
 * the next key from GetMaxId inside addLock and writes it back into the model before inserting.
 * Single-row reads, updates and deletes bind parameters; Exists, Count, Updates, Deletes and the
 * list methods accept raw where, set and order text from the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using HE.DBUtility;//Please add references
namespace Velsavex.BTS.DAL
{
	/// <summary>
	/// 数据访问类:tblBugType
	/// </summary>
	public class tblBugType
	{
		private static readonly string table="tblBugType";
        private static readonly string pk="bugTypeID";
		/// <summary>
		/// Add inserts by position, so this order must match its VALUES placeholders; GetModel
		/// selects the same list.
		/// </summary>
		private static readonly string allColumns="bugTypeID,bugTypeName";
        private static readonly string dataColumns="bugTypeID,bugTypeName";
        private static readonly string pageColumns="bugTypeID,bugTypeName";    
        private static readonly string orderColumns="bugTypeID,bugTypeName";      
        /// <summary>
        /// Leading space included; used whenever getOrder receives null or empty text.
        /// </summary>
        private static readonly string orderby=" bugTypeID DESC";    	
        /// <summary>
        /// Static, so every instance in the process locks on this same object.
        /// </summary>
        private static readonly object addLock = new object();//取最大主键与插入须在同一锁内，以免并发新增得到相同主键
		public tblBugType()
		{}
        
        private string getOrder(string orderBy)
        {
            // Null or empty falls back to " bugTypeID DESC"; other text is used verbatim.
            return string.IsNullOrEmpty(orderBy)? orderby: orderBy;
        }
        /// <summary>
        /// 获取表的最大ID值
        /// </summary>
        /// <returns></returns>
        public int GetMaxId()
        {
            object obj = HESqlHelper.Max(table,pk,"1=1");
            // An empty table returns DBNull and the first type gets key 1; if the highest
            // bugTypeID is 9, the next key is 10.
            return obj==DBNull.Value ? 1 : Convert.ToInt32(obj)+1;
        }

        /// <summary>
        /// 获取table中bugTypeID=@bugTypeID的表的最大sort值
        /// </summary>
        /// <returns></returns>
        public int GetMaxSort(int bugTypeID)
        {
            // Because the filter is on the key itself, passing 2 yields 3 when type 2 exists and 1
            // when it does not.
            object obj = HESqlHelper.Max(table,pk,string.Format("bugTypeID='{0}'",bugTypeID));
            return obj==DBNull.Value ? 1 : Convert.ToInt32(obj)+1;
        }
                

		/// <summary>
		/// 是否存在该记录
		/// </summary>
        public bool Exist(int bugTypeID)
		{
            // The int goes into quoted condition text, e.g. bugTypeID='2'; any count above zero
            // means the type exists.
            return HESqlHelper.Count(table, string.Format("{0}='{1}'", pk,bugTypeID)) > 0;
		}
        /// <summary>
        /// 检查是否有相同值
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        public bool Exists(string strWhere)
		{
            // strWhere is raw SQL text that the caller writes and quotes.
            return HESqlHelper.Count(table, strWhere) > 0;
		}
        /// <summary>
        /// 统计记录数
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        public int Count(string strWhere)
        {
            return HESqlHelper.Count(table, strWhere);
        }        
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Velsavex.BTS.Model.tblBugType model)
		{		
            // Reading the maximum and inserting share one lock, so concurrent Add calls in this
            // process receive different keys.
            lock (addLock)
            {
                StringBuilder strSql=new StringBuilder();
                // Any key set by the caller is replaced; the inserted key can be read from
                // model.bugTypeID afterwards.
                model.bugTypeID = GetMaxId();//主键要求手动生成
                strSql.Append(string.Format("INSERT INTO {0}(",table));
                strSql.Append(allColumns);
                strSql.Append(") VALUES (");
                strSql.Append("@bugTypeID,@bugTypeName)");

                SqlParameter[] parameters = {
						new SqlParameter("@bugTypeID", SqlDbType.Int,4),
						new SqlParameter("@bugTypeName", SqlDbType.NVarChar,64)};

				parameters[0].Value = model.bugTypeID;
				parameters[1].Value = model.bugTypeName;

				// Executed inside the lock; the value returned is HESqlHelper.Execute's result.
				return HESqlHelper.Execute(strSql.ToString(),parameters);
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(Velsavex.BTS.Model.tblBugType model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append(string.Format("UPDATE {0} SET ",table));
			// Only the name changes; bugTypeID is used solely to find the row.
			strSql.Append("bugTypeName=@bugTypeName");
			strSql.Append(" WHERE bugTypeID=@bugTypeID");

			SqlParameter[] parameters = {
					new SqlParameter("@bugTypeID", SqlDbType.Int,4),
					new SqlParameter("@bugTypeName", SqlDbType.NVarChar,64)};
			parameters[0].Value = model.bugTypeID;
			parameters[1].Value = model.bugTypeName;

			return HESqlHelper.Execute(strSql.ToString(),parameters);
		}
        /// <summary>
        /// 执行批量操作(可传入bugTypeID值)
        /// </summary>
        public int Updates(string sets, string strWhere)
        {
            // Raw SET and WHERE text are passed through with only the table name added.
            return HESqlHelper.Updates(table, sets, strWhere);
        }
        /// <summary>
        /// 执行批量操作(可传入除bugTypeID外唯一约束的值)构成联合主键
        /// </summary>
        public int Updates(string sets, string strWhere, string primaryKeyIns)
        {
            // HESqlHelper also receives the key column name and primaryKeyIns to combine with
            // strWhere.
            return HESqlHelper.Updates(table, sets, strWhere, pk, primaryKeyIns);
        }
        /// <summary>
        /// 批量更新代码集数据
        /// </summary>
        /// <param name="listModel"></param>
        /// <returns></returns>
        public int Updates(List<Velsavex.BTS.Model.tblBugType> listModel, string strWhere)
        {
            // An empty filter becomes 1=1 so that the AND after the key test still parses.
            strWhere = string.IsNullOrEmpty(strWhere) ? "1=1" : strWhere;
            List<string> listStrSql = new List<string>();
            foreach (Velsavex.BTS.Model.tblBugType model in listModel)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(string.Format("UPDATE {0} SET ", table));
                // Null becomes an empty name and each single quote is doubled before the value is
                // embedded as a literal.
                strSql.Append("bugTypeName='" + (model.bugTypeName ?? "").Replace("'", "''") + "'");
                // Limits each statement to the model's key plus the shared filter, e.g. WHERE
                // bugTypeID='4' AND 1=1.
                strSql.Append(string.Format(" WHERE {0}='{1}' AND {2}", pk, model.bugTypeID, strWhere));
                listStrSql.Add(strSql.ToString());
            }
            // Every statement built above goes to Executes as one list; an empty input list sends
            // none.
            return HESqlHelper.Executes(listStrSql);
        }

		/// <summary>
		/// 根据bugTypeID删除一条数据
		/// </summary>
        public int Delete(int bugTypeID)
        {
			StringBuilder strSql=new StringBuilder();
            strSql.Append(string.Format("DELETE FROM {0} ", table));
            // The key is bound as an Int parameter whose name is built from pk.
            strSql.Append(string.Format(" WHERE {0}=@{0}", pk));
			SqlParameter[] parameters = {
					new SqlParameter("@"+pk, SqlDbType.Int,4)			};
			parameters[0].Value = bugTypeID;
			return HESqlHelper.Execute(strSql.ToString(),parameters);
        }
        /// <summary>
        /// 执行批量操作(可传入bugTypeID值)
        /// </summary>
        public int Deletes(string strWhere)
        {
            // strWhere reaches HESqlHelper unchanged.
            return HESqlHelper.Deletes(table, strWhere);
        }
        /// <summary>
        /// 执行批量操作(可传入除bugTypeID外唯一约束的值)构成联合主键
        /// </summary>
		/// <param name="strWhere">根据必须查询条件确认，不为空时按条件删除指定的bugTypeID</param>
		/// <param name="primaryKeyIns">除bugTypeID外构成唯一键的列名,必须要有值</param>
        public int Deletes(string strWhere, string primaryKeyIns)
        {
            return HESqlHelper.Deletes(table, strWhere, pk, primaryKeyIns);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public Velsavex.BTS.Model.tblBugType GetModel(int bugTypeID)
		{
			StringBuilder strSql=new StringBuilder();
            strSql.Append("SELECT "+allColumns);
			strSql.Append(" FROM ");
            strSql.Append(table);
            strSql.Append(string.Format(" WHERE {0}=@{0}",pk));
			SqlParameter[] parameters = {
					new SqlParameter("@"+pk, SqlDbType.Int,4)			};
			parameters[0].Value = bugTypeID;
			Velsavex.BTS.Model.tblBugType model=new Velsavex.BTS.Model.tblBugType();
			DataTable dt=HESqlHelper.Query(strSql.ToString(),parameters);
			// Set before the row check, so a type that is not found still comes back with the
			// requested ID and a null or default name.
			model.bugTypeID=bugTypeID;
			if(dt.Rows.Count>0)
			{
				// A NULL name in the table leaves bugTypeName at its initial value.
				if(dt.Rows[0]["bugTypeName"]!=DBNull.Value)
				{
					model.bugTypeName=Convert.ToString(dt.Rows[0]["bugTypeName"]);
				}
			}
			return model;
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetData(string strWhere, string orderBy)
        {
            // getOrder turns a null or empty orderBy into bugTypeID DESC.
            return HESqlHelper.GetData(dataColumns, table, strWhere, getOrder(orderBy));
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataSet GetPageData(int pageSize, int pageNum, string strWhere, string orderBy)
        {
            // Page size, page number, key column and resolved ordering go to HESqlHelper, which
            // returns the page as a DataSet.
            return HESqlHelper.GetPageData(pageSize, pageNum, pageColumns, table, pk, strWhere, getOrder(orderBy));
        }
        /// <summary>
        /// 获取前N条数据
        /// </summary>
        public DataTable GetOrderData(int topN, string strWhere, string orderBy)
        {
            // The column text becomes, for example, "Top 5 bugTypeID,bugTypeName", with topN
            // written into the SQL as a number.
            return HESqlHelper.GetData("Top " + topN + " " + orderColumns, table, strWhere, getOrder(orderBy));
        }
	}
}
