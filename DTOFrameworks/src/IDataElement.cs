using System.Collections;

namespace DTOFrameworks
{
    /// <summary>
    ///表示文档中的一个数据元素，可以是XmlElement，也可以是XmlAttribute,也可以是List<string>等
    /// 该类用来记录数据上下文
    /// 数据元素最大的好处是可缓存大数据
    /// </summary>
    public interface IDataElement:IEnumerable
    {
        /// <summary>
        /// What Value holds depends on the element kind, for example a string for an attribute or a
        /// string array for a node list.
        /// </summary>
        object Value { get; set; }

        /// <summary>
        /// amap attributes
        /// 用于map到属性级
        /// expample de["att"] 返回
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        IDataElement this[string key] { get; set; }

        IDataElement this[int index] { get; set; }

        /// <summary>
        /// add child element
        /// </summary>
        /// <param name="de"></param>
        /// <returns>返回DataElement，以便后来做更复杂的处理</returns>
        IDataElement Add(IDataElement de);

        IEnumerable GetKeys();

        IDataElement Parent
        {
            get;
            set;
        }

        /// <summary>
        /// Each kind decides emptiness itself, for example no nodes, or a null or empty attribute
        /// value.
        /// </summary>
        bool IsEmpty { get; }
    }
}
