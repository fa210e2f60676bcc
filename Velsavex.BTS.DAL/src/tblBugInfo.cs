/*
 * Reads and writes bug records in tblBugInfo by building SQL text and handing it to HESqlHelper,
 * which runs every query. The static strings fix the table, the key column bugID, the column list
 * for each kind of read, and the default order bugID DESC that getOrder falls back to. New rows
 * get their key from GetMaxId, which Add calls inside addLock just before inserting, so keys are
 * the current maximum plus one rather than values issued by the database. Single-row methods bind
 * their values as parameters. Exists, Count, Updates, Deletes and the list methods take where, set
 * and order fragments from the caller as raw text.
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
	/// 数据访问类:tblBugInfo
	/// </summary>
	public class tblBugInfo
	{
		private static readonly string table="tblBugInfo";
        private static readonly string pk="bugID";
        /// <summary>
        /// Add inserts by position, so this column order must match the @-placeholder order in its
        /// VALUES clause; GetModel also selects this list.
        /// </summary>
        private static readonly string allColumns = "bugID,bugName,bugTypeID,bugLevelID,bugOriginator,bugPrincipal,bugProjID,bugStatu,bugDetail,bugReTime";
        /// <summary>
        /// Columns returned by GetData.
        /// </summary>
        private static readonly string dataColumns = "bugID,bugName,bugTypeID,bugLevelID,bugOriginator,bugPrincipal,bugProjID,bugStatu,bugDetail,bugReTime";
        /// <summary>
        /// Columns requested for each page by GetPageData.
        /// </summary>
        private static readonly string pageColumns = "bugID,bugName,bugTypeID,bugLevelID,bugOriginator,bugPrincipal,bugProjID,bugStatu,bugDetail,bugReTime";    
        /// <summary>
        /// Columns placed after TOP n in GetOrderData.
        /// </summary>
        private static readonly string orderColumns = "bugID,bugName,bugTypeID,bugLevelID,bugOriginator,bugPrincipal,bugProjID,bugStatu,bugDetail,bugReTime";      
        /// <summary>
        /// Default ordering, with a leading space, used by getOrder when the caller gives none and
        /// always used by GetDataFromView.
        /// </summary>
        private static readonly string orderby=" bugID DESC";    	
        /// <summary>
        /// Static, so every instance of this class in the process waits on the same lock object.
        /// </summary>
        private static readonly object addLock = new object();//取最大主键与插入须在同一锁内，以免并发新增得到相同主键
		public tblBugInfo()
		{}
        
        private string getOrder(string orderBy)
        {
            // Null or empty yields the default " bugID DESC"; any other text is passed through
            // unchanged as the ordering.
            return string.IsNullOrEmpty(orderBy)? orderby: orderBy;
        }
        /// <summary>
        /// 获取表的最大ID值
        /// </summary>
        /// <returns></returns>
        public int GetMaxId()
        {
            // A where of 1=1 makes the maximum span the whole table.
            object obj = HESqlHelper.Max(table,pk,"1=1");
            // An empty table gives DBNull, so the first key is 1; if the largest bugID is 41, the
            // next key is 42. Callers that insert with this value must hold addLock, as Add does.
            return obj==DBNull.Value ? 1 : Convert.ToInt32(obj)+1;
        }

        /// <summary>
        /// 获取table中bugID=@bugID的表的最大sort值
        /// </summary>
        /// <returns></returns>
        public int GetMaxSort(int bugID)
        {
            // The filter is on the key itself, so the maximum is the given bugID whenever that row
            // exists: passing 5 returns 6 if bug 5 is present and 1 if it is not.
            object obj = HESqlHelper.Max(table,pk,string.Format("bugID='{0}'",bugID));
            return obj==DBNull.Value ? 1 : Convert.ToInt32(obj)+1;
        }
                

		/// <summary>
		/// 是否存在该记录
		/// </summary>
        public bool Exist(int bugID)
		{
            // The int is written into the condition text in quotes, e.g. bugID='5'; true means at
            // least one matching row.
            return HESqlHelper.Count(table, string.Format("{0}='{1}'", pk,bugID)) > 0;
		}
        /// <summary>
        /// 检查是否有相同值
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        public bool Exists(string strWhere)
		{
            // strWhere is raw SQL condition text, so the caller writes and quotes it.
            return HESqlHelper.Count(table, strWhere) > 0;
		}
        /// <summary>
        /// 统计记录数
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        public int Count(string strWhere)
        {
            // Uses the same raw condition text as Exists and returns HESqlHelper's count
            // unchanged.
            return HESqlHelper.Count(table, strWhere);
        }        
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Velsavex.BTS.Model.tblBugInfo model)
		{		
            // Because the key lookup and the insert run under one lock, a second Add in this
            // process reads the maximum only after the first row has been written.
            lock (addLock)
            {
                StringBuilder strSql=new StringBuilder();
                // Any bugID the caller set is overwritten; after Add returns, model.bugID holds
                // the key that was inserted.
                model.bugID = GetMaxId();//主键要求手动生成
                strSql.Append(string.Format("INSERT INTO {0}(",table));
                strSql.Append(allColumns);
                strSql.Append(") VALUES (");
                // Placeholders follow the allColumns order.
                strSql.Append("@bugID,@bugName,@bugTypeID,@bugLevelID,@bugOriginator,@bugPrincipal,@bugProjID,@bugStatu,@bugDetail,@bugReTime)");

                // Sizes follow the column types: bugName up to 64 characters, bugDetail as Text
                // with no size, and bugReTime as SmallDateTime.
                SqlParameter[] parameters = {
						new SqlParameter("@bugID", SqlDbType.Int,4),
						new SqlParameter("@bugName", SqlDbType.NVarChar,64),
						new SqlParameter("@bugTypeID", SqlDbType.Int,4),
						new SqlParameter("@bugLevelID", SqlDbType.Int,4),
						new SqlParameter("@bugOriginator", SqlDbType.Int,4),
						new SqlParameter("@bugPrincipal", SqlDbType.Int,4),
						new SqlParameter("@bugProjID", SqlDbType.Int,4),
						new SqlParameter("@bugStatu", SqlDbType.Int,4),
						new SqlParameter("@bugDetail", SqlDbType.Text),
						new SqlParameter("@bugReTime", SqlDbType.SmallDateTime,4)};

				parameters[0].Value = model.bugID;
				parameters[1].Value = model.bugName;
				parameters[2].Value = model.bugTypeID;
				parameters[3].Value = model.bugLevelID;
				parameters[4].Value = model.bugOriginator;
				parameters[5].Value = model.bugPrincipal;
				parameters[6].Value = model.bugProjID;
				parameters[7].Value = model.bugStatu;
				parameters[8].Value = model.bugDetail;
				parameters[9].Value = model.bugReTime;

				// Runs while addLock is still held; the result is whatever HESqlHelper.Execute
				// returns.
				return HESqlHelper.Execute(strSql.ToString(),parameters);
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(Velsavex.BTS.Model.tblBugInfo model)
		{
			StringBuilder strSql=new StringBuilder();
			// Every non-key column is overwritten from the model, so fields the caller left at
			// their defaults are written too. bugID only selects the row and is never changed.
			strSql.Append(string.Format("UPDATE {0} SET ",table));
			strSql.Append("bugName=@bugName,");
			strSql.Append("bugTypeID=@bugTypeID,");
			strSql.Append("bugLevelID=@bugLevelID,");
			strSql.Append("bugOriginator=@bugOriginator,");
			strSql.Append("bugPrincipal=@bugPrincipal,");
			strSql.Append("bugProjID=@bugProjID,");
			strSql.Append("bugStatu=@bugStatu,");
			strSql.Append("bugDetail=@bugDetail,");
			strSql.Append("bugReTime=@bugReTime");
			strSql.Append(" WHERE bugID=@bugID");

			// Parameters bind by name, so the array order does not have to match the SET order.
			SqlParameter[] parameters = {
					new SqlParameter("@bugID", SqlDbType.Int,4),
					new SqlParameter("@bugName", SqlDbType.NVarChar,64),
					new SqlParameter("@bugTypeID", SqlDbType.Int,4),
					new SqlParameter("@bugLevelID", SqlDbType.Int,4),
					new SqlParameter("@bugOriginator", SqlDbType.Int,4),
					new SqlParameter("@bugPrincipal", SqlDbType.Int,4),
					new SqlParameter("@bugProjID", SqlDbType.Int,4),
					new SqlParameter("@bugStatu", SqlDbType.Int,4),
					new SqlParameter("@bugDetail", SqlDbType.Text),
					new SqlParameter("@bugReTime", SqlDbType.SmallDateTime,4)};
			parameters[0].Value = model.bugID;
			parameters[1].Value = model.bugName;
			parameters[2].Value = model.bugTypeID;
			parameters[3].Value = model.bugLevelID;
			parameters[4].Value = model.bugOriginator;
			parameters[5].Value = model.bugPrincipal;
			parameters[6].Value = model.bugProjID;
			parameters[7].Value = model.bugStatu;
			parameters[8].Value = model.bugDetail;
			parameters[9].Value = model.bugReTime;

			// If no row has model.bugID, the UPDATE matches nothing and no row is inserted.
			return HESqlHelper.Execute(strSql.ToString(),parameters);
		}
        /// <summary>
        /// 执行批量操作(可传入bugID值)
        /// </summary>
        public int Updates(string sets, string strWhere)
        {
            // sets is raw SET text such as bugStatu=2 and strWhere is raw condition text; both
            // reach HESqlHelper unchanged, with only the table name added.
            return HESqlHelper.Updates(table, sets, strWhere);
        }
        /// <summary>
        /// 执行批量操作(可传入除bugID外唯一约束的值)构成联合主键
        /// </summary>
        public int Updates(string sets, string strWhere, string primaryKeyIns)
        {
            // Also passes the key column name and primaryKeyIns to HESqlHelper, which decides how
            // they combine with strWhere.
            return HESqlHelper.Updates(table, sets, strWhere, pk, primaryKeyIns);
        }
        /// <summary>
        /// 批量更新代码集数据
        /// </summary>
        /// <param name="listModel"></param>
        /// <returns></returns>
        public int Updates(List<Velsavex.BTS.Model.tblBugInfo> listModel, string strWhere)
        {
            // An empty filter becomes 1=1 so that the AND appended after the key test below is
            // still valid SQL.
            strWhere = string.IsNullOrEmpty(strWhere) ? "1=1" : strWhere;
            List<string> listStrSql = new List<string>();
            // Builds one UPDATE statement per model; an empty list yields no statements.
            foreach (Velsavex.BTS.Model.tblBugInfo model in listModel)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(string.Format("UPDATE {0} SET ", table));
                // Text values are embedded as literals: null becomes empty and each single quote
                // is doubled, so O'Brien is written as 'O''Brien'.
                strSql.Append("bugName='" + (model.bugName ?? "").Replace("'", "''") + "',");
                // Integer fields are written inside quotes, e.g. bugTypeID='3', and SQL Server
                // converts them to the column type.
                strSql.Append("bugTypeID='" + model.bugTypeID + "',");
                strSql.Append("bugLevelID='" + model.bugLevelID + "',");
                strSql.Append("bugOriginator='" + model.bugOriginator + "',");
                strSql.Append("bugPrincipal='" + model.bugPrincipal + "',");
                strSql.Append("bugProjID='" + model.bugProjID + "',");
                strSql.Append("bugStatu='" + model.bugStatu + "',");
                strSql.Append("bugDetail='" + (model.bugDetail ?? "").Replace("'", "''") + "',");
                // bugReTime becomes text through string concatenation, so its format is whatever
                // its ToString produces in the running process.
                strSql.Append("bugReTime='" + model.bugReTime + "'");
                // Each statement touches only the row whose key matches the model and that also
                // satisfies the shared filter, e.g. WHERE bugID='7' AND bugStatu=1.
                strSql.Append(string.Format(" WHERE {0}='{1}' AND {2}", pk, model.bugID, strWhere));
                listStrSql.Add(strSql.ToString());
            }
            // All statements are passed to HESqlHelper.Executes together as one list.
            return HESqlHelper.Executes(listStrSql);
        }

		/// <summary>
		/// 根据bugID删除一条数据
		/// </summary>
        public int Delete(int bugID)
        {
			// Produces DELETE FROM tblBugInfo  WHERE bugID=@bugID, with the key bound as an Int
			// parameter.
			StringBuilder strSql=new StringBuilder();
            strSql.Append(string.Format("DELETE FROM {0} ", table));
            strSql.Append(string.Format(" WHERE {0}=@{0}", pk));
			SqlParameter[] parameters = {
					new SqlParameter("@"+pk, SqlDbType.Int,4)			};
			parameters[0].Value = bugID;
			return HESqlHelper.Execute(strSql.ToString(),parameters);
        }
        /// <summary>
        /// 执行批量操作(可传入bugID值)
        /// </summary>
        public int Deletes(string strWhere)
        {
            // strWhere is raw condition text handed straight to HESqlHelper.
            return HESqlHelper.Deletes(table, strWhere);
        }
        /// <summary>
        /// 执行批量操作(可传入除bugID外唯一约束的值)构成联合主键
        /// </summary>
		/// <param name="strWhere">根据必须查询条件确认，不为空时按条件删除指定的bugID</param>
		/// <param name="primaryKeyIns">除bugID外构成唯一键的列名,必须要有值</param>
        public int Deletes(string strWhere, string primaryKeyIns)
        {
            // Passes the key column name together with primaryKeyIns, so HESqlHelper can match
            // rows on more than bugID.
            return HESqlHelper.Deletes(table, strWhere, pk, primaryKeyIns);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public Velsavex.BTS.Model.tblBugInfo GetModel(int bugID)
		{
			StringBuilder strSql=new StringBuilder();
            // Selects the allColumns list for one key, bound through an Int parameter.
            strSql.Append("SELECT "+allColumns);
			strSql.Append(" FROM ");
            strSql.Append(table);
            strSql.Append(string.Format(" WHERE {0}=@{0}",pk));
			SqlParameter[] parameters = {
					new SqlParameter("@"+pk, SqlDbType.Int,4)			};
			parameters[0].Value = bugID;
			Velsavex.BTS.Model.tblBugInfo model=new Velsavex.BTS.Model.tblBugInfo();
			DataTable dt=HESqlHelper.Query(strSql.ToString(),parameters);
			// The key is set before the row check, so a missing row still returns a model that
			// carries the requested bugID and default values elsewhere. Use Exist to tell the two
			// cases apart.
			model.bugID=bugID;
			// Only the first row of the result is read.
			if(dt.Rows.Count>0)
			{
				// Each column is copied only when it is not DBNull, so a NULL in the database
				// leaves that model property at its initial value.
				if(dt.Rows[0]["bugName"]!=DBNull.Value)
				{
					model.bugName=Convert.ToString(dt.Rows[0]["bugName"]);
				}
				if(dt.Rows[0]["bugTypeID"]!=DBNull.Value)
				{
					model.bugTypeID=Convert.ToInt32(dt.Rows[0]["bugTypeID"]);
				}
				if(dt.Rows[0]["bugLevelID"]!=DBNull.Value)
				{
					model.bugLevelID=Convert.ToInt32(dt.Rows[0]["bugLevelID"]);
				}
				if(dt.Rows[0]["bugOriginator"]!=DBNull.Value)
				{
					model.bugOriginator=Convert.ToInt32(dt.Rows[0]["bugOriginator"]);
				}
				if(dt.Rows[0]["bugPrincipal"]!=DBNull.Value)
				{
					model.bugPrincipal=Convert.ToInt32(dt.Rows[0]["bugPrincipal"]);
				}
				if(dt.Rows[0]["bugProjID"]!=DBNull.Value)
				{
					model.bugProjID=Convert.ToInt32(dt.Rows[0]["bugProjID"]);
				}
				if(dt.Rows[0]["bugStatu"]!=DBNull.Value)
				{
					model.bugStatu=Convert.ToInt32(dt.Rows[0]["bugStatu"]);
				}
				if(dt.Rows[0]["bugDetail"]!=DBNull.Value)
				{
					model.bugDetail=Convert.ToString(dt.Rows[0]["bugDetail"]);
				}
				if(dt.Rows[0]["bugReTime"]!=DBNull.Value)
				{
					model.bugReTime=Convert.ToDateTime(dt.Rows[0]["bugReTime"]);
				}
			}
			return model;
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetData(string strWhere, string orderBy)
        {
            // The ordering comes from getOrder, so a null or empty orderBy sorts by bugID DESC.
            return HESqlHelper.GetData(dataColumns, table, strWhere, getOrder(orderBy));
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataSet GetPageData(int pageSize, int pageNum, string strWhere, string orderBy)
        {
            // The page size, page number, key column and resolved ordering all go to HESqlHelper,
            // which builds the paged query and returns a DataSet.
            return HESqlHelper.GetPageData(pageSize, pageNum, pageColumns, table, pk, strWhere, getOrder(orderBy));
        }
        /// <summary>
        /// 获取前N条数据
        /// </summary>
        public DataTable GetOrderData(int topN, string strWhere, string orderBy)
        {
            // The column argument becomes, for example, "Top 10 bugID,bugName,...", so topN is
            // written into the SQL text as a number.
            return HESqlHelper.GetData("Top " + topN + " " + orderColumns, table, strWhere, getOrder(orderBy));
        }

        /// <summary>
        /// Reads every column from the view named by ViewName, which is used as given in place of
        /// the table name. Rows are filtered by strWhere and always passed the fixed default bugID
        /// DESC ordering, whatever the view contains.
        /// </summary>
        public DataTable GetDataFromView(string ViewName, string strWhere)
        {
            return HESqlHelper.GetData("*", ViewName, strWhere, orderby);
        }
	}
}
