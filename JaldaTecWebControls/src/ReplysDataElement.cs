/*
 * Wraps a replies element and splits its Content into three views read by name. TopAnswer is the
 * reply whose event id matches the top marker, SelfAnswer is the current user's reply, and
 * OtherAnswers holds one reply per remaining user, highest event id first. A missing top or self
 * answer becomes an EmptyDataElement, so these reads never return null. Any other name goes to the
 * wrapped element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DTOFrameworks;
using System.Collections;
using FAQFrameworks;

namespace JaldaTec.Web.Controls
{
    public class ReplysDataElement : CustomDataElement
    {
        // 这个用来保存标准答案
        private IDataElement topAnswer;
        // 这个用来缓存当前用户回复的数据
        private IDataElement selfAnswer;
        // 其他人的回复排序的数据，方便让当前用户回复的数据有序的加入进来
        private SortedDictionary<object, IDataElement> sortedDic;

        private List<IDataElement> list = new List<IDataElement>();
        public ReplysDataElement(IDataElement replys) : base(replys)
        {
            // 创建字典对象
            sortedDic = new SortedDictionary<object, IDataElement>();

            // 创建一个比较对象，用来对回复数据排序
            IComparer<IDataElement> comparer = new ReplysComparer();

            // 先隔离出作者自己的回复，再对剩余的进行排序
            if (!replys.IsEmpty)
            {
                IDataElement repls = replys["Content"];
                // Holds the top answerer's user id, used after the loop to drop that person from
                // the others.
                object userId = null;
                // 遍历所有的回复
                foreach (IDataElement de in repls)
                {
                    // The top check runs before the self check, so a current user's reply that is
                    // also the top answer lands in topAnswer, not selfAnswer.
                    EventManager em = new EventManager();
                    // 得到回复的事件对象
                    IDataElement replyEvt = em.GetElement(de["@eventId"]);

                    // 如果是标准答案
                    if (de["@eventId"].Equals(replys["@top"]))
                    {
                        topAnswer = de;
                        // 缓存标准答案数据用户的编号
                        userId = replyEvt["UserId"].Value;
                        continue;
                    }

                    // 如果是回复者自己的事件则缓存起来
                    if (replyEvt["UserId"].Equals(FAQContext.Current.User.UserId))
                    {
                        // When the current user replied more than once, the last reply enumerated
                        // is kept.
                        selfAnswer = de;
                        continue;
                    }

                    // 如果是其他人的回复，先缓存到一个字典中
                    sortedDic[replyEvt["UserId"].Value] = de;
                }

                // 如果有标准答案的用户，则从字典中移除
                if (userId != null)
                {
                    // The others map is keyed by user id, so it keeps one reply per user, the last
                    // enumerated, and the ids must be comparable with each other; removing the top
                    // answerer's key also drops that person's other reply.
                    sortedDic.Remove(userId);
                }

                // 得到排序后的数据
                list = new List<IDataElement>(sortedDic.Values);
                // The comparer orders by event id descending: ids 5 and 9 give 9 - 5 = 4, so 9
                // comes before 5.
                list.Sort(comparer);
            }

            // 如果没有自己的答案
            if (selfAnswer == null)
            {
                // 为了方便就设置成空
                selfAnswer = new EmptyDataElement("没有自己的答案", replys);
            }
            if (topAnswer == null)
            {
                // 为了方便就设置成空
                topAnswer = new EmptyDataElement("没有标准答案", replys);
            }
        }

        #region 重新定义各个属性
        public override IDataElement this[string attrName]
        {
            get
            {
                if (attrName == "TopAnswer")
                {
                    return topAnswer;
                }
                if (attrName == "SelfAnswer")
                {
                    return selfAnswer;
                }
                if (attrName == "OtherAnswers")
                {
                    // On empty replies, OtherAnswers is an empty array.
                    return new ArrayDataElement(list.ToArray());
                }
                return base[attrName];
            }
            set
            {
                base[attrName] = value;
            }
        }
        #endregion
        // 回复内容比较对象，用来排序
        private class ReplysComparer : IComparer<IDataElement>
        {
            #region IComparer<IDataElement> 成员

            public int Compare(IDataElement x, IDataElement y)
            {
                int ix = 0;
                // An event id that does not parse as an int counts as 0.
                int.TryParse(x["@eventId"].ToString(), out ix);
                int iy = 0;
                int.TryParse(y["@eventId"].ToString(), out iy);
                return iy - ix;
            }

            #endregion
        }
    }
}
