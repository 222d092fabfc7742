/*
 * Shows its Normal content only to the owner of an unsealed topic. OnInit switches to Empty, and
 * the DataElement setter switches back to Normal when the element two levels up is not sealed and
 * its event belongs to the current user.
 */
using System;
using FAQFrameworks;
using DTOFrameworks;

namespace JaldaTec.Web.Controls
{
    public class FixAnswerControl : DataElementControl
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.ShowContent("Empty");
        }

        // 问题对象
        public override IDataElement DataElement
        {
            get
            {
                return base.DataElement;
            }
            set
            {
                // Storing through the base first lets it show Empty for an empty value before the
                // checks below run.
                base.DataElement = value;
                // 如果数据不是空的话，
                if (!base.DataElement.IsEmpty)
                {
                    // 如果没封帖的话，
                    if (!this.DataElement.Parent.Parent["@status"].Equals("sealed"))
                    {
                        // 取得所属事件的数据
                        EventManager em = new EventManager();
                        IDataElement evt = em.GetElement(this.DataElement.Parent.Parent["@eventId"]);

                        // 取得作者自己的编号
                        int userId = FAQContext.Current.User.UserId;

                        // 如果这个是自己的事件的话，
                        if (evt["UserId"].Equals(userId))
                        {
                            //显示正常内容
                            this.ShowContent("Normal");
                        }
                    }
                }
            }
        }
    }
}
