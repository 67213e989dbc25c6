/*
 * Loads one import record by RowID through Connection and shows its raw Data text. It then creates
 * a details control from a type resolved by name at runtime and places it in the selected details
 * tab. Connection and RowID must be set before LoadData is called.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Fennotor.Interop.UniV3.UserConnections;

namespace EvmeRio.GUI
{
    /// <summary>
    /// Interaction logic for DetailsWindow.xaml
    /// </summary>
    public partial class DetailsWindow
    {
        private DataTable dt;                        
                        
        string Data = "";

        public IUniClientConnection Connection { get; set; }
        public int RowID { get; set; }

        IEvmeRioGuiDetails GuiDetails;

        public DetailsWindow()
        {
            InitializeComponent();
        }
        public void LoadData()
        {
            dt = Connection.ExecuteDataTable("select ID, Status, Description, CreatedDate, ImportedDate, ExternalID, Data, Import_HandlerRef from t..Import_Data where id=" + RowID);

            // When no row matches RowID, the window is left unchanged.
            if (dt != null && dt.Rows.Count > 0)
            {
                textBox1.Text = dt.Rows[0]["Data"].ToString();
                // This must be assigned before SetType below, which copies this.Data into the
                // details control.
                this.Data = dt.Rows[0]["Data"].ToString();
                Import_HandlerRef = int.Parse(dt.Rows[0]["Import_HandlerRef"].ToString());
                SetType(Import_HandlerRef);
            }
        }

        int Import_HandlerRef; 

        private void SetType(int type)
        {
            var GuiDetails = Activator.CreateInstance(Type.GetType("EvmeRio.Order.Form.EvmeRioOrderFormDetails,EvmeRio.Order.Form")) as IEvmeRioGuiDetails;
            GuiDetails.Data = this.Data;
            this.GuiDetails = GuiDetails;
            tabDetails.Content = GuiDetails.Control;
            tabDetails.IsSelected = true;

            GuiDetails.LoadData();
        }
    }
}
