/*
 * Stands for a missing or failed value and carries an optional message, exception and parent, so a
 * caller can report why a lookup found nothing. It keeps the base null Value and reports empty,
 * and each constructor with arguments passes them to the three-argument one.
 */
using System;

namespace DTOFrameworks
{
    public class EmptyDataElement : DataElement
    {
        private IDataElement parent;

        private Exception exception;

        private string message;

        public EmptyDataElement()
        {
        }

        public override IDataElement Parent
        {
            get
            {
                // Returns the stored field as is, which stays null for the constructors that take
                // no parent, unlike the base getter's EmptyDataElement fallback.
                return parent;
            }
        }

        public EmptyDataElement(Exception ex, string message, IDataElement parent)
        {
            this.exception = ex;
            this.message = message;
            this.parent = parent;
        }

        public EmptyDataElement(Exception ex)
            : this(ex, null, null)
        {
        }

        public EmptyDataElement(string message)
            : this(null, message, null)
        {
        }

        public EmptyDataElement(string message, IDataElement parent)
            : this(null, message, parent)
        {
        }

        public Exception Exception
        {
            get
            {
                return exception;
            }
            set
            {
                exception = value;
            }
        }

        public string Message
        {
            get
            {
                // An explicit message wins; otherwise the exception's message is used, and with
                // neither the result is null.
                if (message == null && exception != null)
                {
                    return exception.Message;
                }
                return message;
            }
            set
            {
                message = value;
            }
        }
    }
}
