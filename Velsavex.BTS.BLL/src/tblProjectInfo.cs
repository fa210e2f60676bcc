/*
 * Fronts the project-info data-access object, giving callers the same queries and writes. Guards
 * on empty arguments return -1 or false before the data layer is reached. Listing, paging and
 * top-N reads share one default order, projID descending, used whenever the caller's order is null
 * or empty. Cached reads look in HECache under a key built from their arguments and query only on
 * a miss. GetModelList maps GetData rows to typed project models.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Velsavex.BTS.DAL;
using Velsavex.BTS.Model;
using HE.Common;

namespace Velsavex.BTS.BLL {
  public class tblProjectInfo{

		private readonly Velsavex.BTS.DAL.tblProjectInfo dal=new Velsavex.BTS.DAL.tblProjectInfo();
		public tblProjectInfo(){}

		/// <summary>
		/// Default sort for every read that takes an order; it is static, so one value serves all
		/// instances.
		/// </summary>
		private static  readonly string orderby = " projID DESC";
        private string getOrder(string orderBy) {
            return string.IsNullOrEmpty(orderBy) ? orderby : orderBy;
        }

		public  int GetMaxId(){
		    return dal.GetMaxId();
		}

		public  int GetMaxSort(int projID){
		    return dal.GetMaxSort(projID);
		}

		public  bool Exist(int projID){
			return dal.Exist(projID);
		}

		public  bool Exists(string strWhere){
            if (string.IsNullOrEmpty(strWhere)) {
                return false;
            }
			return dal.Exists(strWhere);
		}

		public  int Count(string strWhere){
			return dal.Count(strWhere);
		}

		public  int Add(Velsavex.BTS.Model.tblProjectInfo model){
			return dal.Add(model);
		}

		public  int Update(Velsavex.BTS.Model.tblProjectInfo model){
			return dal.Update(model);
		}

		public  int Updates(string sets,string strWhere){
            if (!string.IsNullOrEmpty(sets) && sets.Split('=').Length > 0) {
                return dal.Updates(sets, strWhere);
            }
            return -1;
		}

        /// <summary>
        /// Both sets and primaryKeyIns must be non-empty; if either is null or empty the result is
        /// -1 and nothing is sent to the data layer.
        /// </summary>
        public int Updates(string sets, string strWhere, string primaryKeyIns) {
            if (!string.IsNullOrEmpty(sets) && sets.Split('=').Length > 0 && !string.IsNullOrEmpty(primaryKeyIns)) {
                return dal.Updates(sets, strWhere,primaryKeyIns);
            }
            return -1;
        }

        /// <summary>
        /// Delegates with the filter "1=1" in place of a condition from the caller.
        /// </summary>
        public int Updates(List<Velsavex.BTS.Model.tblProjectInfo> listModel) {
            return Updates(listModel, "1=1");
        }

        public int Updates(List<Velsavex.BTS.Model.tblProjectInfo> listModel, string strWhere) {
            if (listModel.Count == 0) {
                return -1;
            }
            return dal.Updates(listModel, strWhere);
        }

		public  int Delete(int projID){
			return dal.Delete(projID);
		}

		/// <summary>
		/// No guard here: the filter, even a null or empty one, goes to the data layer as given;
		/// only the two-argument overload checks its key list.
		/// </summary>
		public  int Deletes(string strWhere){
			return dal.Deletes(strWhere);
		}
        public int Deletes(string strWhere, string primaryKeyIns) {
            if (string.IsNullOrEmpty(primaryKeyIns)) {
                return -1;
            }
            return dal.Deletes(strWhere,primaryKeyIns);
        }

		public  Velsavex.BTS.Model.tblProjectInfo GetModel(int projID){
			return dal.GetModel(projID);
		}

        /// <summary>
        /// On a hit the cached object is cast straight back, so a different type stored under
        /// "tblProjectInfoModel-" plus the id would throw InvalidCastException. On a miss GetModel
        /// runs, and a null result is not cached.
        /// </summary>
        public Velsavex.BTS.Model.tblProjectInfo GetCacheModel(int projID) {
            string key = "tblProjectInfoModel-" + projID;
            object objModel = HECache.GetCache(key);
            if (objModel == null) {
                objModel = GetModel(projID);
                if (objModel != null) {
                    HECache.SetCacheAbsolute(key, objModel, HEConfig.GetIntAppSettings("ModelCache"));
                }
            }
            return (Velsavex.BTS.Model.tblProjectInfo)objModel;
        }

		/// <summary>
		/// Fills models from GetData rows in projID-descending order. projID and projPM go through
		/// Convert.ToInt32 and throw if the stored value cannot be converted; projName, projDesp
		/// and projEdition go through Convert.ToString. A DBNull value leaves the field untouched,
		/// and with no rows the list comes back empty.
		/// </summary>
		public  List<Velsavex.BTS.Model.tblProjectInfo> GetModelList(string strWhere){
		    DataTable dt=GetData(strWhere);
			List<Velsavex.BTS.Model.tblProjectInfo> modelList = new List<Velsavex.BTS.Model.tblProjectInfo>();
			int rowsCount =dt.Rows.Count;
			if(rowsCount>0){
				Velsavex.BTS.Model.tblProjectInfo model;
				for (int n = 0; n < rowsCount; n++){
				    model=new Velsavex.BTS.Model.tblProjectInfo();
                    if (dt.Rows[n]["projID"] != DBNull.Value) {
                        model.projID = Convert.ToInt32(dt.Rows[n]["projID"]);
                    }
                    if (dt.Rows[n]["projName"] != DBNull.Value) {
                        model.projName = Convert.ToString(dt.Rows[n]["projName"]);
                    }
                    if (dt.Rows[n]["projPM"] != DBNull.Value) {
                        model.projPM = Convert.ToInt32(dt.Rows[n]["projPM"]);
                    }
                    if (dt.Rows[n]["projDesp"] != DBNull.Value) {
                        model.projDesp = Convert.ToString(dt.Rows[n]["projDesp"]);
                    }
                    if (dt.Rows[n]["projEdition"] != DBNull.Value) {
                        model.projEdition = Convert.ToString(dt.Rows[n]["projEdition"]);
                    }
                    modelList.Add(model);
				}
			}
			return modelList;
		}

		public  DataTable GetData(string strWhere){
			return GetData(strWhere, orderby);
		}
        /// <summary>
        /// Any non-empty orderBy replaces the default outright; it is not appended to it.
        /// </summary>
        public DataTable GetData(string strWhere, string orderBy) {
            return dal.GetData(strWhere, getOrder(orderBy));
            
		}
		/// <summary>
		/// Pages over every row ("1=1") in the default order; pageSize and pageNum reach the data
		/// layer unchecked.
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
        /// <summary>
        /// Returns the top 10 rows in the given order, or in projID DESC when orderBy is null or
        /// empty.
        /// </summary>
        public DataTable GetOrderData(string strWhere, string orderBy) {
            return GetOrderData(10, strWhere, getOrder(orderBy));
        }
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
        /// A cache hit returns the stored table without a data-layer call. A miss calls
        /// GetOrderData and caches its table under the same key for the "ListCache" lifetime.
        /// Example key: topN 5, filter "projPM=2" and the default order give
        /// "tblProjectInfoListModel-5projPM=2 projID DESC".
        /// </summary>
        public DataTable GetCacheOrderData(int topN, string strWhere, string orderBy) {
            string key = "tblProjectInfoListModel-" + topN + strWhere + getOrder(orderBy);
            DataTable dt = (DataTable)HECache.GetCache(key);
            if (dt == null) {
                dt = GetOrderData(topN, strWhere, getOrder(orderBy));
                HECache.SetCacheAbsolute(key, dt, HEConfig.GetIntAppSettings("ListCache"));
            }
            return dt;
        }  

		/// <summary>
		/// Passes the view name and filter straight through; unlike GetData, no order is resolved
		/// or added.
		/// </summary>
		public DataTable GetDataFromView(string ViewName,string strWhere){
			return dal.GetDataFromView(ViewName,strWhere);
		}

  }
}
