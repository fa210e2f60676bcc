/*
 * Static helpers that fill ASP.NET WebForms list, tree and grid controls from a DataTable and read
 * checked rows back out of a GridView. Flat binding appends one item per row; the tree variants
 * recurse by filtering the same table on a parent-key column, escaping the quoted key with
 * EscapeFilterValue. Items are only ever appended, so the order of calls decides the order in the
 * list: add a first prompt item before binding rows. GridViewBind sets DataKeyNames, and
 * CheckValue reads the first key value of each checked row through those DataKeys.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

namespace HE.Common
{
    /// <summary>
    /// 控件常用操作
    /// </summary>
    public class ControlBind
    {

        /// <summary>
        /// 下拉列表首项默认为请选择
        /// </summary>
        /// <param name="dp">绑定的DropDownList ID</param>
        public static void DropListFirst(DropDownList dp)
        {
            // The default prompt has an empty value, so code that reads the selection can test for
            // "" to tell that nothing was chosen.
            DropListFirst(dp, "==请选择==", "");
        }

        /// <summary>
        /// 为下拉列表首项赋值
        /// </summary>
        /// <param name="dp">绑定的DropDownList ID</param>
        /// <param name="text">显示内容</param>
        /// <param name="value">返回内容</param>
        public static void DropListFirst(DropDownList dp, string text, string value)
        {
            // Add appends to the end, so this item is first only when the list is still empty at
            // the time of the call.
            dp.Items.Add(new ListItem(text, value));
        }
        /// <summary>
        /// 为下拉列表框直接绑定一级
        /// </summary>
        /// <param name="dt">绑定数据集</param>
        /// <param name="dp">绑定的dropDownList ID</param>
        /// <param name="Text">显示字段</param>
        /// <param name="Value">返回字段</param>
        public static void DropListBind(DataTable dt, DropDownList dp, string Text, string Value)
        {
            // Text and Value are column names. Existing items are kept and rows are added in table
            // order; a DBNull cell becomes "" through ToString.
            foreach (DataRow dr in dt.Rows)
            {
                ListItem li = new ListItem();
                li.Text = dr[Text].ToString().Trim();
                li.Value = dr[Value].ToString().Trim();
                dp.Items.Add(li);
            }
        }

        /// <summary>
        /// 为下拉列表框绑定树形选单，递归调用本方法可铺建下拉树形节点
        /// </summary>
        /// <param name="dt">绑定的数据集</param>
        /// <param name="dp">绑定的DropDownList ID</param>
        /// <param name="Parent">父节点名称，即ID、Text属性的父级节点键名</param>
        /// <param name="ParentID">最初父节点键值铺建初始节点</param>
        /// <param name="Text">显示于下拉列表中的键名</param>
        /// <param name="Value">下拉列表的返回值键名（ID）</param>
        /// <param name="str">为下拉列表绑定时补占位元，第一次调用时赋""</param>
        public static void DropListNode(DataTable dt, DropDownList dp, string Parent, string ParentID, string Text, string Value, ref string str)
        {
            // Indent for the next depth, one full-width bar longer. With a top-level call using
            // str = "", a child shows as "├→A" and its children as "｜├→B".
            string k = str + "｜";
            // Single quotes in the key are doubled before quoting, so ParentID "a'b" gives the
            // filter Parent='a''b'. The column name itself is inserted as given.
            DataRow[] dra = dt.Select(string.Format("{0}='{1}'", Parent, EscapeFilterValue(ParentID)));//查询当前父节点
            for (int i = 0; i < dra.Length; i++)//遍历当前父节点下所有子节点
            {
                // The child's own value becomes the parent key searched for at the next level.
                string s = dra[i][Value].ToString();
                ListItem li = new ListItem();//为自定义下拉列表框赋值
                // Only the display text is trimmed; unlike DropListBind, the value on the next
                // line keeps its spaces.
                li.Text = str + "├→" + dra[i][Text].ToString().Trim();
                li.Value = dra[i][Value].ToString();
                dp.Items.Add(li);//绑定子节点
                // Recursing right after adding each child places its whole subtree directly below
                // it, which gives the list its tree order. The callee never reassigns its str, so
                // k stays the same for every sibling. Parent links in the data must not form a
                // cycle, or the recursion never ends.
                DropListNode(dt, dp, Parent, s, Text, Value, ref k);//递实调用本方法铺建孙节点
            }
        }



        /// <summary>
        /// 设置笼统的控件TreeView
        /// </summary>
        /// <param name="ParentIDName">父节关键字</param>
        /// <param name="ParentID">初始节点的父节关键字对应值</param>
        /// <param name="tvTree">绑定树形菜单控件</param>
        /// <param name="node">控件效果的节点</param>
        /// <param name="dt">绑定树型菜单的数据集</param>
        /// <param name="txtBind">显示文本列名</param>
        /// <param name="valBind">返回值列名</param>
        /// <param name="imgBind">ICO图标列名</param>
        /// <param name="navBind">链接目标地址</param>
        /// <param name="tarBind">链接目标窗口</param>
        /// <param name="tipBind">提示信息</param>
        public static void BuildTree(string ParentIDName, string ParentID, TreeView tvTree, TreeNode node, DataTable dt, string txtBind, string valBind, string imgBind, string navBind, string tarBind, string tipBind)
        {

            //过滤出所有满足条件的最高节点集合
            DataRow[] drRow = dt.Select(ParentIDName + "='" + EscapeFilterValue(ParentID) + "'");
            //循环查找所有最高节点以及下级节点
            foreach (DataRow dr in drRow)
            {
                // Each matching row becomes one node. Its Value is also the parent key used to
                // find its children.
                TreeNode tnChild = new TreeNode();
                tnChild.Value = dr[valBind].ToString();
                // A comma in txtBind names two columns. For example, "Name,Count" with row values
                // "Docs " and 3 gives "Docs(3)". Only the first two names are used, and only the
                // first value is trimmed.
                if (txtBind.Split(',').Length == 1)
                {
                    tnChild.Text = dr[txtBind].ToString().Trim();
                }
                else { tnChild.Text = string.Format("{0}({1})", dr[txtBind.Split(',')[0]].ToString().Trim(), dr[txtBind.Split(',')[1]]); }
                tnChild.ImageUrl = dr[imgBind].ToString() == "" ? "" : dr[imgBind].ToString();
                // The link, target window and tooltips all come from columns of the same row.
                tnChild.NavigateUrl = dr[navBind].ToString();
                tnChild.Target = dr[tarBind].ToString();
                tnChild.ToolTip = dr[tipBind].ToString();
                tnChild.ImageToolTip = dr[tipBind].ToString();
                // Children are built into tnChild before tnChild itself is attached, so the
                // subtree is complete when it joins the tree.
                BuildTree(ParentIDName, tnChild.Value, tvTree, tnChild, dt, txtBind, valBind, imgBind, navBind, tarBind, tipBind);
                //如果其他没有父级链接
                if (node == null)
                {
                    // A null node means the top level, so the first call should pass null to put
                    // its rows at the control root.
                    tvTree.Nodes.Add(tnChild);
                }
                else
                {
                    node.ChildNodes.Add(tnChild);
                }
            }
        }





        /// <summary>
        /// 绑定树形菜单的方法——TreeView控件
        /// </summary>
        /// <param name="tvTree"></param>
        /// <param name="node"></param>
        /// <param name="dt"></param>
        /// <param name="ParentIDName"></param>
        /// <param name="ParentID"></param>
        /// <param name="txtBind"></param>
        /// <param name="valBind"></param>
        /// <param name="imgBind"></param>
        /// <param name="navigateFormat"></param>
        /// <param name="target"></param>
        /// <param name="tipBind"></param>
        public static void BuildTree(TreeView tvTree, TreeNode node, DataTable dt, string ParentIDName, string ParentID, string txtBind, string valBind, string imgBind, string navigateFormat, string target, string tipBind)
        {
            //过滤出所有满足条件的最高节点集合
            DataRow[] drRow = dt.Select(ParentIDName + "='" + EscapeFilterValue(ParentID) + "'");
            //循环查找所有最高节点以及下级节点
            foreach (DataRow dr in drRow)
            {
                // This overload has the same parameter count as the one above with a different
                // type order. It builds links from a format string instead of per-row columns.
                TreeNode tnChild = new TreeNode();
                tnChild.Value = dr[valBind].ToString();
                if (txtBind.Split(',').Length == 1)
                {
                    tnChild.Text = dr[txtBind].ToString().Trim();
                }
                else { tnChild.Text = string.Format("{0}({1})", dr[txtBind.Split(',')[0]].ToString().Trim(), dr[txtBind.Split(',')[1]]); }
                tnChild.ImageUrl = dr[imgBind].ToString() == "" ? "" : dr[imgBind].ToString();
                // {0} is replaced by the node value, so "Edit.aspx?id={0}" with value 5 gives
                // "Edit.aspx?id=5". Any other placeholder in the format makes string.Format throw.
                tnChild.NavigateUrl = string.Format(navigateFormat, tnChild.Value);
                // One target window is shared by every node.
                tnChild.Target = target;
                tnChild.ToolTip = dr[tipBind].ToString();
                tnChild.ImageToolTip = dr[tipBind].ToString();
                // Depth-first recursion. Each node's children are attached before the node joins
                // its parent.
                BuildTree(tvTree, tnChild, dt, ParentIDName, tnChild.Value, txtBind, valBind, imgBind, navigateFormat, target, tipBind);
                //如果其他没有父级链接
                if (node == null)
                {
                    tvTree.Nodes.Add(tnChild);
                }
                else
                {
                    node.ChildNodes.Add(tnChild);
                }
            }
        }

        /// <summary>
        /// 清空下拉列表后绑定数据集，并选中值为selectedValue的项（无匹配时保留首项）
        /// </summary>
        public static void FillDropList(DataTable dt, DropDownList dp, string Text, string Value, int selectedValue)
        {
            // Clearing removes every earlier item, including any prompt added by DropListFirst.
            dp.Items.Clear();
            DropListBind(dt, dp, Text, Value);
            // The int is compared as text with the trimmed values from DropListBind. For example,
            // 7 matches a value of "7" but not "07".
            ListItem li = dp.Items.FindByValue(selectedValue.ToString());
            if (li != null)
            {
                // When no item matches, the selection is left as the control has it.
                dp.SelectedValue = li.Value;
            }
        }

        /// <summary>
        /// 绑定GridView：设置主键与页大小；setPageIndex为true时转到第pageIndex页，否则保留调用者设置的页码与编辑行
        /// </summary>
        public static void GridViewBind(GridView gv, DataTable dt, string dataKeyNames, int pageSize, int pageIndex, bool setPageIndex)
        {
            // Names are split on commas without trimming, so "ID, Type" gives the key " Type" with
            // a leading space.
            gv.DataKeyNames = dataKeyNames.Split(',');
            gv.PageSize = pageSize;
            // With false, the caller's current PageIndex and edit state stay as they are.
            if (setPageIndex)
            {
                gv.PageIndex = pageIndex;
            }
            gv.DataSource = dt;
            // DataBind must come after DataKeyNames and PageSize are set, so the keys and paging
            // apply to this binding.
            gv.DataBind();
        }

        /// <summary>
        /// 获取GridView中复选框选中行的主键值，以逗号分隔，无选中时返回""
        /// </summary>
        public static string CheckValue(GridView gv, string checkBoxId)
        {
            // Only rows in gv.Rows are scanned, which are the data rows currently rendered, that
            // is, the current page.
            System.Collections.Generic.List<string> ids = new System.Collections.Generic.List<string>();
            foreach (GridViewRow row in gv.Rows)
            {
                // Rows without a CheckBox of that ID are skipped rather than failing.
                CheckBox chb = row.FindControl(checkBoxId) as CheckBox;
                if (chb != null && chb.Checked)
                {
                    // DataKeys[...].Value is the value of the first key name only. The grid must
                    // have had DataKeyNames set when it was bound, as GridViewBind does.
                    ids.Add(gv.DataKeys[row.RowIndex].Value.ToString());
                }
            }
            // With checked rows 3 and 7 the result is "3,7"; with none, joining the empty list
            // gives "".
            return string.Join(",", ids);
        }

        /// <summary>
        /// 转义过滤表达式中的字符串值
        /// </summary>
        /// <param name="value">字符串值</param>
        /// <returns>转义后的字符串</returns>
        private static string EscapeFilterValue(string value)
        {
            // A null key passes through, and string.Format and concatenation both render it as "",
            // so the filter becomes column=''.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
