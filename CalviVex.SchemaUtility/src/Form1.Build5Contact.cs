/*
 * Adds contact fields to the database schema through the Act framework, one named field at a time,
 * and skips any field that already exists, so a second run only creates what is missing.
 * Build5Contact takes an UpdateSchema lock and runs a check-then-create block for each of 14
 * names. It then unlocks and repeats the same pattern under a fresh lock for 14 more names. Each
 * block writes its progress into lbl_status and pumps the message loop so the label repaints while
 * the work runs. A failure on one field is caught and stored in the shared buildError field, and
 * the remaining fields are still attempted.
 */
using System;
using Act.Framework;
using System.Windows.Forms;

namespace CalviVex.SchemaUtility
{
    public partial class Form1 : Form
    {
        #region Contact

        /// <summary>
        /// A per-field failure does not stop the method. Afterwards buildError holds the exception
        /// from the most recent failing field, because every catch overwrites it. Exceptions from
        /// LockDatabase or UnlockDatabase are not caught here and propagate to the caller.
        /// </summary>
        public void Build5Contact()
        {
            // The status text is set before locking, so the user sees the stage name while
            // LockDatabase runs.
            lbl_status.Text = "CreateSchemaContact";
            // Application.DoEvents processes pending window messages so the new label text is
            // painted before the blocking schema calls. It also lets other queued UI events, such
            // as clicks, run in the middle of this method.
            Application.DoEvents();

            // The first batch, ContactID through Telephone, runs while the database holds this
            // UpdateSchema lock.
            actFramework.Database.LockDatabase(DatabaseLockReason.UpdateSchema);

            // Each field gets its own try block so that a failing lookup or creation is recorded
            // and the next field is still processed. Up to 28 failures can occur, but only the
            // last one survives in buildError.
            try
            {
                // A null result from FindContactField is taken as "field absent". A non-null
                // result skips creation, which keeps the method repeatable on a database where
                // some fields already exist.
                if (FindContactField("ContactID") == null)
                {
                    lbl_status.Text = "CreateSchemaContactField:FieldAccountID";
                    Application.DoEvents();
                    // CreateField receives only the field name, the same string used in the lookup
                    // above. The two must stay spelled identically; otherwise the lookup never
                    // finds the created field, and creation is attempted again on every run.
                    CreateField("ContactID");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindContactField("SalutationID") == null)
                {
                    lbl_status.Text = "CreateSchemaContactField:FieldSalutationID";
                    Application.DoEvents();
                    CreateField("SalutationID");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindContactField("GenderID") == null)
                {
                    lbl_status.Text = "CreateSchemaContactField:FieldGenderID";
                    Application.DoEvents();
                    CreateField("GenderID");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindContactField("CreatedUserID") == null)
                {
                    lbl_status.Text = "CreateSchemaContactField:FieldCreatedUserID";
                    Application.DoEvents();
                    CreateField("CreatedUserID");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindContactField("ModifiedUserID") == null)
                {
                    lbl_status.Text = "CreateSchemaContactField:FieldModifiedUserID";
                    Application.DoEvents();
                    CreateField("ModifiedUserID");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindContactField("OwnerUserID") == null)
                {
                    lbl_status.Text = "CreateSchemaContactField:FieldOwnerUserID";
                    Application.DoEvents();
                    CreateField("OwnerUserID");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindContactField("CreatedDate") == null)
                {
                    lbl_status.Text = "CreateSchemaContactField:FieldCreatedDate";
                    Application.DoEvents();
                    CreateField("CreatedDate");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindContactField("ModifiedDate") == null)
                {
                    lbl_status.Text = "CreateSchemaContactField:FieldModifiedDate";
                    Application.DoEvents();
                    CreateField("ModifiedDate");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindContactField("BirthDate") == null)
                {
                    lbl_status.Text = "CreateSchemaContactField:FieldBirthDate";
                    Application.DoEvents();
                    CreateField("BirthDate");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindContactField("PhotoFile") == null)
                {
                    lbl_status.Text = "CreateSchemaContactField:FieldPhotoFile";
                    Application.DoEvents();
                    CreateField("PhotoFile");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindContactField("Title") == null)
                {
                    lbl_status.Text = "CreateSchemaContactField:FieldTitle";
                    Application.DoEvents();
                    CreateField("Title");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindContactField("FamilyName") == null)
                {
                    lbl_status.Text = "CreateSchemaContactField:FieldFamilyName";
                    Application.DoEvents();
                    CreateField("FamilyName");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindContactField("GivenName") == null)
                {
                    lbl_status.Text = "CreateSchemaContactField:FieldGivenName";
                    Application.DoEvents();
                    CreateField("GivenName");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindContactField("Telephone") == null)
                {
                    lbl_status.Text = "CreateSchemaContactField:FieldTelephone";
                    Application.DoEvents();
                    CreateField("Telephone");
                }
            }
            catch (Exception ex) { buildError = ex; }

            // Marks the end of the first batch. The same "Done" text is shown again after the
            // second batch, so the label alone does not tell which batch finished.
            lbl_status.Text = "CreateSchemaContact:Done";
            Application.DoEvents();

            // Releases the first lock. The database stays unlocked briefly until the next
            // LockDatabase call.
            actFramework.Database.UnlockDatabase();

            // A new UpdateSchema lock covers the second batch, Mobile through CustomField3. Adding
            // a field to either batch means placing its block between the matching lock and unlock
            // calls.
            actFramework.Database.LockDatabase(DatabaseLockReason.UpdateSchema);

            // Same check-then-create pattern as the first batch. The order of the blocks sets the
            // order in which missing fields are created.
            try
            {
                if (FindContactField("Mobile") == null)
                {
                    lbl_status.Text = "CreateSchemaContactField:FieldMobile";
                    Application.DoEvents();
                    CreateField("Mobile");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindContactField("Fax") == null)
                {
                    lbl_status.Text = "CreateSchemaContactField:FieldFax";
                    Application.DoEvents();
                    CreateField("Fax");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindContactField("Skype") == null)
                {
                    lbl_status.Text = "CreateSchemaContactField:FieldSkype";
                    Application.DoEvents();
                    CreateField("Skype");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindContactField("Email") == null)
                {
                    lbl_status.Text = "CreateSchemaContactField:FieldEmail";
                    Application.DoEvents();
                    CreateField("Email");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindContactField("HomeAddress") == null)
                {
                    lbl_status.Text = "CreateSchemaContactField:FieldHomeAddress";
                    Application.DoEvents();
                    CreateField("HomeAddress");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindContactField("BusinessAddress") == null)
                {
                    lbl_status.Text = "CreateSchemaContactField:FieldBusinessAddress";
                    Application.DoEvents();
                    CreateField("BusinessAddress");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindContactField("OtherAddress") == null)
                {
                    lbl_status.Text = "CreateSchemaContactField:FieldOtherAddress";
                    Application.DoEvents();
                    CreateField("OtherAddress");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindContactField("Notes") == null)
                {
                    lbl_status.Text = "CreateSchemaContactField:FieldNotes";
                    Application.DoEvents();
                    CreateField("Notes");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindContactField("Organization") == null)
                {
                    lbl_status.Text = "CreateSchemaContactField:FieldOrganization";
                    Application.DoEvents();
                    CreateField("Organization");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindContactField("OrganizationUnit") == null)
                {
                    lbl_status.Text = "CreateSchemaContactField:FieldOrganizationUnit";
                    Application.DoEvents();
                    CreateField("OrganizationUnit");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindContactField("Position") == null)
                {
                    lbl_status.Text = "CreateSchemaContactField:FieldPosition";
                    Application.DoEvents();
                    CreateField("Position");
                }
            }
            catch (Exception ex) { buildError = ex; }

            // CustomField1 through CustomField3 use the same lookup and creation as the named
            // fields. For example, a run where CustomField1 fails still goes on to CustomField2
            // and CustomField3.
            try
            {
                if (FindContactField("CustomField1") == null)
                {
                    lbl_status.Text = "CreateSchemaContactField:FieldCustomField1";
                    Application.DoEvents();
                    CreateField("CustomField1");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindContactField("CustomField2") == null)
                {
                    lbl_status.Text = "CreateSchemaContactField:FieldCustomField2";
                    Application.DoEvents();
                    CreateField("CustomField2");
                }
            }
            catch (Exception ex) { buildError = ex; }

            try
            {
                if (FindContactField("CustomField3") == null)
                {
                    lbl_status.Text = "CreateSchemaContactField:FieldTelephone";
                    Application.DoEvents();
                    CreateField("CustomField3");
                }
            }
            catch (Exception ex) { buildError = ex; }

            // This final status update is reached even when some fields failed, because every
            // field failure was caught above.
            lbl_status.Text = "CreateSchemaContact:Done";
            Application.DoEvents();

            // Releases the second lock as the method's last step, so the database stays locked for
            // the whole second batch, including any caught failures.
            actFramework.Database.UnlockDatabase();
        }

        #endregion
    }
}
