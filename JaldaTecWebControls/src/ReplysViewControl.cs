/*
 * Wraps every assigned replies element in a ReplysDataElement, so templates can read TopAnswer,
 * SelfAnswer and OtherAnswers from DataElement.
 */
using FAQFrameworks;
using DTOFrameworks;

namespace JaldaTec.Web.Controls
{
    public class ReplysViewControl : DataElementControl
    {
        /// <summary>
        /// 处理好所有的回复内容，为了能把各个回复分开，还要从所有的回复名称中移除它们
        /// </summary>
        public override IDataElement DataElement
        {
            get
            {
                return base.DataElement;
            }
            set
            {
                base.DataElement = new ReplysDataElement(value);
            }
        }
    }
}
