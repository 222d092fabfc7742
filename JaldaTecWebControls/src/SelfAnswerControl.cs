/*
 * Stores the current user's reply and, when it is empty, clears the shown content if the topic two
 * levels up is sealed or belongs to the current user.
 */
using System;
using FAQFrameworks;
using DTOFrameworks;

namespace JaldaTec.Web.Controls
{
    public class SelfAnswerControl : DataElementControl
    {
        // 回复类型的数据
        public override IDataElement DataElement
        {
            get
            {
                return base.DataElement;
            }
            set
            {
                base.DataElement = value;

                // 如果自己的回复是空的，而且是已经封帖或者该问题是自己的，
                // 则不显示各种回复的样式，因为只剩下显示自己的样式了。
                if (base.DataElement.IsEmpty)
                {
                    // 如果是已经封帖的话，则
                    if (base.DataElement.Parent.Parent["@status"].Equals("sealed"))
                    {
                        // 不显示自己的样式
                        this.Controls.Clear();
                    }

                    // 如果问题是自己的，则
                    EventManager em = new EventManager();
                    IDataElement de = em.GetElement(base.DataElement.Parent.Parent["@eventId"]);
                    // Clearing removes only the displayed content; the named contents stay in the
                    // base dictionary, and ShowContent could add one back.
                    if (de["UserId"].Equals(FAQContext.Current.User.UserId))
                    {
                        // 不显示自己的样式
                        this.Controls.Clear();
                    }
                }
            }
        }
    }
}
