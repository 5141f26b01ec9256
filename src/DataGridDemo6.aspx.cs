using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace DataGridVB
{
    /// <summary>
    /// Customer grid with inline editing; the update saves three fields through parameters and
    /// shows the outcome in a label.
    /// </summary>
    public class DataGridDemo6 : System.Web.UI.Page
    {
        #region Web Form Designer Generated Code

        public DataGridDemo6()
        {
            Init += new EventHandler(Page_Init);
            Load += new EventHandler(Page_Load);
        }

        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected System.Web.UI.WebControls.Label lblMessage;

        //注意: 以下占位符声明是 Web 窗体设计器所必需的。
        //不要删除或移动该声明。

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            DataGrid1.EditCommand += new DataGridCommandEventHandler(DataGrid1_EditCommand);
            DataGrid1.ItemDataBound += new DataGridItemEventHandler(DataGrid1_ItemDataBound);
            DataGrid1.UpdateCommand += new DataGridCommandEventHandler(DataGrid1_UpdateCommand);
            DataGrid1.CancelCommand += new DataGridCommandEventHandler(DataGrid1_CancelCommand);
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
                FillGrid("Select * From Customers");
            }
        }

        //***
        //*** Populate and binds a the data to a grid from a Query
        //*** 
        public void FillGrid(string strSQL)
        {
            SqlConnection objConn = new SqlConnection(ConfigurationSettings.AppSettings["ConnectionStringNWnd"]);
            objConn.Open();

            SqlDataAdapter objDA = new SqlDataAdapter(strSQL, objConn);
            DataSet objDS = new DataSet();
            objDA.Fill(objDS, "Customers");
            objConn.Close();

            DataGrid1.DataSource = objDS.Tables["Customers"];
            DataGrid1.DataBind();
        }

        public void DataGrid1_EditCommand(object source, DataGridCommandEventArgs e)
        {
            // EditItemIndex takes effect only on the next bind, so the grid is refilled right
            // after it is set.
            DataGrid1.EditItemIndex = (e.Item.ItemIndex); //Set the grid to the edit index
            FillGrid("Select * From Customers"); //Refill the Data
        }

        public void DataGrid1_CancelCommand(object source, DataGridCommandEventArgs e)
        {
            // -1 leaves every row in normal display mode.
            DataGrid1.EditItemIndex = -1; //Reset the index
            FillGrid("Select * From Customers");
        }

        //***
        //*** Update the database based upon the selected event and the information entered in the cells of the DataGrid
        //***
        public void DataGrid1_UpdateCommand(object source, DataGridCommandEventArgs e)
        {
            SqlConnection objConn = new SqlConnection(ConfigurationSettings.AppSettings["ConnectionStringNWnd"]);
            //***
            //*** Create the command member and pass in the necessary SQL Statment and the connection object
            //***
            SqlCommand objCommand;

            TextBox objtxt;

            string strSQL = "UPDATE Customers SET ContactName = @ContactName, ContactTitle = @ContactTitle, Address = @Address";
            strSQL += "\r\n" + "where CustomerID = @CustomerID";

            objCommand = new SqlCommand(strSQL, objConn);

            SqlParameter objParam;
            // The key's size follows its column width. The text fields take the size of their
            // HTML encoded value, so encoding never cuts them; the database checks the width.
            objParam = new SqlParameter("@CustomerID", SqlDbType.NVarChar, 5);
            objCommand.Parameters.Add(objParam);

            objParam = new SqlParameter("@ContactName", SqlDbType.NVarChar);
            objCommand.Parameters.Add(objParam);

            objParam = new SqlParameter("@ContactTitle", SqlDbType.NVarChar);
            objCommand.Parameters.Add(objParam);

            objParam = new SqlParameter("@Address", SqlDbType.NVarChar);
            objCommand.Parameters.Add(objParam);

            //Set the Client ID to be editted
            objCommand.Parameters["@CustomerID"].Value = DataGrid1.DataKeys[e.Item.ItemIndex];
            // Keeps the row in edit mode if the update fails, so the entered values can be
            // corrected.
            DataGrid1.EditItemIndex = (e.Item.ItemIndex);

            //Text Boxes also need HTML Code inserted into the database. Put the HTML Encoded value into the database

            //Edit Contact Name
            objtxt = (TextBox)e.Item.Cells[2].Controls[0];
            // Text is stored HTML encoded; DataGrid1_ItemDataBound decodes it again when the row
            // goes back into edit mode.
            objCommand.Parameters["@ContactName"].Value = Server.HtmlEncode(objtxt.Text);

            //Edit Contact Title
            objtxt = (TextBox)e.Item.Cells[3].Controls[0];
            objCommand.Parameters["@ContactTitle"].Value = Server.HtmlEncode(objtxt.Text);

            objtxt = (TextBox)e.Item.Cells[4].Controls[0];
            objCommand.Parameters["@Address"].Value = Server.HtmlEncode(objtxt.Text);

            objCommand.Connection.Open(); //open the database connection

            try
            {
                objCommand.ExecuteNonQuery(); //Runs the statment against the database shown above. Pass in the ID to be editted.
                lblMessage.Text = "Record Updated:" + objCommand.ToString();
                // Leaves edit mode only after a successful write.
                DataGrid1.EditItemIndex = -1;
            }
            catch (SqlException err)
            {
                // 2627 is the SQL Server error number for a primary or unique key violation.
                if (err.Number == 2627)
                {
                    lblMessage.Text = "ERROR: A record already exists with the same primary key";
                }
                else
                {
                    lblMessage.Text = "ERROR: Could not update record, please ensure the fields are correctly filled out Error: " + err.Message;
                }
            }

            // Runs after both the success and the error branch; an exception that is not a
            // SqlException skips it.
            objCommand.Connection.Close();
            //Rebind the data
            FillGrid("Select * From Customers");
        }

        public void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Only the row in edit mode has text boxes to decode.
            if (e.Item.ItemType == ListItemType.EditItem)
            {
                //check for the text boxes and replace the decoded characters. This is important because if you 
                //use the spaces as placeholders then spaces are used!!!!

                int i;
                for (i = 0; i <= e.Item.Controls.Count - 1; i++)
                {
                    // Controls[0] of each cell is assumed to exist; the type name check picks out
                    // the edit boxes.
                    if (e.Item.Controls[i].Controls[0].GetType().ToString() == "System.Web.UI.WebControls.TextBox")
                    {
                        TextBox objText;
                        objText = (TextBox)e.Item.Controls[i].Controls[0];
                        // Decoding undoes the encoding applied on save, so an "&amp;" stored in
                        // the database shows up as "&" in the box.
                        objText.Text = Server.HtmlDecode(objText.Text);
                    }
                }
            }
        }
    }
}
