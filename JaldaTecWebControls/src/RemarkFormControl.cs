/*
 * Decides whether the remark form is shown by what it stores in DataElement. Anonymous users get
 * an EmptyDataElement with a message. A non-empty element is replaced by an EmptyDataElement when
 * it has no event id, when its event belongs to someone else, or when it is sealed, so only the
 * element's own author sees the form while it is open.
 */
using System;
using FAQFrameworks;
using DTOFrameworks;

namespace JaldaTec.Web.Controls
{
    public class RemarkFormControl : DataElementControl
    {
        public override IDataElement DataElement
        {
            get
            {
                return base.DataElement;
            }
            set
            {
                IDataElement de = value;
                int userId = FAQContext.Current.User.UserId;

                // 匿名用户禁用
                if (userId == 0)
                {
                    base.DataElement = new EmptyDataElement("匿名用户无法评论");
                    return;
                }

                // A null or empty value skips these checks and reaches the base setter unchanged,
                // which may show Empty.
                if (de != null && (!de.IsEmpty))
                {
                    // 如果答案不可访问，就显示为空
                    IDataElement eventId = de["@eventId"];
                    if (eventId.IsEmpty)
                    {
                        base.DataElement = new EmptyDataElement();
                        return;
                    }

                    // 如果该评论不是自己的，就显示为空
                    EventManager em = new EventManager();
                    if(!em.GetElement(eventId)["UserId"].Equals(userId))
                    {
                        base.DataElement = new EmptyDataElement();
                        return;
                    }

                    // 如果问题已经封帖的话就显示为空
                    if (de["@status"].Equals("sealed"))
                    {
                        base.DataElement = new EmptyDataElement();
                        return;
                    }
                }
                base.DataElement = de;
            }
        }
    }
}
