/*
 * Decides whether a reply's edit form is shown by choosing what to store in DataElement. Anonymous
 * users get an EmptyDataElement with a message. When the element two levels up is non-empty, an
 * EmptyDataElement is stored instead if that element is sealed, has no event id, or its event
 * belongs to the current user. Otherwise the given value is stored.
 */
using System;
using FAQFrameworks;
using DTOFrameworks;

namespace JaldaTec.Web.Controls
{
    public class EditReplyControl : DataElementControl
    {
        // 问题类型的数据
        public override IDataElement DataElement
        {
            get
            {
                return base.DataElement;
            }
            // The access checks read the element two Parent steps above the value, not the value
            // itself.
            set
            {
                int userId=FAQContext.Current.User.UserId;

                // 匿名用户禁用
                if(userId==0)
                {
                    base.DataElement=new EmptyDataElement("匿名用户都没有权限");
                    return;
                }

                // 答案(回复)数据
                IDataElement answer=value.Parent.Parent;

                // 如果不是空的话
                if(answer!=null&&!answer.IsEmpty)
                {
                    // 如果已经封帖就显示为空
                    if(answer["@status"].Equals("sealed"))
                    {
                        base.DataElement=new EmptyDataElement();
                        return;
                    }

                    // 如果无法访问事件数据就显示为空
                    IDataElement eventId=answer["@eventId"];
                    if(eventId.IsEmpty)
                    {
                        base.DataElement=new EmptyDataElement();
                        return;
                    }

                    // 如果这个是自己的事件就显示为空
                    EventManager em=new EventManager();
                    if(em.GetElement(eventId)["UserId"].Equals(userId))
                    {
                        base.DataElement=new EmptyDataElement();
                        return;
                    }
                }
                base.DataElement=value;
            }
        }
    }
}
