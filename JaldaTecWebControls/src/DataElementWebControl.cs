/*
 * A naming container holding one data element, giving each template instance made by the list
 * views its own data and id scope.
 */
using DTOFrameworks;
using System.Web.UI;

namespace JaldaTec.Web.Controls
{
    /// <summary>
    /// 这是一个命名容器
    /// </summary>
    public class DataElementWebControl : Control, INamingContainer, IDataElementBinder
    {
        private IDataElement dataElement;
        public IDataElement DataElement
        {
            get
            {
                return dataElement;
            }
            set
            {
                dataElement = value;
            }
        }
    }
}
