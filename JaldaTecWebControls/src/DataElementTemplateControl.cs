/*
 * A naming container carrying one data element and a Level string for template instances; the tree
 * controls set Level to the indentation prefix of the node's depth.
 */
using DTOFrameworks;
using System.Web.UI;

namespace JaldaTec.Web.Controls
{
    /// <summary>
    /// 数据处理控件
    /// 用于给模板对象批量分配数据的控件载体
    /// </summary>
    public class DataElementTemplateControl : Control, IDataElementBinder,INamingContainer
    {
        public IDataElement DataElement
        {
            get;
            set;
        }

        private string level;
        public string Level
        {
            get
            {
                return level;
            }
            set
            {
                level = value;
            }
        }
    }
}
