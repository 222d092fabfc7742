/*
 * Runs a set of validation handlers over one object and gathers their messages. All handlers share
 * one ValidateEventArgs; OnValidate clears the result and messages, then calls each handler in
 * order after resetting Continue and IsValid. Reading IsValid reruns every handler, so Message
 * reflects the latest run.
 */
using System.Collections.Generic;

namespace FAQFrameworks
{
    public class ValidateList
    {
        private bool isValid = true;
        List<ValidateHandler> validateList;
        internal object obj;
        private ValidateEventArgs e;
        internal List<string> list;
        public void AddValidate(ValidateHandler handler)
        {
            this.validateList.Add(handler);
        }

        public ValidateList(object obj)
            : this()
        {
            this.obj = obj;
        }

         public ValidateList()
        {
            list = new List<string>();
            validateList = new List<ValidateHandler>();
            e = new ValidateEventArgs(this);
        }

        public virtual void OnValidate()
        {
            isValid = true;
            list.Clear();
            foreach (ValidateHandler item in this.validateList)
            {
                e.Continue = true;
                e.IsValid = true;
                item(this.obj, e);
                if (!e.IsValid)
                {
                    if (isValid)
                    {
                        isValid = false;
                    }
                    //发生break
                    if (!e.Continue)
                    {
                        // A failed handler that leaves Continue false ends the run; e.g. if the
                        // first of three handlers fails this way, the other two never run and
                        // Message holds one entry.
                        break;
                    }
                }
            }
        }

        public bool IsValid
        {
            get
            {
                OnValidate();
                return isValid;
            }
        }

        public string[] Message
        {
            get
            {
                return list.ToArray();
            }
        }
    }
}
