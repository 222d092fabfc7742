/*
 * Shows the signed-in user's record: after the base init has gathered the named contents and shown
 * Normal, the user is loaded by the current id and assigned to DataElement.
 */
using System;
using System.Web.UI;
using FAQFrameworks;

using DTOFrameworks;

namespace JaldaTec.Web.Controls
{
    /// <summary>
    /// 当前用户控件。
    /// </summary>
    public class CurrentUserControl : DataElementControl
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // 得到当前的用户编号
            int userId = FAQContext.Current.User.UserId;

            // 用户管理器
            UserManager um = new UserManager();

            // 得到这个用户编号的数据
            IDataElement de = um.GetElement(userId);

            // 处理好以后设置进来
            base.DataElement = de;
        }
    }
}
