/*
 * Carries the state of one validation call to a handler and feeds its messages back to the owning
 * ValidateList. Value reads that list's object, and setting Message to a non-empty string also
 * appends it to the list's messages.
 */
using System;

namespace FAQFrameworks
{
    public class ValidateEventArgs : EventArgs
    {
        private ValidateList validates;
        string message;
        public ValidateEventArgs(ValidateList validates)
        {
            this.validates = validates;
            // Starts as valid; ValidateList resets IsValid and Continue again before each handler.
            IsValid = true;
        }

        public object Value
        {
            get
            {
                return validates.obj;
            }
        }

        public bool IsValid
        {
            get;
            set;
        }

        public bool Continue
        {
            get;
            set;
        }

        public string Message
        {
            get
            {
                return this.message;
            }
            set
            {
                this.message = value;
                if (!string.IsNullOrEmpty(value))
                {
                    validates.list.Add(value);
                }
            }
        }
    }
}
