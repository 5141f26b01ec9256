/*
 * Queries every customer row through a SqlDataReader on the first request, binds it straight to
 * the grid and reports the row count in a label. Handlers adjust items as the grid builds them:
 * ItemCreated writes a row-count line into the first cell of items, and ItemDataBound highlights
 * one job title.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Drawing;
using System.Web.UI.WebControls;

namespace DataGridVB
{
    public class DataGridDemo1 : System.Web.UI.Page
    {
        #region Web Form Designer Generated Code

        public DataGridDemo1()
        {
            Init += new EventHandler(Page_Init);
            Load += new EventHandler(Page_Load);
        }

        protected System.Web.UI.WebControls.Label lblResults;
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        /// <summary>
        /// Starts false on each request's page instance and becomes true after the first
        /// ItemCreated call, so that first item is left untouched.
        /// </summary>
        public bool blnFirstItemCreated;

        //注意: 以下占位符声明是 Web 窗体设计器所必需的。
        //不要删除或移动该声明。

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            DataGrid1.ItemCreated += new DataGridItemEventHandler(DataGrid1_ItemCreated);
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
                FillGrid();
            }
        }

        //***
        //*** Get some data using a SqlDataReader
        //***
        public void FillGrid()
        {
            SqlCommand objCommand;

            SqlConnection objConn = new SqlConnection(ConfigurationSettings.AppSettings["ConnectionStringNWnd"]);
            objConn.Open();

            objCommand = new SqlCommand("Select * From Customers", objConn);

            SqlDataReader objDR;
            objDR = objCommand.ExecuteReader();

            // The grid reads the reader forward during DataBind, so binding has to finish before
            // the reader and connection are closed below.
            DataGrid1.DataSource = objDR;
            DataGrid1.DataBind();
            objDR.Close();
            objConn.Close();

            lblResults.Text = DataGrid1.Items.Count + " Rows Returned"; //Items.Count returns the # of rows returned
        }

        public void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Limits the check to data rows, so header, footer and other item types are skipped.
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                //Modify the color of the Sales Representatives
                if (e.Item.Cells[2].Text == "Sales Representative")
                {
                    e.Item.Cells[2].BackColor = Color.Yellow;
                }
            }
        }

        public void DataGrid1_ItemCreated(object sender, DataGridItemEventArgs e)
        {
            // Every item created after the first has its first cell's text replaced, not just a
            // single item.
            if (blnFirstItemCreated)
            {
                //Put total amount of rows returned as text at the top of the Grid
                TableCell objCell = e.Item.Cells[0];
                objCell.Text = "Total Amount of Rows in this Query: " + (DataGrid1.Items.Count).ToString();
                objCell.HorizontalAlign = HorizontalAlign.Right;
            }
            blnFirstItemCreated = true;
        }
    }
}
