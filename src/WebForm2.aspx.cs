/*
 * A page with no behaviour of its own: the constructor wires Init and Load, Init calls an empty
 * InitializeComponent, and Page_Load does nothing.
 */
using System;

namespace DataGridVB
{
    public class WebForm2 : System.Web.UI.Page
    {
        private object designerPlaceholderDeclaration;

        #region Web Form Designer Generated Code

        public WebForm2()
        {
            // The handlers are attached in the constructor, before the page raises Init and Load.
            Load += new EventHandler(Page_Load);
            Init += new EventHandler(Page_Init);
        }

        //注意: 下列占位符声明是 Web 窗体设计器所必需的。
        //不要删除或移动该声明。

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
        }

        private void Page_Init(object sender, EventArgs e)
        {
            //CODEGEN: 该方法调用是 Web 窗体设计器所必需的
            //不要使用代码编辑器修改它。
            InitializeComponent();
        }

        #endregion

        private void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
