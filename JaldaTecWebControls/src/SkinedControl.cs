/*
 * Loads a themed user control at init and forwards DataElement to it. The path is
 * ~/Themes/{theme}/{skin}.ascx, and it falls back to the default theme's folder when the chosen
 * theme lacks that file; the fallback path is not checked. The loaded control must derive from
 * DataElementControl for the cast to succeed.
 */
using System.Web.UI;
using System.IO;
using DTOFrameworks;
using System;
using FAQFrameworks;

namespace JaldaTec.Web.Controls
{
    [ToolboxData("<{0}:SkinedControl runat=server />")]
    public class SkinedControl : TemplateControl, IDataElementBinder
    {
        private DataElementControl ctr;
        private string skin;
        private string theme;
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Controls.Clear();

            // 如果皮肤文件不存在的话，就加载默认主题中的皮肤文件
            string vPath = GetSkinPath();
            // Skin must be set before init, since its getter throws when it is null or empty.
            ctr = (DataElementControl)LoadControl(vPath);
            Controls.Clear();
            Controls.Add(ctr);
        }
        private string GetSkinPath()
        {
            // 根据皮肤名称和主题确定一个虚拟路径
            string skinPath = "~/Themes/{0}/{1}.ascx";
            // Theme is the value assigned to the property, else ThemeConfig.Theme. For example,
            // Skin "Reply" with theme "Blue" gives "~/Themes/Blue/Reply.ascx".
            string p = string.Format(skinPath, Theme, Skin);

            // 取得主题中的皮肤文件路径
            string ap = Page.Request.MapPath(p);

            // File.Exists needs a physical path, which is why the virtual path was mapped above.
            if(!File.Exists(ap))
            {
                p = string.Format(skinPath, ThemeConfig.DefaultTheme, Skin);
            }
            return p;
        }
        /// <summary>
        /// 皮肤名称，可以为不同的主题提供相应的内容
        /// </summary>
        public string Skin
        {
            get
            {
                // 如果没有设置或设置为空的话，就抛出一个异常
                if(string.IsNullOrEmpty(skin))
                {
                    throw new System.Exception("没有设置皮肤");
                }
                return skin;
            }
            set
            {
                skin = value;
            }
        }
        /// <summary>
        /// The assigned theme, or ThemeConfig.Theme when none is assigned.
        /// </summary>
        public string Theme
        {
            get
            {
                // An empty string counts as unset, the same as null.
                return string.IsNullOrEmpty(theme) ? ThemeConfig.Theme : theme;
            }
            set
            {
                theme = value;
            }
        }

        /// <summary>
        /// Forwards to the loaded control, so it works only after OnInit has loaded it.
        /// </summary>
        public IDataElement DataElement
        {
            get
            {
                return this.ctr.DataElement;
            }
            set
            {
                this.ctr.DataElement = value;
            }
        }
    }
}
