/*
 * Wraps a data-access object for member-project records and forwards each query or write to it,
 * adding small guards, default filters and a default order along the way. The shorter read
 * overloads fill in missing arguments and pass them to the fullest overload: the filter "1=1", a
 * top count of 10 and the default order. Two read paths, GetCacheModel and GetCacheOrderData, look
 * in HECache first. On a miss they fall back to GetModel or GetOrderData and store what they load,
 * with a lifetime taken from app settings. GetModelList turns the rows from GetData into typed
 * models.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Velsavex.BTS.DAL;
using Velsavex.BTS.Model;
using HE.Common;

namespace Velsavex.BTS.BLL {
  public class tblMemberProject{

		/// <summary>
		/// Each instance owns its own data-access object, created with the instance, and all
		/// data-layer work goes through it.
		/// </summary>
		private readonly Velsavex.BTS.DAL.tblMemberProject dal=new Velsavex.BTS.DAL.tblMemberProject();
		public tblMemberProject(){}

		private static  readonly string orderby = " mpID DESC";
        /// <summary>
        /// Resolves the order clause: a null or empty value falls back to the default, so ""
        /// becomes " mpID DESC", while "mpUserID ASC" passes through unchanged.
        /// </summary>
        private string getOrder(string orderBy) {
            return string.IsNullOrEmpty(orderBy) ? orderby : orderBy;
        }

		public  int GetMaxId(){
		    return dal.GetMaxId();
		}

		public  int GetMaxSort(int mpID){
		    return dal.GetMaxSort(mpID);
		}

		public  bool Exist(int mpID){
			return dal.Exist(mpID);
		}

		/// <summary>
		/// A null or empty filter returns false at once, without a data-layer call.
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

		public  int Add(Velsavex.BTS.Model.tblMemberProject model){
			return dal.Add(model);
		}

		public  int Update(Velsavex.BTS.Model.tblMemberProject model){
			return dal.Update(model);
		}

		/// <summary>
		/// Returns -1 without reaching the data layer when sets is null or empty; otherwise the
		/// data layer's result is returned unchanged.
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

        public int Updates(List<Velsavex.BTS.Model.tblMemberProject> listModel) {
            return Updates(listModel, "1=1");
        }

        /// <summary>
        /// An empty list returns -1 and skips the data layer; a null list throws
        /// NullReferenceException at the Count check.
        /// </summary>
        public int Updates(List<Velsavex.BTS.Model.tblMemberProject> listModel, string strWhere) {
            if (listModel.Count == 0) {
                return -1;
            }
            return dal.Updates(listModel, strWhere);
        }

		public  int Delete(int mpID){
			return dal.Delete(mpID);
		}

		public  int Deletes(string strWhere){
			return dal.Deletes(strWhere);
		}
        public int Deletes(string strWhere, string primaryKeyIns) {
            if (string.IsNullOrEmpty(primaryKeyIns)) {
                return -1;
            }
            return dal.Deletes(strWhere,primaryKeyIns);
        }

		public  Velsavex.BTS.Model.tblMemberProject GetModel(int mpID){
			return dal.GetModel(mpID);
		}

        /// <summary>
        /// Cache-aside read keyed by id; for example, mpID 42 uses "tblMemberProjectModel-42". On a
        /// miss it loads through GetModel and stores only a non-null model, for the lifetime in the
        /// "ModelCache" setting. An id with no record therefore reaches the data layer on every
        /// call.
        /// </summary>
        public Velsavex.BTS.Model.tblMemberProject GetCacheModel(int mpID) {
            string key = "tblMemberProjectModel-" + mpID;
            object objModel = HECache.GetCache(key);
            if (objModel == null) {
                objModel = GetModel(mpID);
                if (objModel != null) {
                    HECache.SetCacheAbsolute(key, objModel, HEConfig.GetIntAppSettings("ModelCache"));
                }
            }
            return (Velsavex.BTS.Model.tblMemberProject)objModel;
        }

		/// <summary>
		/// Builds one model per row of GetData, so the list follows the default mpID DESC order; an
		/// empty table gives an empty list rather than null. A DBNull column is skipped and that
		/// field keeps its default, and a missing column makes the row indexer throw.
		/// </summary>
		public  List<Velsavex.BTS.Model.tblMemberProject> GetModelList(string strWhere){
		    DataTable dt=GetData(strWhere);
			List<Velsavex.BTS.Model.tblMemberProject> modelList = new List<Velsavex.BTS.Model.tblMemberProject>();
			int rowsCount =dt.Rows.Count;
			if(rowsCount>0){
				Velsavex.BTS.Model.tblMemberProject model;
				for (int n = 0; n < rowsCount; n++){
				    model=new Velsavex.BTS.Model.tblMemberProject();
                    if (dt.Rows[n]["mpID"] != DBNull.Value) {
                        model.mpID = Convert.ToInt32(dt.Rows[n]["mpID"]);
                    }
                    if (dt.Rows[n]["mpUserID"] != DBNull.Value) {
                        model.mpUserID = Convert.ToInt32(dt.Rows[n]["mpUserID"]);
                    }
                    if (dt.Rows[n]["mpProjID"] != DBNull.Value) {
                        model.mpProjID = Convert.ToInt32(dt.Rows[n]["mpProjID"]);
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
        /// Clamps topN to at least 1 before querying, so 0 or -5 both ask for one row.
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
        /// The key joins prefix, topN, filter and resolved order with no separator: topN 10, filter
        /// "mpUserID=3" and no order give "tblMemberProjectListModel-10mpUserID=3 mpID DESC". topN
        /// goes into the key before GetOrderData clamps it, so 0 and 1 are cached under separate
        /// keys. A miss queries and stores the table for the "ListCache" lifetime.
        /// </summary>
        public DataTable GetCacheOrderData(int topN, string strWhere, string orderBy) {
            string key = "tblMemberProjectListModel-" + topN + strWhere + getOrder(orderBy);
            DataTable dt = (DataTable)HECache.GetCache(key);
            if (dt == null) {
                dt = GetOrderData(topN, strWhere, getOrder(orderBy));
                HECache.SetCacheAbsolute(key, dt, HEConfig.GetIntAppSettings("ListCache"));
            }
            return dt;
        }  

		public DataTable GetDataFromView(string ViewName,string strWhere){
			return dal.GetDataFromView(ViewName,strWhere);
		}

  }
}
