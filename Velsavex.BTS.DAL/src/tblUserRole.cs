/*
 * Maps rows of the tblUserRole table, keyed by roleID with roleName and roleLevel columns, to the
 * Velsavex.BTS.Model.tblUserRole entity. It builds SQL text and passes it to the shared
 * HESqlHelper routines. The static fields fix the table, key, column lists and default sort used
 * by every query. Add, Update and GetModel each list the three columns explicitly, so a schema
 * change must touch them and the column strings together. New role IDs are not generated by the
 * database: Add takes the current maximum plus one from GetMaxId while holding addLock. Condition
 * and sort strings from callers are inserted into the SQL as given.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using Velsavex.BTS.Model;
namespace Velsavex.BTS.DAL
{
	/// <summary>
	/// 数据访问类:tblUserRole
	/// </summary>
    	public class tblUserRole
	{
        #region static item
        //要操作的表名
        static readonly string table = "tblUserRole";
        //主键
        static readonly string pk = "roleID";
        //查询的全部字段
        static readonly string allColumns = "roleID,roleName,roleLevel";
        //数据列表查询字段
        static readonly string dataColumns = "roleID,roleName,roleLevel";
        //分页查询字段
        static readonly string pageColumns = "roleID,roleName,roleLevel";
        //前N条查询字段
        static readonly string orderColumns = "roleID,roleName,roleLevel";
        //表的排序
        static readonly string orderby = " roleID DESC";        
        /// <summary>
        /// The lock object is static, so it serializes Add calls across all instances of this
        /// class, but only within one process.
        /// </summary>
        static readonly object addLock = new object();//取最大主键与插入须在同一锁内，以免并发新增得到相同主键

        //设置排序方向
        private string getOrder(string orderBy){
            // A null or empty orderBy gives the default " roleID DESC"; any other string is used
            // unchanged in its place.
            return  string.IsNullOrEmpty(orderBy)==true?orderby:orderBy;
        }
        #endregion

        #region 增删改
        /// <summary>
        /// 取得主键最大值
        /// </summary>
        public int  GetMaxId()
        {
            object obj = HE.DBUtility.HESqlHelper.Max(table, pk, "1=1");
            // DBNull from the helper gives 1; otherwise the returned value plus one, e.g. a
            // highest roleID of 12 makes the next ID 13.
            return obj == DBNull.Value ? 1 : Convert.ToInt32(obj) + 1;
        }

        public int GetMaxSort(int roleID) 
        {
            // The condition restricts to the same roleID whose maximum is taken, so an existing
            // role 4 yields 5, and a DBNull result yields 1.
            object obj = HE.DBUtility.HESqlHelper.Max(table, pk, string.Format("roleID='{0}'", roleID));
            return obj == DBNull.Value ? 1 : Convert.ToInt32(obj) + 1;
        }

        /// <summary>
        /// 是否存在该条记录
        /// </summary>
        public bool Exist(int roleID)
        {
            // The ID is quoted into the condition text, e.g. roleID='4', and any count greater
            // than zero counts as existing.
            return HE.DBUtility.HESqlHelper.Count(table, string.Format("{0}='{1}'", pk, roleID)) > 0;
        }
		
		/// <summary>
        /// 是否存在条件的记录
        /// </summary>
        public bool Exists(string strWhere)
        {
			// strWhere goes to the helper unchanged as the condition text.
			return HE.DBUtility.HESqlHelper.Count(table, strWhere) > 0;
        }

        /// <summary>
        /// 查询统计数量
        /// </summary>
        public int Count(string strWhere)
        {  
            return HE.DBUtility.HESqlHelper.Count(table,strWhere);
        }
		
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Velsavex.BTS.Model.tblUserRole model)
        {
            lock (addLock)
            {
                // Any roleID already on the model is replaced, and the caller's object keeps the
                // generated ID after the call.
                model.roleID = GetMaxId();

                StringBuilder strSql = new StringBuilder();
                strSql.Append(string.Format("INSERT INTO {0}(",table));
                strSql.Append(allColumns);
                strSql.Append(") VALUES (");
                // The placeholders follow the order of allColumns, and the parameter array below
                // must keep the same order.
                strSql.Append("@roleID,@roleName,@roleLevel)");

                SqlParameter[] parameters = {
						new SqlParameter("@roleID", SqlDbType.Int,4),
						new SqlParameter("@roleName", SqlDbType.NVarChar,64),
						new SqlParameter("@roleLevel", SqlDbType.Int,4)
				};			
                parameters[0].Value = model.roleID;
                parameters[1].Value = model.roleName;
                parameters[2].Value = model.roleLevel;
                // The INSERT runs before the lock is released, so a concurrent Add cannot read the
                // same maximum before this row is written.
                return HE.DBUtility.HESqlHelper.Execute(strSql.ToString(),parameters);
            }
        }

		/// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(Velsavex.BTS.Model.tblUserRole model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(String.Format("UPDATE {0} SET ",table));
            // The trailing comma joins this assignment to the roleLevel assignment on the next
            // line; both columns are always written together.
            strSql.Append("roleName=@roleName,");
            strSql.Append("roleLevel=@roleLevel");
            // The key only selects the row; this method never changes roleID.
            strSql.Append(" WHERE roleID=@roleID");
            SqlParameter[] parameters = {
					new SqlParameter("@roleID", SqlDbType.Int,4),
					new SqlParameter("@roleName", SqlDbType.NVarChar,64),
					new SqlParameter("@roleLevel", SqlDbType.Int,4)};
			parameters[0].Value = model.roleID;
			parameters[1].Value = model.roleName;
			parameters[2].Value = model.roleLevel;
			
            return HE.DBUtility.HESqlHelper.Execute(strSql.ToString(),parameters);
        }

		/// <summary>
        /// 批量更新数据(存在循环插入时用)
        /// </summary>
        public int Updates(string sets, string strWhere)
        {
            return HE.DBUtility.HESqlHelper.Updates(table, sets, strWhere);
        }


        /// <summary>
        /// 批量更新数据(允许修改主键)(存在循环插入时用)
        /// </summary>
        public int Updates(string sets, string strWhere,string primaryKeyIns)
        {
            // pk is passed with primaryKeyIns so the helper has the key column name that argument
            // applies to.
            return HE.DBUtility.HESqlHelper.Updates(table, sets, strWhere,pk,primaryKeyIns);
        }

        /// <summary>
        /// 批量更新数据(一条SQL时用)
        /// </summary>
        public int Updates(List<Velsavex.BTS.Model.tblUserRole> listModel, string strWhere)
        {
            // A null or empty condition becomes 1=1 so the " AND ..." appended to each statement
            // stays valid.
            strWhere = string.IsNullOrEmpty(strWhere) ? "1=1" : strWhere;
            List<string> lstStrSql = new List<string>();
            foreach (Velsavex.BTS.Model.tblUserRole model in listModel)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(String.Format("UPDATE {0} SET ", table));
                // Written as a literal, so single quotes are doubled and a null roleName becomes
                // an empty string.
                strSql.Append("roleName='" + (model.roleName ?? "").Replace("'", "''") + "',");
                // roleLevel is written as a quoted literal, e.g. roleLevel='3', rather than as a
                // bare number.
                strSql.Append("roleLevel='" + model.roleLevel + "'");
                // Each row is matched by its key plus the shared condition, e.g. WHERE roleID='4'
                // AND 1=1.
                strSql.Append(String.Format(" WHERE {0}='{1}' AND {2}", pk, model.roleID, strWhere));
                lstStrSql.Add(strSql.ToString());
            }

            // All generated statements are handed to the helper as one list; an empty listModel
            // yields an empty list.
            return HE.DBUtility.HESqlHelper.Executes(lstStrSql);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int roleID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(String.Format("DELETE FROM {0} ",table));
            // Produces WHERE roleID=@roleID, which is why the parameter below is named "@"+pk.
            strSql.Append(string.Format(" WHERE {0}=@{0}",pk));
            SqlParameter[] parameters = {
					new SqlParameter("@"+pk, SqlDbType.Int,4)			};
			parameters[0].Value = roleID;
			
			return HE.DBUtility.HESqlHelper.Execute(strSql.ToString(),parameters);
        }

		/// <summary>
        /// 批量删除数据
        /// </summary>
        public int Deletes(string strWhere)
        {
            return HE.DBUtility.HESqlHelper.Deletes(table,strWhere);
        }

        /// <summary>
        /// 批量删除数据(允许修改主键)
        /// </summary>
        public int Deletes(string strWhere,string primaryKeyIns)
        {
            return HE.DBUtility.HESqlHelper.Deletes(table,strWhere, pk, primaryKeyIns);
        }
        #endregion

        #region 查询
		/// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Velsavex.BTS.Model.tblUserRole GetModel(int roleID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(string.Format("SELECT {0}",allColumns));
            strSql.Append(" FROM ");
            strSql.Append(table);
            strSql.Append(string.Format(" WHERE {0}=@{0}",pk));
            SqlParameter[] parameters = {
					new SqlParameter("@"+pk, SqlDbType.Int,4)
			};
			parameters[0].Value = roleID;
			
			// The model is built and given the requested roleID before the result is checked, so a
			// missing row still returns a non-null model with that ID and the other fields at
			// their defaults.
			Velsavex.BTS.Model.tblUserRole model=new Velsavex.BTS.Model.tblUserRole();
            DataTable dt=HE.DBUtility.HESqlHelper.Query(strSql.ToString(),parameters);
			model.roleID = roleID;
			if (dt.Rows.Count > 0) {
				// Each column is checked for DBNull on its own, so a null name does not stop
				// roleLevel from loading.
				if(dt.Rows[0]["roleName"]!=DBNull.Value )
				{
				    model.roleName=Convert.ToString(dt.Rows[0]["roleName"]);
				}	
				if(dt.Rows[0]["roleLevel"]!=DBNull.Value )
				{
				    // Convert.ToInt32 is used only after the DBNull check, so a null roleLevel
				    // stays at the model's default.
				    model.roleLevel=Convert.ToInt32(dt.Rows[0]["roleLevel"]);
				}	
				
			}
			return model;
        }

		/// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetData(string strWhere,string orderBy){
            return HE.DBUtility.HESqlHelper.GetData(dataColumns,table,strWhere,getOrder(orderBy));
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataSet GetPageData(int pageSize,int pageNum,string strWhere,string orderBy){ 
            // The key column is passed with the page arguments, the condition and the resolved
            // sort.
            return HE.DBUtility.HESqlHelper.GetPageData(pageSize,pageNum,pageColumns,table,pk,strWhere,getOrder(orderBy)); 
        }

        /// <summary>
        /// 获得前N条数据列表
        /// </summary>
        public DataTable GetOrderData(int topN, string strWhere,string orderBy)
        {
            // topN is placed into the select list, so 5 gives "Top 5 roleID,roleName,roleLevel".
            return HE.DBUtility.HESqlHelper.GetData("Top "+ topN + " " + orderColumns, table, strWhere, getOrder(orderBy));
        }

        #endregion
	}
}
