/*
 * Renders the ancestor chain of DataElement from the root down. It walks Parent links upward and
 * inserts each instance at index 0. The starting element uses FirstTemplate when set, the topmost
 * ancestor uses RootTemplate when set, and the rest use ItemTemplate. For C whose parent is B
 * whose parent is A, the children end up as Root(A), Item(B), First(C).
 */
using System.Web.UI;
using DTOFrameworks;
using System.ComponentModel;

namespace JaldaTec.Web.Controls
{
    [
    ParseChildren(true),
    PersistChildren(false)
    ]
    public class ReversalTree : Control, IDataElementBinder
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
        /// <summary>
        /// 普通项模版
        /// </summary>
        [Browsable(false),
        TemplateContainer(typeof(DataElementWebControl)),
        PersistenceMode(PersistenceMode.InnerProperty),
        Description("普通项模板")]
        public ITemplate ItemTemplate
        {
            get;
            set;
        }
        /// <summary>
        /// 第一项模版
        /// </summary>
        [Browsable(false),
        TemplateContainer(typeof(DataElementWebControl)),
        PersistenceMode(PersistenceMode.InnerProperty),
        Description("第一条数据项模板")]
        public ITemplate FirstTemplate
        {
            get;
            set;
        }
        /// <summary>
        /// 根项模版
        /// </summary>
        [Browsable(false),
        TemplateContainer(typeof(DataElementWebControl)),
        PersistenceMode(PersistenceMode.InnerProperty),
        Description("根数据项模板")]
        public ITemplate RootTemplate
        {
            get;
            set;
        }
        /// <summary>
        /// 第一条不同于其他数据项的控件引用
        /// </summary>
        private DataElementWebControl firstControl;

        protected override void CreateChildControls()
        {
            this.Controls.Clear();
            // Without ItemTemplate nothing is rendered, even when FirstTemplate or RootTemplate is
            // set.
            if (this.ItemTemplate == null)
            {
                ChildControlsCreated = true;
                return;
            }
            IDataElement de = this.DataElement;
            if (FirstTemplate != null)
            {
                firstControl = new DataElementWebControl();
                firstControl.DataElement = de;
                FirstTemplate.InstantiateIn(firstControl);
                // With FirstTemplate the walk continues from the parent, so the starting element
                // is not rendered twice; without it the starting element goes through the loop
                // like the rest.
                de = de.Parent;
                // Later instances are inserted before this one, so it stays last.
                this.Controls.AddAt(0, firstControl);
                firstControl.DataBind();
            }
            while (de != null && (!de.IsEmpty))
            {
                IDataElement p = de.Parent;
                // A node whose parent is null or empty is treated as the root.
                if (p == null || p.IsEmpty)
                {
                    if (RootTemplate != null)
                    {
                        DataElementWebControl ct = new DataElementWebControl();
                        ct.DataElement = de;
                        RootTemplate.InstantiateIn(ct);
                        this.Controls.AddAt(0, ct);
                        ct.DataBind();
                        // Leaving here changes nothing about the result, since p is null or empty
                        // and the loop would end anyway.
                        break;
                    }
                    else
                    {
                        // Without RootTemplate the root falls back to ItemTemplate.
                        DataElementWebControl ct = new DataElementWebControl();
                        ct.DataElement = de;
                        ItemTemplate.InstantiateIn(ct);
                        this.Controls.AddAt(0, ct);
                        ct.DataBind();
                    }
                }
                else
                {
                    DataElementWebControl ct = new DataElementWebControl();
                    ct.DataElement = de;
                    ItemTemplate.InstantiateIn(ct);
                    this.Controls.AddAt(0, ct);
                    ct.DataBind();
                }
                de = p;
            }
            ChildControlsCreated = true;
        }
        public override ControlCollection Controls
        {
            get
            {
                // Reading Controls creates the children first, so DataElement must be set before
                // anything accesses Controls.
                EnsureChildControls();
                return base.Controls;
            }
        }
    }
}
