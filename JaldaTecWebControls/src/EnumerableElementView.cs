/*
 * Repeats ItemTemplate once per child of DataElement. Each child gets a fresh
 * DataElementWebControl that receives the template, is added, is handed the child and is then
 * bound, so the template's expressions see their own item.
 */
using System.ComponentModel;
using DTOFrameworks;
using FAQFrameworks;
using System.Web.UI;

namespace JaldaTec.Web.Controls
{
    /// <summary>
    /// ParseChildren(true) makes the inner markup set properties such as ItemTemplate instead of
    /// becoming child controls.
    /// </summary>
    [
        ParseChildren(true),
        PersistChildren(false)
    ]
    public class EnumerableElementView : Control, IDataElementBinder
    {
        private IDataElement dataElement;

        public EnumerableElementView()
        {
            this.ChildControlsCreated = false;
        }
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
        private ITemplate itemTemplate;
        /// <summary>
        /// 数据项可视化模板
        /// </summary>
        [
            Browsable(false),
            TemplateContainer(typeof(DataElementWebControl)),
            PersistenceMode(PersistenceMode.InnerProperty),
            Description("普通项模板"),
        ]
        public ITemplate ItemTemplate
        {
            get
            {
                return itemTemplate;
            }
            set
            {
                itemTemplate = value;
            }
        }
        /// <summary>
        /// Any read of Controls builds the children first, so DataElement must be assigned before
        /// anything touches Controls; the items reflect whatever DataElement holds at that moment.
        /// </summary>
        public override ControlCollection Controls
        {
            get
            {
                EnsureChildControls();
                return base.Controls;
            }
        }
        protected override void CreateChildControls()
        {
            // Clearing first keeps a rebuild from appending a second set of items after the first.
            this.Controls.Clear();                

            // 数据项模板可以为null
            if (ItemTemplate != null)
            {
                // With ItemTemplate null no items are made and DataElement is not enumerated at
                // all.
                foreach(IDataElement de in DataElement)
                {
                    DataElementWebControl ctr=new DataElementWebControl();
        
                    // 创建数据项可视化模板，也可以是null。
                    ItemTemplate.InstantiateIn(ctr);
        
                    // 把数据项控件添加到这个控件的控件集合中
                    this.Controls.Add(ctr);

                    // 因为控件已经创建好了，所以必须给出数据
                    ctr.DataElement=de;

                    ctr.DataBind();
                }
            }
            ChildControlsCreated=true;
        }
    }
}
