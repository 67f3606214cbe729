/*
 * Adds any of a fixed set of 37 company fields that the database does not already have, so it can
 * be rerun safely and only creates what is missing. Each field is handled by the same step: look
 * it up with FindCompanyField, and if the lookup returns null, update lbl_status, pump the message
 * loop, and call one of three creation helpers. The steps run under a SchemaChange lock on
 * actFramework.Database. The lock is released and taken again at two points, which splits the work
 * into batches of 21, 8 and 8 fields. Every step catches its own exception into buildError and
 * moves on, so one failing field does not stop the rest.
 */
using System;
using Act.Framework;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace CalviVex.SchemaUtility
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The attribute stops the JIT from inlining this method, so it always appears as its own
        /// stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BuildCompany()
        {
            // The status text is set before the lock is taken, so the user sees progress even if
            // acquiring the lock takes time.
            lbl_status.Text = $"Build Company Entity...";
            // DoEvents processes pending window messages so the label repaints while the UI thread
            // is busy here; other UI event handlers can also run at each of these calls, in the
            // middle of the build.
            Application.DoEvents();
            // First batch: this lock covers the 21 address, contact, tax and prefix fields up to
            // the UnlockDatabase call after VendUpdatePrefix.
            actFramework.Database.LockDatabase(DatabaseLockReason.SchemaChange);

            // Each field gets its own try block. An exception is stored in buildError and
            // execution continues with the next field, so a later failure overwrites an earlier
            // one. For example, if both City and Fax fail, buildError ends up holding only the Fax
            // exception. The method never clears buildError, so if no step fails it keeps whatever
            // value it had before the call.
            try
            {
                // A null result means the field does not exist yet. Fields that are already
                // present are skipped without touching the label or the schema, which is what
                // makes a second run do nothing for them.
                if (FindCompanyField("Address1") == null)
                {
                    lbl_status.Text = $"Build Address1 Field...";
                    Application.DoEvents();
                    // Plain fields such as Address1 through Title go through CreateCompField; the
                    // other two helpers are used only for the fields noted below.
                    CreateCompField("Address1");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindCompanyField("Address2") == null)
                {
                    lbl_status.Text = $"Build Address2 Field...";
                    Application.DoEvents();
                    CreateCompField("Address2");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindCompanyField("City") == null)
                {
                    lbl_status.Text = $"Build City Field...";
                    Application.DoEvents();
                    CreateCompField("City");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindCompanyField("State") == null)
                {
                    lbl_status.Text = $"Build State Field...";
                    Application.DoEvents();
                    CreateCompField("State");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindCompanyField("Zip") == null)
                {
                    lbl_status.Text = $"Build Zip Field...";
                    Application.DoEvents();
                    CreateCompField("Zip");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindCompanyField("Zip4") == null)
                {
                    lbl_status.Text = $"Build Zip4 Field...";
                    Application.DoEvents();
                    CreateCompField("Zip4");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindCompanyField("Phone") == null)
                {
                    lbl_status.Text = $"Build Phone Field...";
                    Application.DoEvents();
                    CreateCompField("Phone");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindCompanyField("Fax") == null)
                {
                    lbl_status.Text = $"Build Fax Field...";
                    Application.DoEvents();
                    CreateCompField("Fax");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindCompanyField("Email") == null)
                {
                    lbl_status.Text = $"Build Email Field...";
                    Application.DoEvents();
                    CreateCompField("Email");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindCompanyField("Web") == null)
                {
                    lbl_status.Text = $"Build Web Field...";
                    Application.DoEvents();
                    CreateCompField("Web");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindCompanyField("Contact") == null)
                {
                    lbl_status.Text = $"Build Contact Field...";
                    Application.DoEvents();
                    CreateCompField("Contact");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindCompanyField("Title") == null)
                {
                    lbl_status.Text = $"Build Title Field...";
                    Application.DoEvents();
                    CreateCompField("Title");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                // TaxID is the first field created with CreateCompCharField instead of
                // CreateCompField, so moving a field between helpers changes how it is created.
                if (FindCompanyField("TaxID") == null)
                {
                    lbl_status.Text = $"Build TaxID Field...";
                    Application.DoEvents();
                    CreateCompCharField("TaxID");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                // SalesTaxAlloc is the only field in this method that goes through
                // CreateCompFieldDate.
                if (FindCompanyField("SalesTaxAlloc") == null)
                {
                    lbl_status.Text = $"Build SalesTaxAlloc Field...";
                    Application.DoEvents();
                    CreateCompFieldDate("SalesTaxAlloc");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                // UpdatePrefix, CustomerIdPrefix, OrderIdPrefix, ShipmentIdPrefix and
                // CheckIdPrefix all use CreateCompCharField.
                if (FindCompanyField("UpdatePrefix") == null)
                {
                    lbl_status.Text = $"Build UpdatePrefix Field...";
                    Application.DoEvents();
                    CreateCompCharField("UpdatePrefix");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindCompanyField("CustomerIdPrefix") == null)
                {
                    lbl_status.Text = $"Build CustomerIdPrefix Field...";
                    Application.DoEvents();
                    CreateCompCharField("CustomerIdPrefix");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindCompanyField("OrderIdPrefix") == null)
                {
                    lbl_status.Text = $"Build OrderIdPrefix Field...";
                    Application.DoEvents();
                    CreateCompCharField("OrderIdPrefix");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindCompanyField("ShipmentIdPrefix") == null)
                {
                    lbl_status.Text = $"Build ShipmentIdPrefix Field...";
                    Application.DoEvents();
                    CreateCompCharField("ShipmentIdPrefix");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindCompanyField("CheckIdPrefix") == null)
                {
                    lbl_status.Text = $"Build CheckIdPrefix Field...";
                    Application.DoEvents();
                    CreateCompCharField("CheckIdPrefix");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                // PriceUpdatePrefix and VendUpdatePrefix use CreateCompField, unlike the five
                // prefix fields before them.
                if (FindCompanyField("PriceUpdatePrefix") == null)
                {
                    lbl_status.Text = $"Build PriceUpdatePrefix Field...";
                    Application.DoEvents();
                    CreateCompField("PriceUpdatePrefix");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindCompanyField("VendUpdatePrefix") == null)
                {
                    lbl_status.Text = $"Build VendUpdatePrefix Field...";
                    Application.DoEvents();
                    CreateCompField("VendUpdatePrefix");
                }
            }
            catch (Exception ex) { buildError = ex; }

            // The lock is released and immediately taken again. This ends the first batch and
            // starts the second, so the lock is dropped briefly between the 21st and 22nd field.
            actFramework.Database.UnlockDatabase();
            actFramework.Database.LockDatabase(DatabaseLockReason.SchemaChange);

            // Second batch: UcolCode1 to UcolCode8, all created through CreateCompField under the
            // new lock.
            try
            {
                if (FindCompanyField("UcolCode1") == null)
                {
                    lbl_status.Text = $"Build UcolCode1 Field...";
                    Application.DoEvents();
                    CreateCompField("UcolCode1");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindCompanyField("UcolCode2") == null)
                {
                    lbl_status.Text = $"Build UcolCode2 Field...";
                    Application.DoEvents();
                    CreateCompField("UcolCode2");
                }
            }
            catch (Exception ex) { buildError = ex; }

            // The checks use exact names, so if any one of the eight UcolCode fields exists, only
            // that one is skipped while the rest of the batch is still created.
            try
            {
                if (FindCompanyField("UcolCode3") == null)
                {
                    lbl_status.Text = $"Build UcolCode3 Field...";
                    Application.DoEvents();
                    CreateCompField("UcolCode3");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindCompanyField("UcolCode4") == null)
                {
                    lbl_status.Text = $"Build UcolCode4 Field...";
                    Application.DoEvents();
                    CreateCompField("UcolCode4");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindCompanyField("UcolCode5") == null)
                {
                    lbl_status.Text = $"Build UcolCode5 Field...";
                    Application.DoEvents();
                    CreateCompField("UcolCode5");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindCompanyField("UcolCode6") == null)
                {
                    lbl_status.Text = $"Build UcolCode6 Field...";
                    Application.DoEvents();
                    CreateCompField("UcolCode6");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindCompanyField("UcolCode7") == null)
                {
                    lbl_status.Text = $"Build UcolCode7 Field...";
                    Application.DoEvents();
                    CreateCompField("UcolCode7");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindCompanyField("UcolCode8") == null)
                {
                    lbl_status.Text = $"Build UcolCode8 Field...";
                    Application.DoEvents();
                    CreateCompField("UcolCode8");
                }
            }
            catch (Exception ex) { buildError = ex; }

            // Pending messages are processed once more before the second batch's lock is released.
            Application.DoEvents();
            // As before, the unlock and relock mark a batch boundary; the third batch begins under
            // the fresh lock.
            actFramework.Database.UnlockDatabase();
            actFramework.Database.LockDatabase(DatabaseLockReason.SchemaChange);

            // Third batch: UcolHead1 to UcolHead8, again through CreateCompField, with the same
            // skip-if-present check for each.
            try
            {
                if (FindCompanyField("UcolHead1") == null)
                {
                    lbl_status.Text = $"Build UcolHead1 Field...";
                    Application.DoEvents();
                    CreateCompField("UcolHead1");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindCompanyField("UcolHead2") == null)
                {
                    lbl_status.Text = $"Build UcolHead2 Field...";
                    Application.DoEvents();
                    CreateCompField("UcolHead2");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindCompanyField("UcolHead3") == null)
                {
                    lbl_status.Text = $"Build UcolHead3 Field...";
                    Application.DoEvents();
                    CreateCompField("UcolHead3");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindCompanyField("UcolHead4") == null)
                {
                    lbl_status.Text = $"Build UcolHead4 Field...";
                    Application.DoEvents();
                    CreateCompField("UcolHead4");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindCompanyField("UcolHead5") == null)
                {
                    lbl_status.Text = $"Build UcolHead5 Field...";
                    Application.DoEvents();
                    CreateCompField("UcolHead5");
                }
            }
            catch (Exception ex) { buildError = ex; }

            // The order of steps fixes the order in which new fields are added to the schema; it
            // runs top to bottom in the order written.
            try
            {
                if (FindCompanyField("UcolHead6") == null)
                {
                    lbl_status.Text = $"Build UcolHead6 Field...";
                    Application.DoEvents();
                    CreateCompField("UcolHead6");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindCompanyField("UcolHead7") == null)
                {
                    lbl_status.Text = $"Build UcolHead7 Field...";
                    Application.DoEvents();
                    CreateCompField("UcolHead7");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindCompanyField("UcolHead8") == null)
                {
                    lbl_status.Text = $"Build UcolHead8 Field...";
                    Application.DoEvents();
                    CreateCompField("UcolHead8");
                }
            }
            catch (Exception ex) { buildError = ex; }

            // This message is shown whether or not any step failed; buildError is the only record
            // that a field could not be created.
            lbl_status.Text = $"Company.Exe rebuild complete";
            Application.DoEvents();
            // Releases the third batch's lock. Each of the three LockDatabase calls in this method
            // is followed by exactly one UnlockDatabase.
            actFramework.Database.UnlockDatabase();
        }
    }
}
