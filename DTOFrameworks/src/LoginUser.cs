/*
 * Holds a user id; AnonymousUser builds a new instance with id 0 on every read, so two reads never
 * return the same object.
 */
namespace DTOFrameworks
{
    public class LoginUser
    {
        private int userId;

        public int UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        public static LoginUser AnonymousUser
        {
            get
            {
                LoginUser user = new LoginUser();
                user.userId = 0;
                return user;
            }
        }
    }
}
