/*
 * Reads and writes bug levels, pairs of bugLevelID and bugLevelName, in tblBugLevel, with
 * HESqlHelper running every statement. Static strings give the table, the key column, the column
 * list for each read and the default order bugLevelID DESC that getOrder uses when no order is
 * given. Add takes the next key from GetMaxId inside addLock and writes it back into the model
 * before inserting. Single-row reads, updates and deletes bind parameters; Exists, Count, Updates,
 * Deletes and the list methods accept raw where, set and order text from the caller.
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
	/// 数据访问类:tblBugLevel
	/// </summary>
	public class tblBugLevel
	{
		private static readonly string table="tblBugLevel";
        private static readonly string pk="bugLevelID";
		/// <summary>
		/// Add inserts by position, so this order must match its VALUES placeholders; GetModel
		/// selects the same list.
		/// </summary>
		private static readonly string allColumns="bugLevelID,bugLevelName";
        private static readonly string dataColumns="bugLevelID,bugLevelName";
        private static readonly string pageColumns="bugLevelID,bugLevelName";    
        private static readonly string orderColumns="bugLevelID,bugLevelName";      
        /// <summary>
        /// Leading space included; used whenever getOrder receives null or empty text.
        /// </summary>
        private static readonly string orderby=" bugLevelID DESC";    	
        /// <summary>
        /// Static, so all instances in the process share this one lock object.
        /// </summary>
        private static readonly object addLock = new object();//取最大主键与插入须在同一锁内，以免并发新增得到相同主键
		public tblBugLevel()
		{}
        
        private string getOrder(string orderBy)
        {
            // Null or empty falls back to " bugLevelID DESC"; anything else is used verbatim.
            return string.IsNullOrEmpty(orderBy)? orderby: orderBy;
        }
        /// <summary>
        /// 获取表的最大ID值
        /// </summary>
        /// <returns></returns>
        public int GetMaxId()
        {
            object obj = HESqlHelper.Max(table,pk,"1=1");
            // DBNull means the table is empty, so the first level gets key 1; with levels up to 4
            // present, the next key is 5.
            return obj==DBNull.Value ? 1 : Convert.ToInt32(obj)+1;
        }

        /// <summary>
        /// 获取table中bugLevelID=@bugLevelID的表的最大sort值
        /// </summary>
        /// <returns></returns>
        public int GetMaxSort(int bugLevelID)
        {
            // Because the filter is on the key itself, passing 3 yields 4 when level 3 exists and
            // 1 when it does not.
            object obj = HESqlHelper.Max(table,pk,string.Format("bugLevelID='{0}'",bugLevelID));
            return obj==DBNull.Value ? 1 : Convert.ToInt32(obj)+1;
        }
                

		/// <summary>
		/// 是否存在该记录
		/// </summary>
        public bool Exist(int bugLevelID)
		{
            // Writes the int into quoted condition text, e.g. bugLevelID='3', and reports whether
            // the count is above zero.
            return HESqlHelper.Count(table, string.Format("{0}='{1}'", pk,bugLevelID)) > 0;
		}
        /// <summary>
        /// 检查是否有相同值
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        public bool Exists(string strWhere)
		{
            // strWhere is raw SQL text, written and quoted by the caller.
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
		public int Add(Velsavex.BTS.Model.tblBugLevel model)
		{		
            // The maximum is read and the row inserted under one lock, so two Add calls in this
            // process cannot both read the same maximum.
            lock (addLock)
            {
                StringBuilder strSql=new StringBuilder();
                // Overwrites any key the caller supplied; afterwards model.bugLevelID holds the
                // inserted key.
                model.bugLevelID = GetMaxId();//主键要求手动生成
                strSql.Append(string.Format("INSERT INTO {0}(",table));
                strSql.Append(allColumns);
                strSql.Append(") VALUES (");
                strSql.Append("@bugLevelID,@bugLevelName)");

                SqlParameter[] parameters = {
						new SqlParameter("@bugLevelID", SqlDbType.Int,4),
						new SqlParameter("@bugLevelName", SqlDbType.NVarChar,64)};

				parameters[0].Value = model.bugLevelID;
				parameters[1].Value = model.bugLevelName;

				// Runs inside the lock; returns HESqlHelper.Execute's result as is.
				return HESqlHelper.Execute(strSql.ToString(),parameters);
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(Velsavex.BTS.Model.tblBugLevel model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append(string.Format("UPDATE {0} SET ",table));
			// Only the name is written; the key appears only in the WHERE clause and is never
			// changed.
			strSql.Append("bugLevelName=@bugLevelName");
			strSql.Append(" WHERE bugLevelID=@bugLevelID");

			SqlParameter[] parameters = {
					new SqlParameter("@bugLevelID", SqlDbType.Int,4),
					new SqlParameter("@bugLevelName", SqlDbType.NVarChar,64)};
			parameters[0].Value = model.bugLevelID;
			parameters[1].Value = model.bugLevelName;

			return HESqlHelper.Execute(strSql.ToString(),parameters);
		}
        /// <summary>
        /// 执行批量操作(可传入bugLevelID值)
        /// </summary>
        public int Updates(string sets, string strWhere)
        {
            // sets and strWhere are raw SQL fragments passed through with only the table name
            // added.
            return HESqlHelper.Updates(table, sets, strWhere);
        }
        /// <summary>
        /// 执行批量操作(可传入除bugLevelID外唯一约束的值)构成联合主键
        /// </summary>
        public int Updates(string sets, string strWhere, string primaryKeyIns)
        {
            // Adds the key column name and primaryKeyIns for HESqlHelper to combine with strWhere.
            return HESqlHelper.Updates(table, sets, strWhere, pk, primaryKeyIns);
        }
        /// <summary>
        /// 批量更新代码集数据
        /// </summary>
        /// <param name="listModel"></param>
        /// <returns></returns>
        public int Updates(List<Velsavex.BTS.Model.tblBugLevel> listModel, string strWhere)
        {
            // Replaces an empty filter with 1=1 so that the AND after the key test remains valid.
            strWhere = string.IsNullOrEmpty(strWhere) ? "1=1" : strWhere;
            List<string> listStrSql = new List<string>();
            foreach (Velsavex.BTS.Model.tblBugLevel model in listModel)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(string.Format("UPDATE {0} SET ", table));
                // A null name becomes empty and single quotes are doubled, so a name like Won't
                // fix is written as 'Won''t fix'.
                strSql.Append("bugLevelName='" + (model.bugLevelName ?? "").Replace("'", "''") + "'");
                // Each statement is limited to the model's own key plus the shared filter, e.g.
                // WHERE bugLevelID='2' AND 1=1 when no filter is given.
                strSql.Append(string.Format(" WHERE {0}='{1}' AND {2}", pk, model.bugLevelID, strWhere));
                listStrSql.Add(strSql.ToString());
            }
            // One statement per model goes to Executes in a single list; an empty list produces
            // none.
            return HESqlHelper.Executes(listStrSql);
        }

		/// <summary>
		/// 根据bugLevelID删除一条数据
		/// </summary>
        public int Delete(int bugLevelID)
        {
			StringBuilder strSql=new StringBuilder();
            strSql.Append(string.Format("DELETE FROM {0} ", table));
            // The key is bound as an Int parameter named after pk.
            strSql.Append(string.Format(" WHERE {0}=@{0}", pk));
			SqlParameter[] parameters = {
					new SqlParameter("@"+pk, SqlDbType.Int,4)			};
			parameters[0].Value = bugLevelID;
			return HESqlHelper.Execute(strSql.ToString(),parameters);
        }
        /// <summary>
        /// 执行批量操作(可传入bugLevelID值)
        /// </summary>
        public int Deletes(string strWhere)
        {
            // strWhere goes to HESqlHelper unchanged.
            return HESqlHelper.Deletes(table, strWhere);
        }
        /// <summary>
        /// 执行批量操作(可传入除bugLevelID外唯一约束的值)构成联合主键
        /// </summary>
		/// <param name="strWhere">根据必须查询条件确认，不为空时按条件删除指定的bugLevelID</param>
		/// <param name="primaryKeyIns">除bugLevelID外构成唯一键的列名,必须要有值</param>
        public int Deletes(string strWhere, string primaryKeyIns)
        {
            return HESqlHelper.Deletes(table, strWhere, pk, primaryKeyIns);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public Velsavex.BTS.Model.tblBugLevel GetModel(int bugLevelID)
		{
			StringBuilder strSql=new StringBuilder();
            strSql.Append("SELECT "+allColumns);
			strSql.Append(" FROM ");
            strSql.Append(table);
            strSql.Append(string.Format(" WHERE {0}=@{0}",pk));
			SqlParameter[] parameters = {
					new SqlParameter("@"+pk, SqlDbType.Int,4)			};
			parameters[0].Value = bugLevelID;
			Velsavex.BTS.Model.tblBugLevel model=new Velsavex.BTS.Model.tblBugLevel();
			DataTable dt=HESqlHelper.Query(strSql.ToString(),parameters);
			// Set before the row check, so an unknown ID still returns a model with that ID and a
			// null or default name.
			model.bugLevelID=bugLevelID;
			if(dt.Rows.Count>0)
			{
				// A NULL name leaves bugLevelName at its initial value.
				if(dt.Rows[0]["bugLevelName"]!=DBNull.Value)
				{
					model.bugLevelName=Convert.ToString(dt.Rows[0]["bugLevelName"]);
				}
			}
			return model;
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetData(string strWhere, string orderBy)
        {
            // A null or empty orderBy sorts by bugLevelID DESC through getOrder.
            return HESqlHelper.GetData(dataColumns, table, strWhere, getOrder(orderBy));
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataSet GetPageData(int pageSize, int pageNum, string strWhere, string orderBy)
        {
            // HESqlHelper builds the paged query from the page size, page number, key column and
            // resolved ordering.
            return HESqlHelper.GetPageData(pageSize, pageNum, pageColumns, table, pk, strWhere, getOrder(orderBy));
        }
        /// <summary>
        /// 获取前N条数据
        /// </summary>
        public DataTable GetOrderData(int topN, string strWhere, string orderBy)
        {
            // The column text becomes, for example, "Top 3 bugLevelID,bugLevelName", with topN
            // written into the SQL as a number.
            return HESqlHelper.GetData("Top " + topN + " " + orderColumns, table, strWhere, getOrder(orderBy));
        }
	}
}
