/*
 * Shows customer rows in a sortable, pageable grid driven by an SQL string. FillGrid runs the
 * given statement, saves it in ViewState["currentSQL"] and shows it in the text box. Paging
 * replays that saved statement, and sorting builds a new ORDER BY statement. ViewState also
 * carries the sort field and direction between postbacks.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace DataGridVB
{
    public class DataGridDemo5 : System.Web.UI.Page
    {
        #region Web Form Designer Generated Code

        public DataGridDemo5()
        {
            Init += new EventHandler(Page_Init);
            Load += new EventHandler(Page_Load);
        }

        protected System.Web.UI.WebControls.TextBox txtSQLStatement;
        protected System.Web.UI.WebControls.DataGrid DataGrid1;

        //注意: 以下占位符声明是 Web 窗体设计器所必需的。
        //不要删除或移动该声明。

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            DataGrid1.SortCommand += new DataGridSortCommandEventHandler(DataGrid1_SortCommand);
            DataGrid1.PageIndexChanged += new DataGridPageChangedEventHandler(DataGrid1_PageIndexChanged);
        }

        private void Page_Init(object sender, EventArgs e)
        {
            //不要移动或删除该调用。
            InitializeComponent();
        }

        #endregion

        private void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                txtSQLStatement.Text = "Select * From Customers";
                FillGrid("Select * From Customers");
                //Initialize sorting.
                ViewState["sortField"] = "CustomerID";
                // Both keys must exist before any sort postback, since the sort handler calls
                // ToString on them.
                ViewState["sortDirection"] = "ASC";
            }
        }

        private void FillGrid(string strSQL)
        {
            txtSQLStatement.Text = strSQL;
            // Paging reruns this exact text, so a sorted order survives page changes.
            ViewState["currentSQL"] = strSQL;

            SqlConnection objConn = new SqlConnection(ConfigurationSettings.AppSettings["ConnectionStringNWnd"]);
            objConn.Open();

            SqlDataAdapter objDA = new SqlDataAdapter(strSQL, objConn); //SQL Statment passed in.
            DataSet objDS = new DataSet();
            // The result table is always named Customers, which the binding below looks up by
            // name.
            objDA.Fill(objDS, "Customers");
            objConn.Close();

            DataGrid1.DataSource = objDS.Tables["Customers"];
            DataGrid1.DataBind();
        }

        private void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            //Sets the pages that will correspond to the buttons being clicked. For example, if four pages are returned, then 
            //the paging will be 1 2 3 4 (see corresponding aspx file). e.NewPageIndex returns the page number value 
            //(i.e.., NewPageIndex will be either 0, 1, 2 or 3). Therfore, 0 would need to be added to return the corresponding
            //page.
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            FillGrid(Convert.ToString(ViewState["currentSQL"]));
        }

        private void DataGrid1_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            string strSQL;
            string strSortDir;
            strSQL = "Select * From Customers";

            strSortDir = "ASC";
            // When the same column is clicked again, the query uses the stored direction and the
            // stored value flips. Starting from CustomerID/ASC, a click sorts ASC and stores DESC,
            // and the next click sorts DESC. A new column sorts ASC and stores DESC.
            if (e.SortExpression == ViewState["sortField"].ToString())
            {
                strSortDir = ViewState["sortDirection"].ToString();

                switch (strSortDir)
                {
                    case "ASC":
                        ViewState["sortDirection"] = "DESC";
                        break;
                    case "DESC":
                        ViewState["sortDirection"] = "ASC";
                        break;
                }
            }
            else
            {
                ViewState["sortField"] = e.SortExpression;
                ViewState["sortDirection"] = "DESC";
            }

            // Closing brackets are doubled so the name stays one bracketed identifier; a]b becomes
            // [a]]b].
            strSQL = strSQL + "\r\n" + " ORDER BY [" + e.SortExpression.Replace("]", "]]") + "] " + strSortDir;

            // Sorting always starts from the first page.
            DataGrid1.CurrentPageIndex = 0;
            FillGrid(strSQL);
        }
    }
}
