/*
 * Loads the topic whose id FAQContext gives for this request and assigns it during init, after the
 * base has gathered the named contents and shown Normal.
 */
using System;
using FAQFrameworks;
using DTOFrameworks;

namespace JaldaTec.Web.Controls
{
    public class TopicViewControl : DataElementControl
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // 得到当前要看的主题编号
            int topicId = FAQContext.Current.TopicId;

            // 得到主题管理类
            TopicManager tm = new TopicManager();

            // 得到这个指定的编号的数据
            IDataElement de = tm.GetElement(topicId);

            // 处理好以后设置进来
            base.DataElement = de;
        }
    }
}
