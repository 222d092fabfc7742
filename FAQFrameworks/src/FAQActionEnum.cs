/*
 * Action codes starting at 10001, each member one higher, through 10004.
 */
namespace FAQFrameworks {
    public enum FAQActionEnum {
        AddTopic = 10001,
        AddReply,
        AddRemark,
        AddConclusion,
    }    
}
