/*
 * Turns a user control into a switcher between named contents. OnInit lifts every NamedContent
 * child out of the control into a name-keyed dictionary and shows Normal. After that, the
 * DataElement setter may switch to Empty, DataBind may switch to Error, and derived controls call
 * ShowContent. Only one named content is a child at a time, and currentName tracks which.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using DTOFrameworks;

namespace JaldaTec.Web.Controls
{
    /// <summary>
    /// 数据元素控件。一个可以进行数据绑定的控件。
    /// 但需要添加命名内容模板。
    /// </summary>
    public class DataElementControl : UserControl
    {
        /// <summary>
        /// Holds whatever was last assigned through DataElement, null or empty included; the setter
        /// never rejects a value.
        /// </summary>
        private IDataElement dataElement;

        // 事先可以放置三个内容模板，不会直接显示它们，
        // 只有通过现实内容的方法才能把其中的内容添加到子控件集合中并显示出来。
        // 如果没有放置相应的内容模板，或者不去调用显示内容的方法，那么在该控件的页面周期中是显示不出来的。
        /// <summary>
        /// 所有的命名内容集合，如果是空的则不做为命名内容。
        /// </summary>
        private Dictionary<string, NamedContent> contents;
        // 当前应该显示的内容名称
        private string currentName;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // 把内容都放在一个内容集合中
            contents = new Dictionary<string, NamedContent>();
            NamedContent tp;
            // Only direct NamedContent children are collected, keyed by Name; when two share a
            // name the later one replaces the earlier in the dictionary, so the earlier one is not
            // removed below and stays among the children.
            foreach (Control ctr in this.Controls)
            {
                if (ctr is NamedContent)
                {
                    tp = ctr as NamedContent;
                    contents[tp.Name] = tp;
                }
            }

            // 从这个控件中移除这些内容
            foreach (Control ctr in contents.Values)
            {
                // Removal runs over the dictionary's values because removing from this.Controls
                // inside the loop above would change the collection being enumerated.
                this.Controls.Remove(ctr);
            }

            // 显示普通状态
            this.ShowContent("Normal");
        }
        /// <summary>
        /// When an Error content was declared, a binding failure is kept in Exception, Error
        /// replaces the current content, and binding runs once more so the Error content can read
        /// it; an exception from that second pass is not caught. Without Error, the failure is
        /// wrapped in a DataElementException naming the parent and grandparent.
        /// </summary>
        public override void DataBind()
        {
            try
            {
                base.DataBind();
            }
            catch (Exception e)
            {
                // 如果找到了对应报错的内容模板
                if (ErrorContent != null)
                {
                    // 要把异常信息纳入到数据元素中
                    Exception = e;

                    // 显示错误内容
                    ShowContent("Error");

                    // 重新绑定
                    base.DataBind();
                }
                else
                {
                    // 没找到错误内容就再次抛出错误
                    DataElementException ex = new DataElementException("在" + this.Parent + "的" + this.Parent.Parent + "进行数据绑定时出错", e);
                    throw ex;
                }
            }
        }
        /// <summary>
        /// 如果处于错误展示状态的话，这个异常就是导致执行这个状态的异常。
        /// </summary>
        public Exception Exception { get; set; }
        /// <summary>
        /// 数据的主体
        /// </summary>
        [Bindable(true)]
        public virtual IDataElement DataElement
        {
            get
            {
                return dataElement;
            }
            // For a null or empty value, Empty is shown only when both Empty and Normal were
            // declared; otherwise the current content stays. The value is stored in every case.
            set
            {
                // 如果数据对象为null或者为空的话
                if (value == null || value.IsEmpty)
                {
                    // 如果可以显示空状态的话
                    if (EmptyContent != null && this.NormalContent != null)
                    {
                        // 那显示空
                        ShowContent("Empty");
                    }
                }
                dataElement = value;
            }
        }
        /// <summary>
        /// 最终返回一个内容模板或者是null。标识当前数据为空状态。
        /// </summary>
        public NamedContent EmptyContent
        {
            // Like ErrorContent and NormalContent, this reads the dictionary built in OnInit, so
            // it works only after OnInit has run.
            get
            {
                if (contents.ContainsKey("Empty"))
                {
                    return contents["Empty"];
                }
                return null;
            }
        }
        /// <summary>
        /// 最终返回一个内容模板或者是null。标识当前数据处于错误状态。
        /// </summary>
        public NamedContent ErrorContent
        {
            get
            {
                if (contents.ContainsKey("Error"))
                {
                    return contents["Error"];
                }
                return null;
            }
        }
        /// <summary>
        /// 最终返回一个内容模板或者是null。标识当前数据处于正常状态。
        /// </summary>
        public NamedContent NormalContent
        {
            get
            {
                if (contents.ContainsKey("Normal"))
                {
                    return contents["Normal"];
                }
                return null;
            }
        }
        /// <summary>
        /// 返回当前所处于的正在展示的内容的名称
        /// </summary>
        public string CurrentContentName
        {
            get
            {
                return currentName;
            }
        }
        /// <summary>
        /// 展示名称为name的内容
        /// </summary>
        /// <param name="name">内容模板的名称</param>
        public void ShowContent(string name)
        {
            // 如果有相应名称的内容
            if (contents.ContainsKey(name))
            {
                // 如果当前名称没被释放而且跟准备要展示的名称不相同。
                if (currentName != null && currentName != name)
                {
                    // 那么需要从控件集合中移除掉
                    this.Controls.Remove(contents[currentName]);
                }
                // A name missing from contents does nothing and leaves the current content shown;
                // switching from Normal to Error removes Normal from the children and adds Error
                // at the end.
                currentName = name;
                // 正式添加并展示
                this.Controls.Add(contents[currentName]);
            }
        }
        /// <summary>
        /// Whitespace-only literals between the declared contents are dropped at parse time, so
        /// OnInit sees only the named contents and real content.
        /// </summary>
        protected override void AddParsedSubObject(object obj)
        {
            // 这个方法的优化是：把那些只由空格或制表符等占位符组成的文字排除掉
            // 特别是指那些并不在控件中的文字或者控件和控件之间这些空白处的文字，都是不可显示的
            if (obj is LiteralControl)
            {
                // 如果这是文字控件的话

                LiteralControl ctr = (LiteralControl)obj;

                // 如果文字只有由空白处组成的话
                if (ctr.Text.Trim() == string.Empty)
                {
                    // 那就不调用基类的方法
                    return;
                }
            }
            // 调用基类的方法
            base.AddParsedSubObject(obj);
        }
    }
}
