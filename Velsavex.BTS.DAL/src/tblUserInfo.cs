/*
 * Stores and loads tblUserInfo rows as Model.tblUserInfo objects: userID, the integer userRole,
 * and the userName, userLoginName, userLoginPass, userDepart and userPosition text columns.
 * HESqlHelper executes every statement. Add assigns the key from GetMaxId under a static lock and
 * writes it onto the model, then inserts all seven columns as typed parameters. Update rewrites
 * the six non-key columns of one row. The list form of Updates builds one literal UPDATE per
 * model, quotes text through sqlText and adds the caller's extra condition after the key. Reads
 * share static column lists and fall back to " userID DESC" when no ordering is given.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using HE.DBUtility;
using Velsavex.BTS.Model;
using System.Collections.Generic;

namespace Velsavex.BTS.DAL
{
	/// <summary>
	/// tblUserInfo：数据访问类
	/// </summary>
	public class tblUserInfo 
	{
		static readonly string table		= "tblUserInfo";
		static readonly string pk			= "userID";
		
		/// <summary>
		/// Add uses this list as the INSERT column list, so its order must match the seven
		/// placeholders and the parameters array.
		/// </summary>
		static readonly string allColumns	= "userID,userRole,userName,userLoginName,userLoginPass,userDepart,userPosition";
		
		/// <summary>
		/// GetData, GetPageData and GetOrderData each select their own list. The lists hold the
		/// same seven columns now, so one can be changed without touching the others.
		/// </summary>
		static readonly string dataColumns	= "userID,userRole,userName,userLoginName,userLoginPass,userDepart,userPosition";
		static readonly string pageColumns	= "userID,userRole,userName,userLoginName,userLoginPass,userDepart,userPosition";
		static readonly string orderColumns = "userID,userRole,userName,userLoginName,userLoginPass,userDepart,userPosition";

		static readonly string orderby		= " userID DESC";
		static readonly object addLock = new object();//取最大主键与插入须在同一锁内，以免并发新增得到相同主键

        static readonly string viewName     = "View_User_Role";

		#region 私有方法
		//排序字段
		string getOrder(string orderBy){
			// Null or empty input falls back to " userID DESC". Any other text passes through
			// unchanged.
			return string.IsNullOrEmpty(orderBy) ? orderby : orderBy;
		}
		//转义单引号
		static string sqlText(string value){
			// Each single quote is doubled, so it's becomes it''s and stays inside its literal.
			// Null stays null, and the later concatenation writes it as ''.
			return value == null ? null : value.Replace("'", "''");
		}
		#endregion

		#region 公有方法
		/// <summary>
		/// 获取最大ID
		/// </summary>
		public int GetMaxId(){
			object obj = HESqlHelper.Max(table,pk,"1=1");
			// If the helper returns DBNull.Value, the result is 1. Otherwise the value is
			// converted and incremented, so a returned 41 gives 42.
			return obj == DBNull.Value ? 1 : Convert.ToInt32(obj) + 1;
		}
		
		/// <summary>
		/// 获取排序号
		/// </summary>
		public int GetMaxSort(int userID){
			// userID 12 becomes the filter userID='12'. The result is 13 when that row exists and
			// 1 when the helper returns DBNull.Value.
			object obj = HESqlHelper.Max(table, pk, string.Format("userID='{0}'",userID));
			return obj == DBNull.Value ? 1 : Convert.ToInt32(obj) + 1;
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exist(int userID){
			// Counts rows that match the quoted key filter; any count above zero gives true.
			return HESqlHelper.Count(table,string.Format("{0}='{1}'",pk,userID)) > 0;
		}
		
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string strWhere){
			// The caller's filter goes to the helper unchanged, and any count above zero gives
			// true.
			return HESqlHelper.Count(table,strWhere) > 0;
		}

		/// <summary>
		/// 统计记录数
		/// </summary>
		public int Count(string strWhere){
			return HESqlHelper.Count(table,strWhere);
		}


		/// <summary>
		/// 增加一条记录
		/// </summary>
		public int Add(Velsavex.BTS.Model.tblUserInfo model){
            // The lock object is static, so one lock serializes Add across every instance of this
            // class.
            lock (addLock)
            {
                // Any key the caller set is overwritten. After the call, the model holds the key
                // that was inserted.
                model.userID = GetMaxId(); 
				StringBuilder strSql=new StringBuilder();
				strSql.Append(string.Format("INSERT INTO {0}(", table));
				strSql.Append(allColumns);
				strSql.Append(") VALUES (");
				strSql.Append("@userID,@userRole,@userName,@userLoginName,@userLoginPass,@userDepart,@userPosition)");

				// The declared Size limits how many characters are sent: 64 for userName and
				// userPosition, 256 for userLoginName and userLoginPass, and 128 for userDepart.
				SqlParameter[] parameters = {
						new SqlParameter("@userID",         SqlDbType.Int,          4),
						new SqlParameter("@userRole",       SqlDbType.Int,          4),
						new SqlParameter("@userName",       SqlDbType.NVarChar,     64),
						new SqlParameter("@userLoginName",  SqlDbType.NVarChar,     256),
						new SqlParameter("@userLoginPass",  SqlDbType.NVarChar,     256),
						new SqlParameter("@userDepart",     SqlDbType.NVarChar,     128),
						new SqlParameter("@userPosition",   SqlDbType.NVarChar,     64)};
					
                // SqlClient binds by parameter name, so these indexes only need to match the array
                // order above.
                parameters[0].Value = model.userID;
				parameters[1].Value = model.userRole;
				parameters[2].Value = model.userName;
				parameters[3].Value = model.userLoginName;
				parameters[4].Value = model.userLoginPass;
				parameters[5].Value = model.userDepart;
				parameters[6].Value = model.userPosition;
				return HESqlHelper.Execute(strSql.ToString(),parameters);
            }
		}
		/// <summary>
		/// 更新一条记录
		/// </summary>
		public int Update(Velsavex.BTS.Model.tblUserInfo model){
			StringBuilder strSql=new StringBuilder();
			strSql.Append(string.Format("UPDATE {0} SET ", table));
			// The SET list covers the six non-key columns. userID appears only in the WHERE
			// clause, so it picks the row and is never rewritten.
			strSql.Append("userRole=@userRole,");
			strSql.Append("userName=@userName,");
			strSql.Append("userLoginName=@userLoginName,");
			strSql.Append("userLoginPass=@userLoginPass,");
			strSql.Append("userDepart=@userDepart,");
			strSql.Append("userPosition=@userPosition");
			strSql.Append(" WHERE userID=@userID");
						
			SqlParameter[] parameters = {
					new SqlParameter("@userID",         SqlDbType.Int,          4),
					new SqlParameter("@userRole",       SqlDbType.Int,          4),
					new SqlParameter("@userName",       SqlDbType.NVarChar,     64),
					new SqlParameter("@userLoginName",  SqlDbType.NVarChar,     256),
					new SqlParameter("@userLoginPass",  SqlDbType.NVarChar,     256),
					new SqlParameter("@userDepart",     SqlDbType.NVarChar,     128),
					new SqlParameter("@userPosition",   SqlDbType.NVarChar,     64)};
            parameters[0].Value = model.userID;
			parameters[1].Value = model.userRole;
			parameters[2].Value = model.userName;
			parameters[3].Value = model.userLoginName;
			parameters[4].Value = model.userLoginPass;
			parameters[5].Value = model.userDepart;
			parameters[6].Value = model.userPosition;
			return HESqlHelper.Execute(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 修改多条记录
		/// </summary>
        /// <param name="sets">修改项，如：sql="UPDATE INTO Userinfo SET ";sql=sql+"column1='value1',";sql=sql+"column2='value2'";则passedComValue="column1='value1',column2='value2'"</param>
        /// <param name="strWhere">条件语句，如：sql="UPDATE INTO Userinfo SET .... WHERE ID=1"则passedStrWhere="ID=1"</param>
		public int Updates(string sets,string strWhere){
			return HESqlHelper.Updates(table,sets,strWhere);
		}
		/// <summary>
		/// 修改多条记录
		/// </summary>
		public int Updates(string sets,string strWhere, string primaryKeyIns){
			return HESqlHelper.Updates(table,sets,strWhere,pk,primaryKeyIns);
		}
        /// <summary>
        /// 修改列表，采用事物
        /// </summary>
        /// <param name="listModel">模型列表</param>
        /// <param name="strWhere">附加条件，以此条件结合主键条件组合使用</param>
        public int Updates(List<Velsavex.BTS.Model.tblUserInfo> listModel, string strWhere)
        {
            // Null or empty becomes 1=1, so the AND after each key filter stays valid.
            strWhere = string.IsNullOrEmpty(strWhere) ? "1=1" : strWhere;
            List<string> listSql = new List<string>();
            foreach (Velsavex.BTS.Model.tblUserInfo model in listModel)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(string.Format("UPDATE {0} SET ", table));
				// For userID 12, userRole 2, userName it's and the other text fields null, the
				// statement is UPDATE tblUserInfo SET
				// userRole='2',userName='it''s',userLoginName='',userLoginPass='',userDepart='',userPosition=''
				// WHERE userID='12' AND 1=1. Null text is therefore stored as an empty string.
				strSql.Append(@"userRole='" + model.userRole + "',"); 
				strSql.Append(@"userName='" + sqlText(model.userName) + "',"); 
				strSql.Append(@"userLoginName='" + sqlText(model.userLoginName) + "',"); 
				strSql.Append(@"userLoginPass='" + sqlText(model.userLoginPass) + "',"); 
				strSql.Append(@"userDepart='" + sqlText(model.userDepart) + "',"); 
				strSql.Append(@"userPosition='" + sqlText(model.userPosition) + "'"); 
                strSql.Append(string.Format(" WHERE {0}='{1}' AND {2}", pk, model.userID, strWhere));
                listSql.Add(strSql.ToString());
            }
            // One statement per model goes to the helper as a single list; an empty listModel
            // yields an empty list.
            return HESqlHelper.Executes(listSql);
        }
		/// <summary>
		/// 删除一条记录
		/// </summary>
		public int Delete(int userID){
			StringBuilder strSql=new StringBuilder();
			strSql.Append(string.Format("DELETE FROM {0} ", table));
			strSql.Append(string.Format(" WHERE {0}=@{0}",pk));
			SqlParameter[] parameters = {
					new SqlParameter("@"+ pk, SqlDbType.Int,4)};
			parameters[0].Value = userID;
			return HESqlHelper.Execute(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 删除符合条件的记录
        /// 如果该条件是以用户指定的列进行循环获取的，那么该方法不适用
		/// </summary>
		public int Deletes(string strWhere){
			return HESqlHelper.Deletes(table,strWhere);
		}
		/// <summary>
		/// 删除多条记录
		/// </summary>
		public int Deletes(string strWhere,string primaryKeyIns){
			// Unlike the one-argument form, this passes the userID column name together with
			// primaryKeyIns to the helper.
			return HESqlHelper.Deletes(table,strWhere,pk,primaryKeyIns);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Velsavex.BTS.Model.tblUserInfo GetModel(int userID){		
			StringBuilder strSql=new StringBuilder();
            strSql.Append(string.Format("SELECT {0}", allColumns));
			strSql.Append(" FROM ");
			strSql.Append(table);
			strSql.Append(string.Format(" WHERE {0}=@{0}",pk));
			SqlParameter[] parameters = {
					new SqlParameter("@"+ pk, SqlDbType.Int,4)};
			parameters[0].Value = userID;
			
			Velsavex.BTS.Model.tblUserInfo model=new Velsavex.BTS.Model.tblUserInfo();
			DataTable dt=HESqlHelper.Query(strSql.ToString(),parameters);
			// A model comes back even when no row matches. userID comes from the argument and the
			// other fields keep their defaults, so call Exist when absence matters.
			model.userID=userID;
			if(dt.Rows.Count>0){
				// NULL columns are skipped, which leaves the model's default in that field.
				if (dt.Rows[0]["userRole"]!=DBNull.Value){
                    model.userRole = Convert.ToInt32(dt.Rows[0]["userRole"]);
                }
				if (dt.Rows[0]["userName"]!=DBNull.Value){
                    model.userName = Convert.ToString(dt.Rows[0]["userName"]);
                }
				if (dt.Rows[0]["userLoginName"]!=DBNull.Value){
                    model.userLoginName = Convert.ToString(dt.Rows[0]["userLoginName"]);
                }
				if (dt.Rows[0]["userLoginPass"]!=DBNull.Value){
                    model.userLoginPass = Convert.ToString(dt.Rows[0]["userLoginPass"]);
                }
				if (dt.Rows[0]["userDepart"]!=DBNull.Value){
                    model.userDepart = Convert.ToString(dt.Rows[0]["userDepart"]);
                }
				if (dt.Rows[0]["userPosition"]!=DBNull.Value){
                    model.userPosition = Convert.ToString(dt.Rows[0]["userPosition"]);
                }
			}
			return model;
		}
		/// <summary>
		/// 获取记录列表
		/// </summary>
		public DataTable GetData(string strWhere,string orderBy){
			return HESqlHelper.GetData(dataColumns, table, strWhere, getOrder(orderBy));
		}
		/// <summary>
		/// 获取分页列表
		/// </summary>
		public DataSet GetPageData(int pageSize,int pageNum,string strWhere,string orderBy){
			return HESqlHelper.GetPageData(pageSize,pageNum,pageColumns,table,pk,strWhere,getOrder(orderBy));			
		}
		/// <summary>
		/// 获取排序顶级记录
		/// </summary>
		public DataTable GetOrderData(int topN,string strWhere,string orderBy){
			// topN 5 sends Top 5 followed by the seven column names as the select list, so the row
			// limit travels inside the column list.
			return HESqlHelper.GetData("Top "+ topN +" "+ orderColumns, table, strWhere, getOrder(orderBy));
		}
        /// <summary>
        /// 获取视图数据
        /// </summary>
        public DataTable GetDataFromView(string ViewName, string strWhere) {
            // Selects every column of the view named by the caller, not the viewName field,
            // ordered by the class default.
            return HESqlHelper.GetData("*", ViewName, strWhere, orderby);
        }
		#endregion
	}
}
