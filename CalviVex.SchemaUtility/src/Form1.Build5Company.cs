/*
 * Adds a fixed list of 28 company fields to the database reached through actFramework and skips
 * any field that already exists. Build5Company holds a schema-change lock on
 * actFramework.Database. For each name it asks FindCompanyField whether the field is there, and
 * only on a null answer does it update lbl_status, let the message loop run and call
 * CreateCompField. Each field sits in its own try block, so a failure is kept in buildError and
 * the remaining fields still run. The lock is released and taken again once partway through, then
 * released at the end.
 */
using System;
using System.Windows.Forms;

using CalviVex.Schema;
using Act.Framework;

using DevExpress.XtraEditors;

namespace CalviVex.SchemaUtility
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Returns nothing, so buildError is the only record of a failure. Each catch assigns
        /// buildError, so a later failure replaces an earlier one: if Card_9 and Type_9 both throw,
        /// only the Type_9 exception remains. buildError is never cleared here, so a value set
        /// before the call survives a run where every field succeeds. A field that already exists
        /// costs one lookup and no status change, so running the method again after a partial build
        /// creates only the fields still missing.
        /// </summary>
        public void Build5Company()
        {
            // Setting the text does not repaint the label while this method keeps the UI thread
            // busy. DoEvents processes pending messages so the text shows now, and it also lets
            // other queued UI events run in the middle of the build.
            lbl_status.Text = "Dropping indexes ...";
            Application.DoEvents();
            // The SchemaChange lock is taken before any lookup or create and stays held for the
            // first fourteen fields, Estate_6 through Status_9.
            actFramework.Database.LockDatabase(DatabaseLockReason.SchemaChange);

            // Pattern repeated for every field: a null from FindCompanyField is read as the field
            // being absent, and only then is it created. An exception from either the lookup or
            // the create is caught and stored, and control moves to the next field.
            try
            {
                if (FindCompanyField("Estate_6") == null)
                {
                    // The embedded newline splits the status text over two lines in the label.
                    // Other blocks use the single-line form, and the difference only changes what
                    // the label shows.
                    lbl_status.Text = "Dropping\nindexes ...";
                    Application.DoEvents();
                    CreateCompField("Estate_6");
                }
            }
            catch (Exception ex)
            {
                // Catching instead of rethrowing keeps the remaining fields running under the same
                // lock, so the unlock calls further down are still reached.
                buildError = ex;
            }

            try
            {
                if (FindCompanyField("Base1_6") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("Base1_6");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            // Base2_6 is checked and created independently of Base1_6, so either can exist without
            // the other after a failed run.
            try
            {
                if (FindCompanyField("Base2_6") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("Base2_6");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            try
            {
                if (FindCompanyField("FeatureSummary_6") == null)
                {
                    lbl_status.Text = "Dropping\nindexes ...";
                    Application.DoEvents();
                    CreateCompField("FeatureSummary_6");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            try
            {
                if (FindCompanyField("BaseArea_6") == null)
                {
                    lbl_status.Text = "Dropping\nindexes ...";
                    Application.DoEvents();
                    CreateCompField("BaseArea_6");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            try
            {
                if (FindCompanyField("Loss_6") == null)
                {
                    lbl_status.Text = "Dropping\nindexes ...";
                    Application.DoEvents();
                    CreateCompField("Loss_6");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            // Fields ending in _9 start here and continue into the second lock period. Each is
            // still checked by its exact name.
            try
            {
                if (FindCompanyField("AddressFlag_9") == null)
                {
                    lbl_status.Text = "Dropping\nindexes ...";
                    Application.DoEvents();
                    CreateCompField("AddressFlag_9");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            try
            {
                if (FindCompanyField("Contact_9") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("Contact_9");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            try
            {
                if (FindCompanyField("Assets_9") == null)
                {
                    lbl_status.Text = "Dropping\nindexes ...";
                    Application.DoEvents();
                    CreateCompField("Assets_9");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            // A failure on this field stops neither Qualifications_9 nor any later field, because
            // the catch below only records the exception.
            try
            {
                if (FindCompanyField("Card_9") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("Card_9");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            try
            {
                if (FindCompanyField("Qualifications_9") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("Qualifications_9");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            try
            {
                if (FindCompanyField("IDNo_9") == null)
                {
                    lbl_status.Text = "Dropping\nindexes ...";
                    Application.DoEvents();
                    CreateCompField("IDNo_9");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            try
            { 
                if (FindCompanyField("Dependants_9") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("Dependants_9");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            try
            {
                if (FindCompanyField("Status_9") == null)
                {
                    lbl_status.Text = "Dropping\nindexes ...";
                    Application.DoEvents();
                    CreateCompField("Status_9");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            // Fourteen fields are done at this point. The status text is set before the unlock and
            // stays on screen through the release and relock.
            lbl_status.Text = "Points at 100%";
            Application.DoEvents();
            // Unlocking and immediately relocking splits the run into two lock periods of fourteen
            // fields each. Between these two calls the database is briefly not held by this
            // method.
            actFramework.Database.UnlockDatabase();
            actFramework.Database.LockDatabase(DatabaseLockReason.SchemaChange);

            try
            { 
                // From here on, every lookup and create runs under the second SchemaChange lock.
                if (FindCompanyField("Nationality_9") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("Nationality_9");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            try
            {
                if (FindCompanyField("Residency_9") == null)
                {
                    lbl_status.Text = "Dropping\nindexes ...";
                    Application.DoEvents();
                    CreateCompField("Residency_9");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            try
            {
                if (FindCompanyField("Department_9") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("Department_9");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            try
            {
                if (FindCompanyField("Type_9") == null)
                {
                    lbl_status.Text = "Dropping\nindexes ...";
                    Application.DoEvents();
                    CreateCompField("Type_9");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            try
            {
                // Estate_9 is a different name from Estate_6 in the first group, so both lookups
                // run and each field is created on its own.
                if (FindCompanyField("Estate_9") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("Estate_9");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            try
            {
                if (FindCompanyField("AccountNo_9") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("AccountNo_9");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            try
            {
                if (FindCompanyField("Sel_9") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("Sel_9");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            try
            {
                // PaidAmountE has no numeric suffix like the names around it. Both the existence
                // check and the creation use this string exactly as written, so a spelling change
                // here makes the check miss an existing field.
                if (FindCompanyField("PaidAmountE") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("PaidAmountE");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            try
            {
                if (FindCompanyField("LabourCost_4") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("LabourCost_4");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            try
            {
                // The _10 names that follow are handled the same way, under the second lock
                // period.
                if (FindCompanyField("BaseStock_10") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("BaseStock_10");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            try
            {
                if (FindCompanyField("Exported_10") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("Exported_10");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            try
            {
                // AccountNo_10 and AccountNo_9 are separate names, so a run can create one, both,
                // or neither depending on what FindCompanyField finds.
                if (FindCompanyField("AccountNo_10") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("AccountNo_10");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            try
            {
                if (FindCompanyField("AccountingCategory_10") == null)
                {
                    lbl_status.Text = "Dropping indexes ...";
                    Application.DoEvents();
                    CreateCompField("AccountingCategory_10");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            try
            {
                if (FindCompanyField("QuoteCategory_10") == null)
                {
                    lbl_status.Text = "Dropping\nindexes ...";
                    Application.DoEvents();
                    CreateCompField("QuoteCategory_10");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            // The final status and unlock run whether or not any field failed, because every
            // failure was caught above. This releases the lock taken after Status_9.
            lbl_status.Text = "Points at 100%";
            Application.DoEvents();
            actFramework.Database.UnlockDatabase();
        }
    }
}
