/*
 * Shows the CustomerID query-string value passed to this page in a label, HTML-encoded so that
 * markup in the value is displayed as text.
 */
using System;

namespace DataGridVB
{
    public class DataGridDemo4_Detail : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Label Label1;

        #region Web 窗体设计器生成的代码

        public DataGridDemo4_Detail()
        {
            Init += new EventHandler(Page_Init);
            Load += new EventHandler(Page_Load);
        }

        //注意: 以下占位符声明是 Web 窗体设计器所必需的。
        //不要删除或移动该声明。

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
        }

        private void Page_Init(object sender, EventArgs e)
        {
            //不要移动或删除该调用。
            InitializeComponent();
        }

        #endregion

        private void Page_Load(object sender, EventArgs e)
        {
            // The value comes straight from the URL and is encoded at display time on every
            // request.
            Label1.Text = "Customer ID Value Passed in is: " + Server.HtmlEncode(Request.QueryString["CustomerID"]);
        }
    }
}
