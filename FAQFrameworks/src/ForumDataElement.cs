/*
 * Wraps one forum record so it acts as a tree node over the full forum list. Enumerating yields
 * each forum whose ParentId equals this ForumId, wrapped as a new node that shares the same list.
 * Parent looks the parent up through ForumManager and its cache.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using DTOFrameworks;
namespace FAQFrameworks
{
   public class ForumDataElement:CustomDataElement
    {
       IDataElement forums;
       public ForumDataElement(IDataElement de, IDataElement forums)
           : base(de)
       {
           this.forums = forums;
       }

       public override IEnumerator GetEnumerator()
       {
           foreach (IDataElement item in forums)
           {
               // Every enumeration scans the whole forum list to find the children.
               if (item["ParentId"].Equals(this["ForumId"]))
               {
                   ForumDataElement element = new ForumDataElement(item, forums);
                   yield return element;
               }
           }
       }

       public override IDataElement Parent
       {
           get
           {
               ForumManager fm=new ForumManager();
               return fm.GetElement(this["ParentId"]);
           }
           set
           {
               base.Parent = value;
           }
       }
    }
}
