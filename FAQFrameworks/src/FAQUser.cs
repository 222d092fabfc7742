/*
 * Pairs a grant-framework account with a login name, and defines equality against anything whose
 * text parses as an integer account id.
 */
using System;
namespace FAQFrameworks
{
    /// <summary>
    /// Summary description for FAQUser.
    /// </summary>
    /// 
    public class FAQUser
    {
        private JaldaTec.GrantFrameworks.Account account;

        /// <summary>
        /// 用户实际账户
        /// </summary>
        public JaldaTec.GrantFrameworks.Account Account
        {
            get { return account; }
            set { account = value; }
        }

        private string loginName;
        /// <summary>
        /// 登录名（也是显示名）
        /// </summary>
        public string LoginName
        {
            get { return loginName; }
            set { loginName = value; }
        }


        /// <summary>
        /// 判断是否相对（不管类型）
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            int id = 0;
            // With AccountId 5, Equals(5) and Equals("5") are both true; another FAQUser's default
            // ToString does not parse, so it falls back to reference equality.
            if (obj != null && int.TryParse(obj.ToString(),out id))
            {
                return this.Account.AccountId == id;
            }            

            return base.Equals (obj);
        }

        public override int GetHashCode()
        {
            // Account must be set before hashing or comparing with an id, or these dereference
            // null.
            return this.Account.AccountId;
        }
    }
}
