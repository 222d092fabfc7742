/*
 * Renders a data element tree recursively, visiting each node's children in order. A non-empty
 * node gets a Header instance. Each child then gets an ItemHeader, an Item carrying the
 * indentation prefix, the child's own subtree and an ItemFooter, and a Footer closes the node.
 * Every instance is a fresh DataElementTemplateControl holding the node or child it belongs to.
 */
using DTOFrameworks;
using System.Web.UI;
using System.ComponentModel;

namespace JaldaTec.Web.Controls
{
    /// <summary>
    /// 树状结构的数据控件，
    /// 把模板对象分成头、数据项头、数据项可视化、数据项脚、脚几个部分。
    /// </summary>
    [
        ParseChildren(true),
        PersistChildren(false)
    ]
    public class TreeElement : Control, IDataElementBinder
    {
        /// <summary>
        /// Reused for each instance created; after rendering it refers only to the last one.
        /// </summary>
        private DataElementTemplateControl ctr;
        private IDataElement dataElement;
        public TreeElement()
        {
            ChildControlsCreated = false;
        }
        /// <summary>
        /// Rebuilds from scratch with an empty prefix. For a root with children A and B, the order
        /// is Header(root), ItemHeader(A), Item(A), then A's own Header, items and Footer,
        /// ItemFooter(A), ItemHeader(B), Item(B), B's subtree, ItemFooter(B), Footer(root).
        /// </summary>
        protected override void CreateChildControls()
        {
            this.Controls.Clear();
            // 显示每个层次的节点
            ListChild(this.dataElement, string.Empty);
            ChildControlsCreated = true;
        }
        // 递归方法，移动到第一子节点，再往下递归移动，并显示每个节点数据。
        private void ListChild(IDataElement currentDE, string level)
        {
            // 如果不是空元素
            if (!currentDE.IsEmpty)
            {
                // 并模板不是null的话
                if (HeaderTemplate != null)
                {
                    // 创建控件
                    ctr = new DataElementTemplateControl();

                    // 设置数据
                    ctr.DataElement = currentDE;

                    // 把模板实例化进来
                    HeaderTemplate.InstantiateIn(ctr);

                    // 把控件加入到控件集合中去
                    this.Controls.Add(ctr);

                    // 如果创建子控件之前没有数据绑定方法的话，这里是需要设置数据绑定的
                    ctr.DataBind();
                }

                // 遍历所有的子数据，并进行显示
                foreach (IDataElement de in currentDE)
                {
                    // 如果模板是非null的话
                    if (ItemHeaderTemplate != null)
                    {
                        // 创建控件
                        ctr = new DataElementTemplateControl();

                        // 设置数据
                        ctr.DataElement = de;

                        // 把模板实例化进来
                        ItemHeaderTemplate.InstantiateIn(ctr);

                        // 把控件加入到控件集合中去
                        this.Controls.Add(ctr);

                        // 如果创建子控件之前没有数据绑定方法的话，这里是需要设置数据绑定的
                        ctr.DataBind();
                    }

                    // 创建控件
                    ctr = new DataElementTemplateControl();
                    // 设置数据
                    ctr.DataElement = de;

                    // 设置级别，以便子循环中用到
                    ctr.Level = level;

                    // 把模板实例化进来
                    ItemTemplate.InstantiateIn(ctr);

                    // 把控件加入到控件集合中去
                    this.Controls.Add(ctr);

                    // 如果创建子控件之前没有数据绑定方法的话，这里是需要设置数据绑定的
                    ctr.DataBind();

                    // 递归调用，向下移动
                    ListChild(de, level + Level);

                    // 如果模板是非null的话
                    if (ItemFooterTemplate != null)
                    {
                        // 创建控件
                        ctr = new DataElementTemplateControl();

                        // 设置数据
                        ctr.DataElement = de;

                        // 把模板实例化进来
                        ItemFooterTemplate.InstantiateIn(ctr);

                        // 把控件加入到控件集合中去
                        this.Controls.Add(ctr);

                        // 如果创建子控件之前没有数据绑定方法的话，这里是需要设置数据绑定的
                        ctr.DataBind();
                    }
                }

                // 在结束的时候，如果脚模板是非null的话
                if (FooterTemplate != null)
                {
                    // 创建控件
                    ctr = new DataElementTemplateControl();
                    // 设置数据
                    ctr.DataElement = currentDE;

                    // 把模板实例化进来
                    FooterTemplate.InstantiateIn(ctr);

                    // 把控件加入到控件集合中去
                    this.Controls.Add(ctr);

                    // 如果创建子控件之前没有数据绑定方法的话，这里是需要设置数据绑定的
                    ctr.DataBind();
                }
            }
        }
        /// <summary>
        /// 控制节点展开的间隔符
        /// </summary>
        public string Level
        {
            // Appended once per depth: with Level ".." the top items get "", their children "..",
            // grandchildren "...."; an unset Level is null and adds nothing.
            get;
            set;
        }
        /// <summary>
        /// 循环数据项前头部模板
        /// </summary>
        [Browsable(false),
        TemplateContainer(typeof(DataElementTemplateControl)),
        PersistenceMode(PersistenceMode.InnerProperty),
        Description("循环数据项前的头模板")]
        public ITemplate HeaderTemplate
        {
            // Emitted once for every non-empty node and bound to it; a node with no children still
            // gets Header and Footer with nothing between them.
            get;
            set;
        }
        /// <summary>
        /// 循环数据项后脚部模板
        /// </summary>
        [Browsable(false),
        TemplateContainer(typeof(DataElementTemplateControl)),
        PersistenceMode(PersistenceMode.InnerProperty),
        Description("循环数据项后的脚模板")]
        public ITemplate FooterTemplate
        {
            get;
            set;
        }
        /// <summary>
        /// 数据项可视化模板
        /// </summary>
        [Browsable(false),
        TemplateContainer(typeof(DataElementTemplateControl)),
        PersistenceMode(PersistenceMode.InnerProperty),
        Description("普通项模板")]
        public ITemplate ItemTemplate
        {
            // Used for every child unconditionally, so it must be set whenever the tree has
            // children; only these instances carry the Level prefix.
            get;
            set;
        }
        /// <summary>
        /// 数据项可视化模板之前头部模板
        /// </summary>
        [Browsable(false),
        TemplateContainer(typeof(DataElementTemplateControl)),
        PersistenceMode(PersistenceMode.InnerProperty),
        Description("数据项前的头模板")]
        public ITemplate ItemHeaderTemplate
        {
            // ItemHeader and ItemFooter surround each child's item and subtree and are bound to
            // the child.
            get;
            set;
        }
        /// <summary>
        /// 数据项可视化模板之后脚部模板
        /// </summary>
        [Browsable(false),
        TemplateContainer(typeof(DataElementTemplateControl)),
        PersistenceMode(PersistenceMode.InnerProperty),
        Description("数据项后的脚模板")]
        public ITemplate ItemFooterTemplate
        {
            get;
            set;
        }
        /// <summary>
        /// The root of the walk; it is read only when children are created.
        /// </summary>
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
