/*
 * Reads and writes rows of tblProjectInfo (projID, projName, projPM, projDesp and projEdition) as
 * Model.tblProjectInfo objects, and HESqlHelper executes every statement. Add takes the next key
 * from GetMaxId inside a static lock and stores it on the model before it inserts with typed
 * parameters. Update, Delete and GetModel also bind the key as a parameter. The list form of
 * Updates builds literal SQL instead and runs each string field through sqlText before quoting it.
 * Shared static column lists, plus getOrder's fallback to " projID DESC", drive the read methods.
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
	/// tblProjectInfo：数据访问类
	/// </summary>
	public class tblProjectInfo 
	{
		static readonly string table		= "tblProjectInfo";
		static readonly string pk			= "projID";
		
		/// <summary>
		/// Add uses this list as the INSERT column list, so its order must match the five
		/// placeholders and the parameters array.
		/// </summary>
		static readonly string allColumns	= "projID,projName,projPM,projDesp,projEdition";
		
		/// <summary>
		/// GetData, GetPageData and GetOrderData each select their own list. The lists hold the
		/// same columns now, so one can be edited alone.
		/// </summary>
		static readonly string dataColumns	= "projID,projName,projPM,projDesp,projEdition";
		static readonly string pageColumns	= "projID,projName,projPM,projDesp,projEdition";
		static readonly string orderColumns = "projID,projName,projPM,projDesp,projEdition";

		static readonly string orderby		= " projID DESC";
		static readonly object addLock = new object();//取最大主键与插入须在同一锁内，以免并发新增得到相同主键

		#region 私有方法
		//排序字段
		string getOrder(string orderBy){
			// Null or empty input falls back to " projID DESC". Any other text passes through
			// unchanged.
			return string.IsNullOrEmpty(orderBy) ? orderby : orderBy;
		}
		//转义单引号
		static string sqlText(string value){
			// Doubling each single quote keeps the value inside its quoted literal, so it's
			// becomes it''s. Null stays null, and the later concatenation turns it into the empty
			// literal ''.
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
		public int GetMaxSort(int projID){
			// projID 9 becomes the filter projID='9'. The result is 10 when that row exists and 1
			// when the helper returns DBNull.Value.
			object obj = HESqlHelper.Max(table, pk, string.Format("projID='{0}'",projID));
			return obj == DBNull.Value ? 1 : Convert.ToInt32(obj) + 1;
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exist(int projID){
			// Counts rows that match the quoted key filter; any count above zero gives true.
			return HESqlHelper.Count(table,string.Format("{0}='{1}'",pk,projID)) > 0;
		}
		
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string strWhere){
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
		public int Add(Velsavex.BTS.Model.tblProjectInfo model){
            // The lock object is static, so one lock serializes Add across every instance of this
            // class.
            lock (addLock)
            {
                // Any key the caller set is overwritten. After the call, the model holds the key
                // that was inserted.
                model.projID = GetMaxId(); 
				StringBuilder strSql=new StringBuilder();
				strSql.Append(string.Format("INSERT INTO {0}(", table));
				strSql.Append(allColumns);
				strSql.Append(") VALUES (");
				strSql.Append("@projID,@projName,@projPM,@projDesp,@projEdition)");

				// The declared Size limits how many characters are sent: 128 for projName and 64
				// for projEdition. projDesp goes as Text with no size.
				SqlParameter[] parameters = {
						new SqlParameter("@projID",         SqlDbType.Int,          4),
						new SqlParameter("@projName",       SqlDbType.NVarChar,     128),
						new SqlParameter("@projPM",         SqlDbType.Int,          4),
						new SqlParameter("@projDesp",       SqlDbType.Text),
						new SqlParameter("@projEdition",    SqlDbType.NVarChar,     64)};
					
                // SqlClient binds values by parameter name, so only the index assignments must
                // line up with the array order.
                parameters[0].Value = model.projID;
				parameters[1].Value = model.projName;
				parameters[2].Value = model.projPM;
				parameters[3].Value = model.projDesp;
				parameters[4].Value = model.projEdition;
				return HESqlHelper.Execute(strSql.ToString(),parameters);
            }
		}
		/// <summary>
		/// 更新一条记录
		/// </summary>
		public int Update(Velsavex.BTS.Model.tblProjectInfo model){
			StringBuilder strSql=new StringBuilder();
			strSql.Append(string.Format("UPDATE {0} SET ", table));
			strSql.Append("projName=@projName,");
			strSql.Append("projPM=@projPM,");
			strSql.Append("projDesp=@projDesp,");
			strSql.Append("projEdition=@projEdition");
			// projID appears only in the WHERE clause, so it picks the row and is never changed.
			strSql.Append(" WHERE projID=@projID");
						
			SqlParameter[] parameters = {
					new SqlParameter("@projID",         SqlDbType.Int,          4),
					new SqlParameter("@projName",       SqlDbType.NVarChar,     128),
					new SqlParameter("@projPM",         SqlDbType.Int,          4),
					new SqlParameter("@projDesp",       SqlDbType.Text),
					new SqlParameter("@projEdition",    SqlDbType.NVarChar,     64)};
            parameters[0].Value = model.projID;
			parameters[1].Value = model.projName;
			parameters[2].Value = model.projPM;
			parameters[3].Value = model.projDesp;
			parameters[4].Value = model.projEdition;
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
        public int Updates(List<Velsavex.BTS.Model.tblProjectInfo> listModel, string strWhere)
        {
            // Null or empty becomes 1=1, so the AND after each key filter stays valid.
            strWhere = string.IsNullOrEmpty(strWhere) ? "1=1" : strWhere;
            List<string> listSql = new List<string>();
            foreach (Velsavex.BTS.Model.tblProjectInfo model in listModel)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(string.Format("UPDATE {0} SET ", table));
				// For projID 9, projPM 4, projName it's and a null projDesp and projEdition, the
				// statement is UPDATE tblProjectInfo SET
				// projName='it''s',projPM='4',projDesp='',projEdition='' WHERE projID='9' AND 1=1.
				// Null text is therefore stored as an empty string.
				strSql.Append(@"projName='" + sqlText(model.projName) + "',"); 
				strSql.Append(@"projPM='" + model.projPM + "',"); 
				strSql.Append(@"projDesp='" + sqlText(model.projDesp) + "',"); 
				strSql.Append(@"projEdition='" + sqlText(model.projEdition) + "'"); 
                strSql.Append(string.Format(" WHERE {0}='{1}' AND {2}", pk, model.projID, strWhere));
                listSql.Add(strSql.ToString());
            }
            // One statement per model goes to the helper as a single list; an empty listModel
            // yields an empty list.
            return HESqlHelper.Executes(listSql);
        }
		/// <summary>
		/// 删除一条记录
		/// </summary>
		public int Delete(int projID){
			StringBuilder strSql=new StringBuilder();
			strSql.Append(string.Format("DELETE FROM {0} ", table));
			strSql.Append(string.Format(" WHERE {0}=@{0}",pk));
			SqlParameter[] parameters = {
					new SqlParameter("@"+ pk, SqlDbType.Int,4)};
			parameters[0].Value = projID;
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
			return HESqlHelper.Deletes(table,strWhere,pk,primaryKeyIns);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Velsavex.BTS.Model.tblProjectInfo GetModel(int projID){		
			StringBuilder strSql=new StringBuilder();
            strSql.Append(string.Format("SELECT {0}", allColumns));
			strSql.Append(" FROM ");
			strSql.Append(table);
			strSql.Append(string.Format(" WHERE {0}=@{0}",pk));
			SqlParameter[] parameters = {
					new SqlParameter("@"+ pk, SqlDbType.Int,4)};
			parameters[0].Value = projID;
			
			Velsavex.BTS.Model.tblProjectInfo model=new Velsavex.BTS.Model.tblProjectInfo();
			DataTable dt=HESqlHelper.Query(strSql.ToString(),parameters);
			// A model comes back even when no row matches. The key comes from the argument and the
			// other fields keep their defaults, so call Exist when absence matters.
			model.projID=projID;
			if(dt.Rows.Count>0){
				// NULL columns are skipped, which leaves the model's default in that field.
				if (dt.Rows[0]["projName"]!=DBNull.Value){
                    model.projName = Convert.ToString(dt.Rows[0]["projName"]);
                }
				if (dt.Rows[0]["projPM"]!=DBNull.Value){
                    model.projPM = Convert.ToInt32(dt.Rows[0]["projPM"]);
                }
				if (dt.Rows[0]["projDesp"]!=DBNull.Value){
                    model.projDesp = Convert.ToString(dt.Rows[0]["projDesp"]);
                }
				if (dt.Rows[0]["projEdition"]!=DBNull.Value){
                    model.projEdition = Convert.ToString(dt.Rows[0]["projEdition"]);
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
			// topN 10 sends Top 10 projID,projName,projPM,projDesp,projEdition as the selected
			// columns, so the row limit travels inside the column list.
			return HESqlHelper.GetData("Top "+ topN +" "+ orderColumns, table, strWhere, getOrder(orderBy));
		}
        /// <summary>
        /// 获取视图数据
        /// </summary>
        public DataTable GetDataFromView(string ViewName, string strWhere) {
            // Selects every column of the named view, ordered by the class default because there
            // is no caller ordering.
            return HESqlHelper.GetData("*", ViewName, strWhere, orderby);
        }
		#endregion
	}
}
