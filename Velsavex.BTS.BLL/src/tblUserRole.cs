/*
 * Routes user-role operations to a data-access object. It short-circuits on empty arguments,
 * supplies a "1=1" filter or a top count of 10 where the caller gives none, and falls back to
 * roleID descending as the order. The shorter read overloads forward to the fullest one, where
 * getOrder resolves any null or empty order. GetCacheModel and GetCacheOrderData check HECache
 * before querying and store what they load, with lifetimes from app settings. GetModelList maps
 * the rows to role models.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Velsavex.BTS.DAL;
using Velsavex.BTS.Model;
using HE.Common;

namespace Velsavex.BTS.BLL {
  public class tblUserRole{

		/// <summary>
		/// One data-access object per instance, held readonly for the instance's lifetime.
		/// </summary>
		private readonly Velsavex.BTS.DAL.tblUserRole dal=new Velsavex.BTS.DAL.tblUserRole();
		public tblUserRole(){}

		/// <summary>
		/// Default order for GetData, GetPageData and GetOrderData when no order is given.
		/// </summary>
		private static  readonly string orderby = " roleID DESC";
        private string getOrder(string orderBy) {
            return string.IsNullOrEmpty(orderBy) ? orderby : orderBy;
        }

		public  int GetMaxId(){
		    return dal.GetMaxId();
		}

		public  int GetMaxSort(int roleID){
		    return dal.GetMaxSort(roleID);
		}

		public  bool Exist(int roleID){
			return dal.Exist(roleID);
		}

		/// <summary>
		/// An empty or null filter is answered with false and never sent to the data layer.
		/// </summary>
		public  bool Exists(string strWhere){
            if (string.IsNullOrEmpty(strWhere)) {
                return false;
            }
			return dal.Exists(strWhere);
		}

		public  int Count(string strWhere){
			return dal.Count(strWhere);
		}

		public  int Add(Velsavex.BTS.Model.tblUserRole model){
			return dal.Add(model);
		}

		public  int Update(Velsavex.BTS.Model.tblUserRole model){
			return dal.Update(model);
		}

		public  int Updates(string sets,string strWhere){
            if (!string.IsNullOrEmpty(sets) && sets.Split('=').Length > 0) {
                return dal.Updates(sets, strWhere);
            }
            return -1;
		}

        /// <summary>
        /// Needs both sets and primaryKeyIns to be non-empty; otherwise it returns -1 and makes no
        /// call.
        /// </summary>
        public int Updates(string sets, string strWhere, string primaryKeyIns) {
            if (!string.IsNullOrEmpty(sets) && sets.Split('=').Length > 0 && !string.IsNullOrEmpty(primaryKeyIns)) {
                return dal.Updates(sets, strWhere,primaryKeyIns);
            }
            return -1;
        }

        public int Updates(List<Velsavex.BTS.Model.tblUserRole> listModel) {
            return Updates(listModel, "1=1");
        }

        /// <summary>
        /// An empty list gives -1 without a call. The count check dereferences listModel, so a null
        /// list throws NullReferenceException.
        /// </summary>
        public int Updates(List<Velsavex.BTS.Model.tblUserRole> listModel, string strWhere) {
            if (listModel.Count == 0) {
                return -1;
            }
            return dal.Updates(listModel, strWhere);
        }

		public  int Delete(int roleID){
			return dal.Delete(roleID);
		}

		public  int Deletes(string strWhere){
			return dal.Deletes(strWhere);
		}
        /// <summary>
        /// Refuses an empty primaryKeyIns with -1; strWhere may be anything and is passed on
        /// unchanged.
        /// </summary>
        public int Deletes(string strWhere, string primaryKeyIns) {
            if (string.IsNullOrEmpty(primaryKeyIns)) {
                return -1;
            }
            return dal.Deletes(strWhere,primaryKeyIns);
        }

		public  Velsavex.BTS.Model.tblUserRole GetModel(int roleID){
			return dal.GetModel(roleID);
		}

        /// <summary>
        /// Cache-aside read under "tblUserRoleModel-" plus roleID, so 3 gives "tblUserRoleModel-3".
        /// Null models are not stored, so a missing role is re-queried on every call, and a hit is
        /// cast back to the role model.
        /// </summary>
        public Velsavex.BTS.Model.tblUserRole GetCacheModel(int roleID) {
            string key = "tblUserRoleModel-" + roleID;
            object objModel = HECache.GetCache(key);
            if (objModel == null) {
                objModel = GetModel(roleID);
                if (objModel != null) {
                    HECache.SetCacheAbsolute(key, objModel, HEConfig.GetIntAppSettings("ModelCache"));
                }
            }
            return (Velsavex.BTS.Model.tblUserRole)objModel;
        }

		/// <summary>
		/// Builds role models from GetData in roleID-descending order. roleID and roleLevel convert
		/// with Convert.ToInt32 and roleName with Convert.ToString. DBNull columns are skipped so
		/// those fields keep their defaults, and no rows give an empty list.
		/// </summary>
		public  List<Velsavex.BTS.Model.tblUserRole> GetModelList(string strWhere){
		    DataTable dt=GetData(strWhere);
			List<Velsavex.BTS.Model.tblUserRole> modelList = new List<Velsavex.BTS.Model.tblUserRole>();
			int rowsCount =dt.Rows.Count;
			if(rowsCount>0){
				Velsavex.BTS.Model.tblUserRole model;
				for (int n = 0; n < rowsCount; n++){
				    model=new Velsavex.BTS.Model.tblUserRole();
                    if (dt.Rows[n]["roleID"] != DBNull.Value) {
                        model.roleID = Convert.ToInt32(dt.Rows[n]["roleID"]);
                    }
                    if (dt.Rows[n]["roleName"] != DBNull.Value) {
                        model.roleName = Convert.ToString(dt.Rows[n]["roleName"]);
                    }
                    if (dt.Rows[n]["roleLevel"] != DBNull.Value) {
                        model.roleLevel = Convert.ToInt32(dt.Rows[n]["roleLevel"]);
                    }
                    modelList.Add(model);
				}
			}
			return modelList;
		}

		public  DataTable GetData(string strWhere){
			return GetData(strWhere, orderby);
		}
        public DataTable GetData(string strWhere, string orderBy) {
            return dal.GetData(strWhere, getOrder(orderBy));
            
		}
		/// <summary>
		/// Pages through all rows ("1=1") in the default roleID order.
		/// </summary>
		public  DataSet GetPageData(int pageSize,int pageNum){
			return GetPageData(pageSize,pageNum,"1=1", orderby);
		}
        public DataSet GetPageData(int pageSize, int pageNum, string strWhere) {
            return GetPageData(pageSize, pageNum, strWhere, orderby);
        }
        public DataSet GetPageData(int pageSize, int pageNum, string strWhere, string orderBy) {
            return dal.GetPageData(pageSize, pageNum, strWhere, getOrder(orderBy));
        }

        public DataTable GetOrderData(string strWhere) {
            return GetOrderData(10, strWhere, orderby);
        }
        public DataTable GetOrderData(int topN, string strWhere) {
            return GetOrderData(topN, strWhere, orderby);
        }
        public DataTable GetOrderData(string strWhere, string orderBy) {
            return GetOrderData(10, strWhere, getOrder(orderBy));
        }
        /// <summary>
        /// Clamps topN to a minimum of 1, so -1 asks for one row, then resolves orderBy before the
        /// data-layer call.
        /// </summary>
        public DataTable GetOrderData(int topN, string strWhere, string orderBy) {
            topN = topN < 1 ? 1 : topN;
            return dal.GetOrderData(topN, strWhere, getOrder(orderBy));
        }
        public DataTable GetCacheOrderData(string strWhere) {
            return GetCacheOrderData(10, strWhere, orderby);
        }
        public DataTable GetCacheOrderData(int topN, string strWhere) {
            return GetCacheOrderData(topN, strWhere, orderby);
        }
        public DataTable GetCacheOrderData(string strWhere, string orderBy) {
            return GetCacheOrderData(10, strWhere, getOrder(orderBy));
        }
        /// <summary>
        /// Key example: topN 10, filter "roleLevel&gt;1" and no order give
        /// "tblUserRoleListModel-10roleLevel&gt;1 roleID DESC". Only a miss queries through
        /// GetOrderData, and it stores the table for the "ListCache" lifetime.
        /// </summary>
        public DataTable GetCacheOrderData(int topN, string strWhere, string orderBy) {
            string key = "tblUserRoleListModel-" + topN + strWhere + getOrder(orderBy);
            DataTable dt = (DataTable)HECache.GetCache(key);
            if (dt == null) {
                dt = GetOrderData(topN, strWhere, getOrder(orderBy));
                HECache.SetCacheAbsolute(key, dt, HEConfig.GetIntAppSettings("ListCache"));
            }
            return dt;
        }  

  }
}
