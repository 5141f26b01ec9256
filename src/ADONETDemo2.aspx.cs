/*
 * Loads an XML file from the application folder into a DataSet when the button is clicked, copies
 * three fields of the first row into text boxes and binds the whole first table to the grid. The
 * constructor wires Init and Load, and Init's InitializeComponent attaches the click handler, so
 * nothing is read until a button postback.
 */
using System;
using System.Data;
using System.Xml;

namespace DataGridVB
{
    public class ADONETDemo2 : System.Web.UI.Page
    {
        #region Web Form Designer Generated Code

        public ADONETDemo2()
        {
            Init += new EventHandler(Page_Init);
            Load += new EventHandler(Page_Load);
        }

        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected System.Web.UI.WebControls.TextBox txtPhone;
        protected System.Web.UI.WebControls.TextBox txtContact;
        protected System.Web.UI.WebControls.TextBox txtCompany;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label Label3;

        //注意: 以下占位符声明是 Web 窗体设计器所必需的。
        //不要删除或移动该声明。

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            Button1.Click += new EventHandler(Button1_Click);
        }

        private void Page_Init(object sender, EventArgs e)
        {
            //不要移动或删除该调用。
            InitializeComponent();
        }

        #endregion

        private void Page_Load(object sender, EventArgs e)
        {
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            XmlTextReader objReader = new XmlTextReader(Server.MapPath("ADOsample1.xml"));
            // With no resolver, external references in the file, such as a DTD or external
            // entities, are not fetched while reading.
            objReader.XmlResolver = null;

            //Open the file and add data into the dataset.
            DataSet objDataSet = new DataSet();
            try
            {
                // InferSchema builds the tables and columns from the element layout, so the table
                // order and column names come from the file itself.
                objDataSet.ReadXml(objReader, XmlReadMode.InferSchema);
            }
            finally
            {
                // Runs even when ReadXml throws, so the file is released either way.
                objReader.Close();
            }
            //Navigate the dataset and print the results.
            DataRow objRow;
            // Throws if the file yields no table or if the first table has no rows.
            objRow = objDataSet.Tables[0].Rows[0];
            txtCompany.Text = objRow["CompanyName"].ToString();
            txtContact.Text = objRow["ContactName"].ToString();
            txtPhone.Text = objRow["Phone"].ToString();

            //Bind the Dataset to the Grid.
            DataGrid1.DataSource = objDataSet.Tables[0];
            DataGrid1.DataBind();
        }
    }
}
