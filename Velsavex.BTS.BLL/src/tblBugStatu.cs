/*
 * Business-layer access to bug-status rows, which GetModelList maps from the bugStatuID and
 * bugStatuName columns. Each call is handed to a private data-access object; this layer only fills
 * defaults, rejects some empty inputs with false or -1, and caches selected reads. Short overloads
 * chain to a full one that applies getOrder, so the default sort " bugStatuID DESC" is used
 * whenever no order is given. GetCacheModel and GetCacheOrderData read HECache first and, on a
 * miss, load through the matching uncached method and store the result for the ModelCache or
 * ListCache app-setting duration.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Velsavex.BTS.Model;
namespace Velsavex.BTS.BLL {
	/// <summary>
	/// tblBugStatu
	/// </summary>
	public class tblBugStatu {
		/// <summary>
		/// Each BLL object owns its own data-access instance, through which all queries and writes
		/// pass.
		/// </summary>
		private readonly Velsavex.BTS.DAL.tblBugStatu dal=new Velsavex.BTS.DAL.tblBugStatu();

		#region 公共属性和方法
		/// <summary>
		/// 定义默认排序,值为SQL语句中的order by部分
		/// </summary>
		private static readonly string orderby = " bugStatuID DESC";

		/// <summary>
		/// 获取排序条件
		/// </summary>
		private string getOrder(string orderBy) {
			// Text that is not null or empty is returned unchanged, so applying getOrder twice
			// gives the same order.
			return string.IsNullOrEmpty(orderBy) ? orderby : orderBy;
		}
		#endregion
		
		#region 基础方法
		/// <summary>
		/// 获取现有最大编号+1
		/// </summary>
		public int GetMaxId()
		{
			return dal.GetMaxId();
		}
		
		/// <summary>
		/// 获取当前子节点中最大排序+1
		/// </summary>
		public int GetMaxSort(int bugStatuID) {
			return dal.GetMaxSort(bugStatuID);
		}
		
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exist(int bugStatuID) {
			return dal.Exist(bugStatuID);
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string strWhere)
		{
            // No filter means false without any lookup.
            return string.IsNullOrEmpty(strWhere) ? false : dal.Exists(strWhere);
		}
		
		/// <summary>
		/// 统计
		/// </summary>
		public int Count(string strWhere)
		{
			return dal.Count(strWhere);
		}
		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(Velsavex.BTS.Model.tblBugStatu model)
		{
			return dal.Add(model);
		}
		
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(Velsavex.BTS.Model.tblBugStatu model)
		{
			return dal.Update(model);
		}

		public int Updates(string sets, string strWhere)
		{
            // The data layer is reached only with a non-empty sets string; a null or empty one
            // returns -1.
            return string.IsNullOrEmpty(sets) || sets.Split('=').Length <= 0 ? -1 : dal.Updates(sets, strWhere);
		}

		public int Updates(string sets, string strWhere, string primaryKeyIns)
		{
            // Either an empty sets string or an empty primaryKeyIns makes this return -1 before
            // any call.
            return string.IsNullOrEmpty(sets) || sets.Split('=').Length <= 0 || string.IsNullOrEmpty(primaryKeyIns) ? -1 : dal.Updates(sets, strWhere, primaryKeyIns);
		}

		public int Updates(List<Velsavex.BTS.Model.tblBugStatu> listModel)
		{
			// The filter 1=1 is always true, so no extra condition is added to the list update.
			return Updates(listModel, "1=1");
		}
		
		public int Updates(List<Velsavex.BTS.Model.tblBugStatu> listModel, string strWhere)
		{
			// Zero models returns -1 without a call; a null list fails on Count with
			// NullReferenceException.
			if (listModel.Count == 0) {
				return -1;
			} else {
				return dal.Updates(listModel, strWhere);
			}
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(int bugStatuID)
		{
			return dal.Delete(bugStatuID);
		}
		
		public int Deletes(string strWhere)
		{			
			return dal.Deletes(strWhere);
		}
		
		public int Deletes(string strWhere, string primaryKeyIns)
		{
            // Rejects an empty key list with -1; the filter is passed through even when empty.
            return string.IsNullOrEmpty(primaryKeyIns) ? -1 : dal.Deletes(strWhere, primaryKeyIns);
		}
		#endregion  基础方法
		
		#region 扩展方法
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Velsavex.BTS.Model.tblBugStatu GetModel(int bugStatuID)
		{
			return dal.GetModel(bugStatuID);
		}
		
		/// <summary>
		/// 缓存获取一个对象实体
		/// </summary>
		public Velsavex.BTS.Model.tblBugStatu GetCacheModel(int bugStatuID)
		{
			// Keys are per id, e.g. bugStatuID 2 gives "tblBugStatuModel-2".
			string cachekey = "tblBugStatuModel-" + bugStatuID;
			object objModel = HE.Common.HECache.GetCache(cachekey);
			if (objModel == null)
			{
				objModel = GetModel(bugStatuID);
				// A missing record is not stored, so later calls for that id query the data layer
				// again.
				if (objModel != null)
				{
					HE.Common.HECache.SetCacheAbsolute(cachekey, objModel, HE.Common.HEConfig.GetIntAppSettings("ModelCache"));
				}
			}
			
			return (Velsavex.BTS.Model.tblBugStatu)objModel;
		}
		
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<Velsavex.BTS.Model.tblBugStatu> GetModelList(string strWhere)
		{
			DataTable dt = GetData(strWhere);
			List<Velsavex.BTS.Model.tblBugStatu> modelList = new List<Velsavex.BTS.Model.tblBugStatu>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				Velsavex.BTS.Model.tblBugStatu model;
				for (int i = 0; i < rowsCount; i++)
				{
					model = new Velsavex.BTS.Model.tblBugStatu();
					// A field is assigned only when its column is not DBNull, so NULL columns
					// leave the constructed value in place.
					if (dt.Rows[i]["bugStatuID"] != DBNull.Value)
					{
						model.bugStatuID = Convert.ToInt32(dt.Rows[i]["bugStatuID"]);
					}
					if (dt.Rows[i]["bugStatuName"] != DBNull.Value)
					{
						model.bugStatuName= Convert.ToString(dt.Rows[i]["bugStatuName"]);
					}
					modelList.Add(model);
				}
			}
			return modelList;
		}
		
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataTable GetData(string strWhere)
		{
			return GetData(strWhere, orderby);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataTable GetData(string strWhere, string orderBy)
		{
			return dal.GetData(strWhere, getOrder(orderBy));
		}

		/// <summary>
		/// 获得分页数据
		/// </summary>
		public DataSet GetPageData(int pageSize, int pageNum) {
			// Filter 1=1 and the default order are used when paging with no criteria.
			return GetPageData(pageSize, pageNum, "1=1", orderby);
		}

		/// <summary>
		/// 获得分页数据
		/// </summary>
		public DataSet GetPageData(int pageSize, int pageNum, string strWhere) {
			return GetPageData(pageSize, pageNum, strWhere, orderby);
		}

		/// <summary>
		/// 获得分页数据
		/// </summary>
		public DataSet GetPageData(int pageSize, int pageNum, string strWhere, string orderBy) {
			return dal.GetPageData(pageSize, pageNum, strWhere, getOrder(orderBy));
		}
		
		/// <summary>
		/// 获得前几行数据
		/// </summary>		
		public DataTable GetOrderData(string strWhere)
		{
			return GetOrderData(10, strWhere, orderby);
		}
		
		/// <summary>
		/// 获得前几行数据
		/// </summary>		
		public DataTable GetOrderData(int topN, string strWhere)
		{
			return GetOrderData(topN, strWhere, orderby);
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>		
		public DataTable GetOrderData(string strWhere, string orderBy)
		{
			// getOrder runs here and again in the full overload; the second call returns the same
			// text.
			return GetOrderData(10, strWhere, getOrder(orderBy));
		}
		
		/// <summary>
		/// 获得前几行数据
		/// </summary>		
		public DataTable GetOrderData(int topN, string strWhere, string orderBy)
		{
            // Non-positive counts are raised to one, e.g. topN -1 gives 1; positive counts are
            // kept.
            topN = topN <= 0 ? 1 : topN;
            return dal.GetOrderData(topN, strWhere, getOrder(orderBy));
		}
		#endregion  扩展方法

		#region 缓存方法
		/// <summary>
		/// 缓存获取列表数据
		/// </summary>		
		public DataTable GetCacheOrderData(string strWhere)
		{
			return GetCacheOrderData(10, strWhere, orderby);
		}
		
		/// <summary>
		/// 缓存获取列表数据
		/// </summary>		
		public DataTable GetCacheOrderData(int topN, string strWhere)
		{
			return GetCacheOrderData(topN, strWhere, orderby);
		}
		
		/// <summary>
		/// 缓存获取列表数据
		/// </summary>		
		public DataTable GetCacheOrderData(string strWhere, string orderBy)
		{
			return GetCacheOrderData(10, strWhere, getOrder(orderBy));
		}
		
		/// <summary>
		/// 缓存获取列表数据
		/// </summary>		
		public DataTable GetCacheOrderData(int topN, string strWhere, string orderBy)
		{
			// The key concatenates topN, filter and order without separators, e.g. topN 10, filter
			// "" and default order give "tblBugStatuListModel-10 bugStatuID DESC"; the unclamped
			// topN means 0 and -4 are cached apart.
			string cachekey = "tblBugStatuListModel-" + topN + strWhere + getOrder(orderBy);
			DataTable objModel = (DataTable)HE.Common.HECache.GetCache(cachekey);
			if (objModel == null)
			{
				objModel = GetOrderData(topN, strWhere, getOrder(orderBy));
				// The table is stored without a null check, for the ListCache app-setting
				// duration.
				HE.Common.HECache.SetCacheAbsolute(cachekey, objModel, HE.Common.HEConfig.GetIntAppSettings("ListCache"));
			}
			
			return objModel;
		}
		#endregion  缓存方法
	}
}
