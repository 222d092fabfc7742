/*
 * Supplies a handler that fails validation when its own Value property is null or an empty string,
 * ignoring the sender and e.Value. Value must therefore be set before ValidateList runs.
 */
namespace FAQFrameworks
{
    public class RequiredValid
    {
        public RequiredValid()
        {
            this.Continue = false;
        }
        public string Message
        {
            get;
            set;
        }
        public object Value
        {
            get;
            set;
        }
        public bool Continue
        {
            get;
            set;
        }
        public RequiredValid(string message)
        {
            this.Message = message;
        }
        public void ValidateHandler(object sender, ValidateEventArgs e)
        {
            string str = this.Value as string;
            // Continue is false unless set, so by default a failure here stops ValidateList from
            // running later handlers.
            e.Continue = Continue;
            if (string.IsNullOrEmpty(str))
            {
                e.IsValid = false;
                e.Message = this.Message;
            }
        }
    }
}
