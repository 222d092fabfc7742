/*
 * Checks logins and loads users from t_Users joined with t_Accounts, whose rows pair up where
 * AccountId equals UserId. ValidateUser recomputes the hash with AuthenticationUtil.MakeMD5Hash
 * using the row's EncryptCode GUID and compares its string form with the stored Password. The two
 * GetElement overloads wrap GetUserById and turn any failure into an EmptyDataElement.
 */
using System;
using System.Data;
using DTOFrameworks;
using JaldaTec.GrantFrameworks;
namespace FAQFrameworks
{
    public class UserManager
    {
        public bool ValidateUser(string loginName, string password,out LoginUser user)
        {
            // Single quotes in the login name are doubled so the value stays inside the SQL string
            // literal, and a null name is treated as empty.
            DataTable dt = PhysicalDataProvider.DataService.FillTable(@"SELECT * FROM t_Users,
t_Accounts WHERE t_Accounts.AccountId = t_Users.UserId AND LoginName = '" + (loginName ?? string.Empty).Replace("'", "''") + "'");
            if (dt.Rows.Count == 0)
            {
                user = null;
                return false;
            }
            // If a login name matches more than one row, only the first row is checked.
            DataRow row = dt.Rows[0];
            string passwordInDB = (string)row["Password"];
            //加密码
            string encryptString = (string)row["EncryptCode"];
            // EncryptCode must hold GUID text; the Guid constructor throws on anything else.
            Guid encryptGuid = new Guid(encryptString);
            // Guid.ToString gives the 36-character lower-case hyphenated form, so the stored
            // Password must be kept in exactly that form.
            if (AuthenticationUtil.MakeMD5Hash(encryptGuid, password).ToString() == passwordInDB)
            {
                user = new LoginUser();
                user.UserId = (int)row["UserId"];
                return true;
            }
            else
            {
                user = null;
                return false;
            }
        }

        //通过id来取得一个用户
        public FAQUser GetUserById(int id)
        {
            DataTable dt = PhysicalDataProvider.DataService.FillTable(@"SELECT * FROM t_Users,t_Accounts WHERE 
t_Accounts.AccountId = t_Users.UserId AND UserId =" + id);
            // An unknown id leaves the table empty and Rows[0] throws; both GetElement overloads
            // catch that.
            DataRow row = dt.Rows[0];
            FAQUser user = new FAQUser();
            user.LoginName = (string)row["LoginName"];
            Account account = new Account();
            account.AccountName = (string)row["AccountName"];
            account.AccountId = (int)row["AccountId"];
            user.Account = account;
            return user;
        }

        /// <summary>
        /// obj must be a boxed int; any other value fails the cast, and the catch turns that into
        /// an empty element.
        /// </summary>
        public IDataElement GetElement(object obj)
        {
            FAQUser user = null;
            try
            {
                user = GetUserById((int)obj);
            }
            catch
            {
            }
            if (user != null)
            {
                return new ObjectDataElement(user);
            }
            else
            {
                return new EmptyDataElement();
            }
        }

        public IDataElement GetElement(IDataElement obj)
        {
            FAQUser user = null;
            try
            {
                // Same as the object overload, but the int is taken from the element's Value.
                user = GetUserById((int)obj.Value);
            }
            catch
            {
            }
            if (user != null)
            {
                return new ObjectDataElement(user);
            }
            else
            {
                return new EmptyDataElement();
            }
        }
    }
}
