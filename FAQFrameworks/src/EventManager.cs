/*
 * Records user actions as Event rows and reads them back by id, with a cache in front. CreateEvent
 * takes the user id and client IP from FAQContext.Current, so it needs a current request with a
 * user. GetElement looks in the cache under "eventId_" plus the value, loads from t_Events on a
 * miss and caches only non-empty results, so a missing id is queried again on every call.
 */
using System;
using DTOFrameworks;
using System.Data;
namespace FAQFrameworks
{
    /// <summary>
    /// Numbering starts at 10000, so InsertQuestion is 10001 and InsertReply 10002.
    /// InsertConclusion is set to 10004, so no member has 10003, and InsertRemark follows as 10005.
    /// </summary>
    public enum EventType
    {
        Login=10000,//登录
        InsertQuestion, //插入问题
        InsertReply,
        InsertConclusion = 10004,
        InsertRemark
    }

    public class EventManager
    {
        public Event CreateEvent(int action, string description)
        {
            Event e = new Event();
            e.Description = description;
            e.Action = action;
            e.UserId = FAQContext.Current.User.UserId;
            e.IP = FAQContext.Current.ClientIP;
            e = PhysicalDataProvider.DataService.Save(e);//把插入的事件保存到数据
            return e;
        }

        public IDataElement GetElementFromDB(IDataElement de)
        {
            try
            {
                // A value that is not a number throws here; the catch below turns it into an
                // EmptyDataElement.
                int eventId = Convert.ToInt32(de.Value);
                DataTable dt = PhysicalDataProvider.DataService.FillTable("SELECT * FROM t_Events WHERE EventId =" + eventId);
                if (dt.Rows.Count == 0)
                {
                    return new EmptyDataElement("不存在编号为" + eventId + "的事件");
                }
                else
                {
                    return new DataRowDataElement(dt.Rows[0]);
                }
            }
            catch (Exception ex)
            {
                return new EmptyDataElement(ex);
            }
        }

        public IDataElement GetElement(IDataElement de)
        {
            if (CacheManager.Init[GetKey(de)] == null)
            {
                IDataElement result = GetElementFromDB(de);
                if (!result.IsEmpty)
                {
                    CacheManager.Init[GetKey(de)] = result;
                }
                return result;
            }
            else
            {
                return CacheManager.Init[GetKey(de)] as IDataElement;
            }
        }

        public IDataElement GetElement(int eventId)
        {
            return GetElement(new IntDataElement(eventId));
        }

        private string GetKey(object eventId)
        {
            return "eventId_" + eventId;
        }
    }
}
