using System;

namespace DataGridVB
{
    /// <summary>
    /// Page with no controls or logic; the constructor only wires empty Init and Load handlers.
    /// </summary>
    public class WebForm1 : System.Web.UI.Page
    {
        /// <summary>
        /// Not read anywhere in this class.
        /// </summary>
        private object designerPlaceholderDeclaration;

        #region Web Form Designer Generated Code

        public WebForm1()
        {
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
            //CODEGEN: This method call is required by the Web Form Designer
            //Do not modify it using the code editor.
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Does nothing on first request or postback.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
