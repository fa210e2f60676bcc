/*
 * Stores flat records as children of the root element in an XML file. Each record is tagged with
 * an ID attribute taken from Utils.GetGUID. Each operation loads the file into this document,
 * changes it and saves it back. One Add overload and Update store fields as child elements, while
 * the parented Add stores them as attributes, so Update does not change records written by that
 * overload. Text is stripped of control characters that XML 1.0 does not allow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.Text.RegularExpressions;
using System.Web;

namespace HE.Common.XML
{
    /// <summary>
    /// XmlOperate 的摘要说明 继承于XmlDocument
    /// 完成对XML的读写操作
    /// </summary>
    public class XmlOperate : XmlDocument
    {
        public XmlOperate()
        {
            // Set once, so every later Load on this instance loads without fetching external
            // resources.
            XmlResolver = null;
        }

        /// <summary>
        /// 添加新元素
        /// </summary>
        /// <param name="fileName">被添加的XML文件名</param>
        /// <param name="elementName">添加的XML文档元素名称</param>
        /// <param name="keyAndVaules">添加的XML文档键和值集合</param>
        /// <returns>布尔值</returns>
        public bool Add(string fileName, string elementName, Dictionary<string, object> keyAndVaules)
        {
            // An empty dictionary returns false before the file is touched.
            if (keyAndVaules.Count == 0)
            {
                return false;
            }
            Load(fileName);
            XmlElement element = CreateElement(elementName);
            // The ID attribute is what Delete and Update match on.
            element.SetAttribute("ID", Utils.GetGUID());
            //循环元素名
            foreach (string key in keyAndVaules.Keys)
            {
                //创建子节点
                XmlElement subElement = element.OwnerDocument.CreateElement(key);
                //赋值
                subElement.InnerText = FiltrateControlCharacter(keyAndVaules[key].ToString());
                //添加到元素中
                element.AppendChild(subElement);
            }
            //将元素添加到XML中
            this.SelectSingleNode(DocumentElement.Name).AppendChild(element);
            // Save overwrites the file with the whole document.
            Save(fileName);
            return true;
        }

        /// <summary>
        /// 添加新元素
        /// </summary>
        /// <param name="fileName">被添加的XML文件名</param>
        /// <param name="parentID">添加节点的父节点ID  为""则添加到根节点下</param>
        /// <param name="elementName">添加的XML文档元素名称</param>
        /// <param name="keyAndVaules">添加的XML文档键和值集合</param>
        /// <returns>布尔值</returns>
        public bool Add(string fileName, string parentID, string elementName, Dictionary<string, object> keyAndVaules)
        {
            // An empty dictionary returns false and the file is not loaded or saved.
            if (keyAndVaules.Count == 0)
            {
                return false;
            }
            Load(fileName);
            XmlElement element = CreateElement(elementName);

            //添加节点的唯一标识ID
            element.SetAttribute("ID", Utils.GetGUID());

            //循环添加属性
            foreach (string key in keyAndVaules.Keys)
            {
                // Values become attributes here, and a null value makes ToString throw.
                element.SetAttribute(key, FiltrateControlCharacter(keyAndVaules[key].ToString()));
            }

            // Only the exact empty string selects the root; a null parentID is searched for as an
            // ID and never matches.
            if (parentID == "")
            {
                //添加到根节点下
                this.SelectSingleNode(DocumentElement.Name).AppendChild(element);
            }
            else
            {
                //添加到指定父节点下
                XmlNodeList xmlList = this.SelectSingleNode(DocumentElement.Name).ChildNodes;
                // Only direct children of the root are searched, so records can be nested one
                // level deep. If several match, each AppendChild moves the element, and it ends
                // under the last match.
                foreach (XmlNode xmlNode in xmlList)
                {
                    XmlElement header = xmlNode as XmlElement;
                    //如果找到父节点
                    if (header != null && header.GetAttribute("ID") == parentID)
                    {
                        //添加节点
                        header.AppendChild(element);
                    }
                }
            }
            //保存文件
            Save(fileName);
            //未找到父节点时元素未被添加
            return element.ParentNode != null;
        }


        /// <summary>
        /// 删除XML中的某个元素
        /// </summary>
        /// <param name="fileName">XML文件名</param>
        /// <param name="ID">要删除元素的ID</param>
        /// <returns>删除成功的记录数</returns>
        public int Delete(string fileName, string ID)
        {
            //返回删除数量
            int number = 0;
            // The ID to delete may list several IDs separated by commas.
            Load(fileName);
            //查找到所有的根元素
            XmlNodeList xmlList = this.SelectSingleNode(DocumentElement.Name).ChildNodes;
            // Removal happens from a copied list, because removing nodes from the live ChildNodes
            // while enumerating it would disturb the iteration.
            List<XmlNode> nodes = new List<XmlNode>();
            foreach (XmlNode xmlNode in xmlList)
            {
                nodes.Add(xmlNode);
            }
            foreach (XmlNode xmlNode in nodes)
            {
                XmlElement header = xmlNode as XmlElement;
                //如果查找到此ID（多个ID以逗号分隔）对应的元素，删除此元素
                if (header != null && Array.IndexOf(ID.Split(','), header.GetAttribute("ID")) >= 0)
                {
                    this.SelectSingleNode(DocumentElement.Name).RemoveChild(xmlNode);
                    number += 1;
                }
            }
            Save(fileName);
            // The count of removed records; 0 when nothing matched, and the file is still saved.
            return number;
        }

        /// <summary>
        /// 更新XML文件
        /// </summary>
        /// <param name="fileName">XML文件名</param>
        /// <param name="ID">节点的ID</param>
        /// <param name="keyAndVaules">更新的元素名和数值</param>
        /// <returns>成功与否，true则成功，否则不成功</returns>
        public bool Update(string fileName, string ID, Dictionary<string, object> keyAndVaules)
        {
            // An empty dictionary returns false without loading.
            if (keyAndVaules.Count == 0)
            {
                return false;
            }

            Load(fileName);
            XmlNodeList list = this.SelectSingleNode(DocumentElement.Name).ChildNodes;
            // Every direct child with a matching ID is updated, and only child elements whose
            // names equal a key change. Keys with no such element are not added, and true is
            // returned even if nothing matched.
            foreach (XmlNode node in list)
            {
                XmlElement element = node as XmlElement;
                //如果查找到此ID对应的元素，修改该此元素
                if (element != null && element.GetAttribute("ID") == ID)
                {
                    XmlNodeList subList = element.ChildNodes;
                    foreach (XmlNode subNode in subList)
                    {
                        XmlElement subElement = subNode as XmlElement;
                        //循环赋值需要修改的元素
                        foreach (string key in keyAndVaules.Keys)
                        {
                            if (subElement != null && subElement.Name == key)
                            {
                                subElement.InnerText = FiltrateControlCharacter(keyAndVaules[key].ToString());
                            }
                        }
                    }
                }
            }
            Save(fileName);
            return true;
        }

        /// <summary>
        /// 读取XML
        /// </summary>
        /// <param name="fileName">XML文件名</param>
        /// <returns>查找XML文件构成的数据集合</returns>
        public DataSet GetXML(string fileName)
        {
            DataSet dataSet = new DataSet();
            // ReadXml infers the tables from the element structure, so the shape of the result
            // follows the file.
            dataSet.ReadXml(fileName);
            return dataSet;
        }

        /// <summary>
        /// 过滤特殊字符
        /// </summary>
        /// <param name="content">要过滤的字符串</param>
        /// <returns>过滤后的字符串</returns>
        private string FiltrateControlCharacter(string content)
        {
            // Removes characters 0x00–0x08, 0x0B, 0x0C and 0x0E–0x1F while keeping tab, LF and CR.
            // For example, "a\x01b" becomes "ab".
            return Regex.Replace(content, @"[\x00-\x08\x0B-\x0C\x0E-\x1F]", "");
        }
    }
}
