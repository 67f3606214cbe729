using System.Windows.Forms;

using CalviVex.Schema;
using Act.Framework;

using DevExpress.XtraEditors;

namespace CalviVex.SchemaUtility
{
    public partial class Form1 : Form
    {
        public void Build5Company()
        {
            lbl_status.Text = "Dropping indexes ...";
            Application.DoEvents();
            actFramework.Database.LockDatabase(DatabaseLockReason.SchemaChange);

            try
            {
                if (CompFed("Estate_6") == null)
                {
                    lbl_status.Text = "Dropping\nindexes ...";
                    Application.DoEvents();
                    CreateCompField("Estate_6");
                }
            }
            catch
            {
            }

            try
            {
                if (CompFed("Base1_6") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("Base1_6");
                }
            }
            catch
            {
            }
            try
            {
                if (CompFed("Base2_6") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("Base2_6");
                }
            }
            catch
            {
            }

            try
            {
                if (CompFed("FeatureSummary_6") == null)
                {
                    lbl_status.Text = "Dropping\nindexes ...";
                    Application.DoEvents();
                    CreateCompField("FeatureSummary_6");
                }
            }
            catch
            {
            }

            try
            {
                if (CompFed("BaseArea_6") == null)
                {
                    lbl_status.Text = "Dropping\nindexes ...";
                    Application.DoEvents();
                    CreateCompField("BaseArea_6");
                }
            }
            catch
            {
            }

            try
            {
                if (CompFed("Loss_6") == null)
                {
                    lbl_status.Text = "Dropping\nindexes ...";
                    Application.DoEvents();
                    CreateCompField("Loss_6");
                }
            }
            catch
            {
            }

            try
            {
                if (CompFed("AddressFlag_9") == null)
                {
                    lbl_status.Text = "Dropping\nindexes ...";
                    Application.DoEvents();
                    CreateCompField("AddressFlag_9");
                }
            }
            catch
            {
            }

            try
            {
                if (CompFed("Contact_9") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("Contact_9");
                }
            }
            catch
            {
            }

            try
            {
                if (CompFed("Assets_9") == null)
                {
                    lbl_status.Text = "Dropping\nindexes ...";
                    Application.DoEvents();
                    CreateCompField("Assets_9");
                }
            }
            catch
            {
            }

            try
            {
                if (CompFed("Card_9") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("Card_9");
                }
            }
            catch
            {
            }

            try
            {
                if (CompFed("Qualifications_9") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("Qualifications_9");
                }
            }
            catch
            {
            }

            try
            {
                if (CompFed("IDNo_9") == null)
                {
                    lbl_status.Text = "Dropping\nindexes ...";
                    Application.DoEvents();
                    CreateCompField("IDNo_9");
                }
            }
            catch
            {
            }

            try
            { 
                if (CompFed("Dependants_9") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("Dependants_9");
                }
            }
            catch
            {
            }

            try
            {
                if (CompFed("Status_9") == null)
                {
                    lbl_status.Text = "Dropping\nindexes ...";
                    Application.DoEvents();
                    CreateCompField("Status_9");
                }
            }
            catch
            {
            }

            lbl_status.Text = "Points at 100%";
            Application.DoEvents();
            actFramework.Database.UnlockDatabase();
            actFramework.Database.LockDatabase(DatabaseLockReason.SchemaChange);

            try
            { 
                if (CompFed("Nationality_9") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("Nationality_9");
                }
            }
            catch
            {
            }

            try
            {
                if (CompFed("Residency_9") == null)
                {
                    lbl_status.Text = "Dropping\nindexes ...";
                    Application.DoEvents();
                    CreateCompField("Residency_9");
                }
            }
            catch
            {
            }

            try
            {
                if (CompFed("Department_9") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("Department_9");
                }
            }
            catch
            {
            }

            try
            {
                if (CompFed("Type_9") == null)
                {
                    lbl_status.Text = "Dropping\nindexes ...";
                    Application.DoEvents();
                    CreateCompField("Type_9");
                }
            }
            catch
            {
            }

            try
            {
                if (CompFed("Estate_9") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("Estate_9");
                }
            }
            catch
            {
            }

            try
            {
                if (CompFed("AccountNo_9") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("AccountNo_9");
                }
            }
            catch
            {
            }

            try
            {
                if (CompFed("Sel_9") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("Sel_9");
                }
            }
            catch
            {
            }

            try
            {
                if (CompFed("PaidAmountE") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("PaidAmountE");
                }
            }
            catch
            {
            }

            try
            {
                if (CompFed("LabourCost_4") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("LabourCost_4");
                }
            }
            catch
            {
            }

            try
            {
                if (CompFed("BaseStock_10") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("BaseStock_10");
                }
            }
            catch
            {
            }

            try
            {
                if (CompFed("Exported_10") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("Exported_10");
                }
            }
            catch
            {
            }

            try
            {
                if (CompFed("AccountNo_10") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("AccountNo_10");
                }
            }
            catch
            {
            }

            try
            {
                if (CompFed("AccountingCategory_10") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("AccountingCategory_10");
                }
            }
            catch
            {
            }

            try
            {
                if (CompFed("QuoteCategory_10") == null)
                {
                    lbl_status.Text = "Dropping\nindexes ...";
                    Application.DoEvents();
                    CreateCompField("QuoteCategory_10");
                }
            }
            catch
            {
            }

            lbl_status.Text = "Points at 100%";
            Application.DoEvents();
            actFramework.Database.UnlockDatabase();
        }
    }
}
