/*
 * Reads all customer rows through a SqlDataReader and binds them to the grid, on the first request
 * only. The page has no handlers of its own beyond the Init and Load wiring.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace DataGridVB
{
    public class DataGridDemo4 : System.Web.UI.Page
    {
        #region Web Form Designer Generated Code

        public DataGridDemo4()
        {
            Init += new EventHandler(Page_Init);
            Load += new EventHandler(Page_Load);
        }

        protected System.Web.UI.WebControls.DataGrid DataGrid1;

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
            // Postbacks run no query here.
            if (!IsPostBack)
            {
                SqlCommand objCommand;

                SqlConnection objConn = new SqlConnection(ConfigurationSettings.AppSettings["ConnectionStringNWnd"]);
                objConn.Open();

                objCommand = new SqlCommand("Select * From Customers", objConn);

                SqlDataReader objDR = objCommand.ExecuteReader();

                DataGrid1.DataSource = objDR;
                // The reader is consumed during DataBind, so it and the connection are closed only
                // after binding returns.
                DataGrid1.DataBind();
                objDR.Close();
                objConn.Close();
            }
        }
    }
}
