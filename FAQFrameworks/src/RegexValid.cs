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
            // A non-string or null Value becomes null here and fails the validation.
            var dataValue = Value as String;
            var result = dataValue != null && this.regex.IsMatch(dataValue);

            e.Continue = Continue;

            // IsValid is only ever cleared here; ValidateList keeps a failure from an earlier handler
            // after a later match.
            if (!result)
            {
                e.IsValid = false;
                e.Message = Message;
            }
        }
    }


}
