/*
 * Renders a tree by walking a cursor-style visitor depth-first and emitting template instances in
 * document order. On each level it emits a MoveChild marker, the first child's item and that
 * child's subtree. Then each sibling gets a MoveNext marker, its item and its subtree, and a
 * MoveUp marker closes the level before the cursor steps back up. Every instance is a
 * DataElementTemplateControl carrying the accumulated prefix; only item instances receive data.
 */
using System;
using DTOFrameworks;
using System.Web.UI;
using System.ComponentModel;

namespace JaldaTec.Web.Controls
{
    /// <summary>
    /// 批量控件，给定一个树，就显示该树上每个节点，及其之下的树，
    /// 用来显示回复时非常有效，可以找到根上的节点，
    /// 显示该节点下的所有节点，方便层次结构的显示。
    /// </summary>
    [
        Obsolete("使用新的TreeElement代替"),
        ParseChildren(true),
        PersistChildren(false)
    ]
    class HierarchicalElement : Control, INamingContainer
    {
        // 树状固定访问的对象，永远从根节点开始访问
        private ITreeVisitor<IDataElement> visitor;
        // 当前节点的数据
        private IDataElement de;
        /// <summary>
        /// Reused for every instance created; after rendering it refers only to the last one.
        /// </summary>
        private DataElementTemplateControl ctr;

        public HierarchicalElement()
        {
            ChildControlsCreated = false;
        }
        protected override void CreateChildControls()
        {
            // Clearing first keeps a rebuild from adding a second copy; the walk starts with an
            // empty prefix, and nothing at all is emitted when the current node has no first
            // child.
            this.Controls.Clear();
            // 递归显示每个层次的节点
            ListChild(string.Empty);
            ChildControlsCreated = true;
        }
        // 递归方法，移动到第一子节点，再往下递归移动，并显示每个节点数据。
        private void ListChild(string level)
        {
            // 如果有第一子节点的话
            if (visitor.MoveFirstChild())
            {
                // 并模板不是null的话
                if (MoveChildTemplate != null)
                {
                    // 创建控件
                    ctr = new DataElementTemplateControl();

                    // Marker instances for MoveChild, MoveNext and MoveUp get the level but no
                    // DataElement, so it is still null when they are bound.
                    ctr.Level = level;

                    // 把模板实例化进来
                    MoveChildTemplate.InstantiateIn(ctr);

                    // 把控件加入到控件集合中去
                    this.Controls.Add(ctr);

                    // 如果创建子控件之前没有数据绑定方法的话，这里是需要设置数据绑定的
                    ctr.DataBind();
                }

                // 如果模板是非null的话
                if (ItemTemplate != null)
                {
                    // 获取第一节点的数据
                    de = visitor.GetValue();

                    // 创建控件
                    ctr = new DataElementTemplateControl();

                    ctr.Level = level;

                    // 把模板实例化到控件里来
                    ItemTemplate.InstantiateIn(ctr);

                    // 把控件加入到控件集合中来
                    this.Controls.Add(ctr);

                    // 设置数据
                    ctr.DataElement = de;

                    // The first child's subtree is rendered before any sibling. The sibling loop
                    // then needs the cursor back on that child, which holds when each successful
                    // MoveFirstChild is paired with the closing MoveUp and a failed one leaves the
                    // cursor where it was.
                    ctr.DataBind();
                }

                // 递归调用，向下移动
                ListChild(level + Level);

                // 向后在没有节点为止，
                while (visitor.MoveNext())
                {
                    // 并模板不是null的话
                    if (MoveNextTemplate != null)
                    {
                        // 创建控件
                        ctr = new DataElementTemplateControl();

                        // Each sibling repeats the pattern of the first child: MoveNext marker,
                        // item, then subtree.
                        ctr.Level = level;
                        // 注意模版的级联关系，如果没有就不创建。

                        // 把模板实例化进来
                        MoveNextTemplate.InstantiateIn(ctr);

                        // 把控件加入到控件集合中去
                        this.Controls.Add(ctr);

                        // 如果创建子控件之前没有数据绑定方法的话，这里是需要设置数据绑定的
                        ctr.DataBind();
                    }

                    // 如果模板是非null的话
                    if (ItemTemplate != null)
                    {
                        // 把节点当前的数据创建出来
                        de = visitor.GetValue();

                        // 把控件创建出来
                        ctr = new DataElementTemplateControl();

                        // 把模板实例化到每个控件中去
                        ItemTemplate.InstantiateIn(ctr);

                        // 把控件加入到显示控件集合中
                        this.Controls.Add(ctr);

                        // 设置数据给子控件
                        ctr.DataElement = de;

                        // Level is set here after the instance is added but still before DataBind,
                        // so its bindings see the same prefix as the first child's item.
                        ctr.Level = level;

                        // 绑定数据
                        ctr.DataBind();
                    }

                    // 递归调用，向下移动
                    ListChild(level + Level);
                }

                // 如果模板是非null的话
                if (MoveUpTemplate != null)
                {
                    // 创建控件
                    ctr = new DataElementTemplateControl();

                    // 把模板实例化进来
                    MoveUpTemplate.InstantiateIn(ctr);

                    // 把控件加入到显示控件集合中去
                    this.Controls.Add(ctr);

                    // After the last sibling, the MoveUp marker is emitted at this level's prefix,
                    // and the cursor then returns to the parent so the caller's sibling loop
                    // continues from there.
                    ctr.Level = level;

                    // 设置数据绑定
                    ctr.DataBind();
                }
                // 向上移动
                visitor.MoveUp();
            }
        }
        /// <summary>
        /// Appended once per depth: with Level "--" the top children get "", theirs "--", the next
        /// "----"; an unset Level is null, and concatenating null adds nothing, so every prefix
        /// stays empty.
        /// </summary>
        public string Level
        {
            get;
            set;
        }
        /// <summary>
        /// 一个树状数据访问类
        /// </summary>
        public object Visitor
        {
            set
            {
                // A value that is not an ITreeVisitor<IDataElement> is ignored and the previous
                // visitor stays; the visitor must be set before children are created, since the
                // walk starts by calling it.
                if (value is ITreeVisitor<IDataElement>)
                {
                    visitor = (ITreeVisitor<IDataElement>)value;
                }
            }
            get
            {
                return visitor;
            }
        }
        /// <summary>
        /// 移动到第一子项的模板
        /// </summary>
        [Browsable(false),
        TemplateContainer(typeof(DataElementTemplateControl)),
        PersistenceMode(PersistenceMode.InnerProperty),
        Description("移动到首个子数据")]
        public ITemplate MoveChildTemplate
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
            get;
            set;
        }
        /// <summary>
        /// 移动到下一数据项的模板
        /// </summary>
        [Browsable(false),
        TemplateContainer(typeof(DataElementTemplateControl)),
        PersistenceMode(PersistenceMode.InnerProperty),
        Description("移动到下一个数据项")]
        public ITemplate MoveNextTemplate
        {
            get;
            set;
        }
        /// <summary>
        /// 移动到上一数据项的模板
        /// </summary>
        [Browsable(false),
        TemplateContainer(typeof(DataElementTemplateControl)),
        PersistenceMode(PersistenceMode.InnerProperty),
        Description("移动到上一数据项")]
        public ITemplate MoveUpTemplate
        {
            get;
            set;
        }
    }
}
