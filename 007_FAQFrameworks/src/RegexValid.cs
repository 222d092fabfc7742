using System;
using System.Text.RegularExpressions;

namespace FAQFrameworks
{
   public class RegexValid
    {
        private Regex regex;
        public String Message { get; set; }


        public RegexValid(String regex)
            : this(regex, null)
        {
        }

        public Object Value { get; set; }
        public Boolean Continue { get; set; }


        public RegexValid(String strRegex, String message)
        {
            regex = new System.Text.RegularExpressions.Regex(strRegex, RegexOptions.Compiled);
            Message = message;
            Continue = false;
        }

        public void ValidateHandler(object sender, ValidateEventArgs e)
        {
            // A non-string or null Value becomes null here, and IsMatch then throws
            // ArgumentNullException.
            var dataValue = Value as String;
            var result = this.regex.IsMatch(dataValue);

            e.Continue = Continue;

            // IsValid is only ever cleared, so a failure from an earlier handler survives a later
            // match.
            if (!result)
            {
                e.IsValid = false;
                e.Messsge = Message;
            }
        }
    }


}
