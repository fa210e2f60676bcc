/*
 * Gives callers user-info reads and writes on top of a data-access object, adding guards for empty
 * arguments, default filters and a default order of userID descending. Read overloads chain from
 * fewest to most arguments, so each operation applies its defaults in one place. The two cached
 * reads key HECache by their arguments and query only on a miss. Their lifetimes are read through
 * HEConfig from the "ModelCache" and "ListCache" settings. GetModelList converts GetData's table
 * into a list of typed user models, field by field.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Velsavex.BTS.DAL;
using Velsavex.BTS.Model;
using HE.Common;

namespace Velsavex.BTS.BLL {
  public class tblUserInfo{

		/// <summary>
		/// Created with each instance and never replaced; all persistence runs through this object.
		/// </summary>
		private readonly Velsavex.BTS.DAL.tblUserInfo dal=new Velsavex.BTS.DAL.tblUserInfo();
		public tblUserInfo(){}

		/// <summary>
		/// Fallback order clause, leading space included, used when a caller's order is null or
		/// empty.
		/// </summary>
		private static  readonly string orderby = " userID DESC";
        private string getOrder(string orderBy) {
            return string.IsNullOrEmpty(orderBy) ? orderby : orderBy;
        }

		public  int GetMaxId(){
		    return dal.GetMaxId();
		}

		public  int GetMaxSort(int userID){
		    return dal.GetMaxSort(userID);
		}

		public  bool Exist(int userID){
			return dal.Exist(userID);
		}

		/// <summary>
		/// Returns false for a null or empty filter instead of asking the data layer.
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

		/// <summary>
		/// The model goes to the data layer with no checks here, and its int result is returned as
		/// is.
		/// </summary>
		public  int Add(Velsavex.BTS.Model.tblUserInfo model){
			return dal.Add(model);
		}

		public  int Update(Velsavex.BTS.Model.tblUserInfo model){
			return dal.Update(model);
		}

		/// <summary>
		/// A result of -1 means sets was null or empty and no update ran; any other value comes
		/// from the data layer.
		/// </summary>
		public  int Updates(string sets,string strWhere){
            if (!string.IsNullOrEmpty(sets) && sets.Split('=').Length > 0) {
                return dal.Updates(sets, strWhere);
            }
            return -1;
		}

        public int Updates(string sets, string strWhere, string primaryKeyIns) {
            if (!string.IsNullOrEmpty(sets) && sets.Split('=').Length > 0 && !string.IsNullOrEmpty(primaryKeyIns)) {
                return dal.Updates(sets, strWhere,primaryKeyIns);
            }
            return -1;
        }

        public int Updates(List<Velsavex.BTS.Model.tblUserInfo> listModel) {
            return Updates(listModel, "1=1");
        }

        /// <summary>
        /// Guarded against an empty list, which gives -1 and no call; a null list is not guarded
        /// and throws at Count.
        /// </summary>
        public int Updates(List<Velsavex.BTS.Model.tblUserInfo> listModel, string strWhere) {
            if (listModel.Count == 0) {
                return -1;
            }
            return dal.Updates(listModel, strWhere);
        }

		public  int Delete(int userID){
			return dal.Delete(userID);
		}

		public  int Deletes(string strWhere){
			return dal.Deletes(strWhere);
		}
        /// <summary>
        /// Returns -1 when primaryKeyIns is null or empty, before the data layer is called;
        /// strWhere itself is not checked.
        /// </summary>
        public int Deletes(string strWhere, string primaryKeyIns) {
            if (string.IsNullOrEmpty(primaryKeyIns)) {
                return -1;
            }
            return dal.Deletes(strWhere,primaryKeyIns);
        }

		public  Velsavex.BTS.Model.tblUserInfo GetModel(int userID){
			return dal.GetModel(userID);
		}

        /// <summary>
        /// Looks up "tblUserInfoModel-" plus the id, so userID 7 gives "tblUserInfoModel-7". A miss
        /// loads through GetModel, and only a non-null model is cached, so unknown ids reach the
        /// data layer each time.
        /// </summary>
        public Velsavex.BTS.Model.tblUserInfo GetCacheModel(int userID) {
            string key = "tblUserInfoModel-" + userID;
            object objModel = HECache.GetCache(key);
            if (objModel == null) {
                objModel = GetModel(userID);
                if (objModel != null) {
                    HECache.SetCacheAbsolute(key, objModel, HEConfig.GetIntAppSettings("ModelCache"));
                }
            }
            return (Velsavex.BTS.Model.tblUserInfo)objModel;
        }

		/// <summary>
		/// Produces one model per GetData row, in userID-descending order. userID and userRole are
		/// read with Convert.ToInt32 and the five text columns with Convert.ToString. A DBNull
		/// column is skipped so the field keeps the model's default, and a column absent from the
		/// table makes the row indexer throw.
		/// </summary>
		public  List<Velsavex.BTS.Model.tblUserInfo> GetModelList(string strWhere){
		    DataTable dt=GetData(strWhere);
			List<Velsavex.BTS.Model.tblUserInfo> modelList = new List<Velsavex.BTS.Model.tblUserInfo>();
			int rowsCount =dt.Rows.Count;
			if(rowsCount>0){
				Velsavex.BTS.Model.tblUserInfo model;
				for (int n = 0; n < rowsCount; n++){
				    model=new Velsavex.BTS.Model.tblUserInfo();
                    if (dt.Rows[n]["userID"] != DBNull.Value) {
                        model.userID = Convert.ToInt32(dt.Rows[n]["userID"]);
                    }
                    if (dt.Rows[n]["userRole"] != DBNull.Value) {
                        model.userRole = Convert.ToInt32(dt.Rows[n]["userRole"]);
                    }
                    if (dt.Rows[n]["userName"] != DBNull.Value) {
                        model.userName = Convert.ToString(dt.Rows[n]["userName"]);
                    }
                    if (dt.Rows[n]["userLoginName"] != DBNull.Value) {
                        model.userLoginName = Convert.ToString(dt.Rows[n]["userLoginName"]);
                    }
                    if (dt.Rows[n]["userLoginPass"] != DBNull.Value) {
                        model.userLoginPass = Convert.ToString(dt.Rows[n]["userLoginPass"]);
                    }
                    if (dt.Rows[n]["userDepart"] != DBNull.Value) {
                        model.userDepart = Convert.ToString(dt.Rows[n]["userDepart"]);
                    }
                    if (dt.Rows[n]["userPosition"] != DBNull.Value) {
                        model.userPosition = Convert.ToString(dt.Rows[n]["userPosition"]);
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
		/// Whole-table paging: the filter "1=1" and the default order are filled in before the
		/// four-argument overload runs.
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
        /// A topN below 1 becomes 1, so 0 gives 1 and 25 stays 25. orderBy is resolved again here,
        /// so callers may pass null.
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
        /// The key is prefix + topN + filter + resolved order. It uses the unclamped topN, so 0 and
        /// 1 get different entries even though both fetch one row. A miss fetches through
        /// GetOrderData and stores the table for the "ListCache" lifetime.
        /// </summary>
        public DataTable GetCacheOrderData(int topN, string strWhere, string orderBy) {
            string key = "tblUserInfoListModel-" + topN + strWhere + getOrder(orderBy);
            DataTable dt = (DataTable)HECache.GetCache(key);
            if (dt == null) {
                dt = GetOrderData(topN, strWhere, getOrder(orderBy));
                HECache.SetCacheAbsolute(key, dt, HEConfig.GetIntAppSettings("ListCache"));
            }
            return dt;
        }  

		/// <summary>
		/// Reads from the named view with the given filter; no default order is applied.
		/// </summary>
		public DataTable GetDataFromView(string ViewName,string strWhere){
			return dal.GetDataFromView(ViewName,strWhere);
		}

  }
}
