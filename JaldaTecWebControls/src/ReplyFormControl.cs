/*
 * Decides whether the reply form for a question is shown by what it stores in DataElement.
 * Anonymous users get an EmptyDataElement with a message. A non-empty question is replaced by an
 * EmptyDataElement when it is sealed, has no event id, was asked by the current user, or already
 * has a reply whose event belongs to the current user. Null or empty values pass through
 * unchanged.
 */
using System;
using FAQFrameworks;
using DTOFrameworks;

namespace JaldaTec.Web.Controls
{
    public class ReplyFormControl : DataElementControl
    {
        // 问题类型的数据
        public override IDataElement DataElement
        {
            get
            {
                return base.DataElement;
            }
            set
            {
                // 匿名用户禁用
                if (FAQContext.Current.User.UserId == 0)
                {
                    base.DataElement = new EmptyDataElement("匿名用户都没有权限");
                    return;
                }
                IDataElement de = value;

                // 如果不是空的话
                if (de != null && (!de.IsEmpty))
                {
                    // 如果已经封帖则显示为空
                    if (de["@status"].Equals("sealed"))
                    {
                        base.DataElement = new EmptyDataElement();
                        return;
                    }

                    // 如果无法访问事件数据就显示为空
                    IDataElement eventId = de["@eventId"];
                    if (eventId.IsEmpty)
                    {
                        base.DataElement = new EmptyDataElement();
                        return;
                    }

                    // 如果这个是自己的事件就显示为空
                    EventManager em = new EventManager();
                    if (em.GetElement(eventId)["UserId"].Equals(FAQContext.Current.User.UserId))
                    {
                        base.DataElement = new EmptyDataElement();
                        return;
                    }

                    // 如果自己已经回复过就不能再次回复了
                    int userId=FAQContext.Current.User.UserId;

                    // 如果没有回复数据就到此为止了
                    IDataElement replys = de["Replys"];
                    // An empty Replys element means nobody has replied yet, so the form is
                    // allowed.
                    if (!replys.IsEmpty)
                    {
                        IDataElement replyEvt;
                        foreach(IDataElement tmp in replys["Content"])
                        {
                            // Each reply's event is fetched to learn its author; a reply whose
                            // event comes back empty is skipped rather than counted as the current
                            // user's.
                            replyEvt=em.GetElement(tmp["@eventId"]);
                            // 如果回复数据可以访问并发现自己已经回复过了
                            if(!replyEvt.IsEmpty && replyEvt["UserId"].Equals(userId))
                            {
                                // 就不能再次回复了
                                base.DataElement = new EmptyDataElement();
                                return;
                            }
                        }
                        
                    }
                }
                base.DataElement = de;
            }
        }
    }
}
