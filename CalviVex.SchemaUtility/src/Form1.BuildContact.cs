/*
 * Adds a fixed list of custom fields to a database schema through Act.Framework and reports
 * progress in a status label as it goes. Most fields are contact fields, plus one company field.
 * BuildContact takes a schema-change lock. For each field name it asks FindContactField (or
 * FindCompanyField) whether the field exists, and calls a Create helper only when that lookup
 * returns null, so a second run skips fields already added. Each field step has its own try/catch
 * that stores any exception in the shared buildError field and moves on. The work runs in four
 * batches, with the lock released and retaken between them and released at the end.
 */
using System;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Act.Framework;

namespace CalviVex.SchemaUtility
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs its steps one after another on the calling thread, and the label only repaints at
        /// the Application.DoEvents calls. NoInlining stops the JIT from folding this method into
        /// its caller, so it keeps its own stack frame. Field errors do not escape the method; they
        /// land in buildError. The method never clears buildError, so a caller reading it
        /// afterwards sees the last exception from this run, or an older value if nothing failed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BuildContact()
        {
            // Text set on the label here is not drawn until the message queue is pumped on the
            // next line.
            lbl_status.Text = "Creating Fields....";
            // DoEvents processes pending window messages, paints and user input alike, so the new
            // text shows before the lock call below. Any event handler that DoEvents dispatches
            // runs in the middle of this method, while the schema work is still in progress.
            Application.DoEvents();
            // The schema-change lock is taken once, before the first batch, and every field step
            // in that batch runs under it. This call sits outside any try, so if locking throws,
            // the exception leaves the method before any field is looked up.
            actFramework.Database.LockDatabase(DatabaseLockReason.SchemaChange);
            try
            {
                // A null result means no contact field with this name was found. Any non-null
                // result skips the step, even if the existing field differs in kind or size from
                // what the helper would create. This check lets the method be run again without
                // re-adding fields, as long as the lookup name matches the name passed to the
                // create call.
                if (FindContactField("OciCustom15") == null)
                {
                    // The status text spells the field name in upper case with underscores, while
                    // the lookup and create calls use the camel-case name. They are separate
                    // string literals, so renaming a field means editing both.
                    lbl_status.Text = "Adding field:OCI_CUSTOM_15.";
                    Application.DoEvents();
                    // This is the only create call in the method that passes an explicit second
                    // argument, 255. Every other char-field step uses the helper's one-argument
                    // form.
                    this.CreateCharField("OciCustom15", 255);
                }
            }
            catch (Exception ex)
            {
                // The exception is assigned, not accumulated, so each caught failure replaces the
                // one before it. If the steps for OciCustom15 and OciCustom17 both throw, only the
                // OciCustom17 exception is left in buildError once the method ends.
                buildError = ex;
            }
            // Each field step has its own try, so a failed lookup or creation for one field does
            // not stop the remaining fields. The lock taken above stays in place across a failed
            // step.
            try
            {
                if (FindContactField("OciQideQuIdOnfile") == null)
                {
                    lbl_status.Text = "Adding field:OCI_QIDE_QU_ID_ONFILE.";
                    Application.DoEvents();
                    // No length argument is passed here, unlike OciCustom15 above, so the size is
                    // whatever the one-argument helper supplies.
                    this.CreateCharField("OciQideQuIdOnfile");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciCustom16") == null)
                {
                    lbl_status.Text = "Adding field:OCI_CUSTOM_16.";
                    Application.DoEvents();
                    // Same pattern as the steps before it: check, report, pump messages, create.
                    // Only the name and the helper differ from step to step.
                    this.CreateCharField("OciCustom16");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciCustom17") == null)
                {
                    lbl_status.Text = "Adding field:OCI_CUSTOM_17.";
                    Application.DoEvents();
                    this.CreateCharField("OciCustom17");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciKeepInTouchFlag") == null)
                {
                    lbl_status.Text = "Adding field:OCI_KEEP_IN_TOUCH_FLAG.";
                    Application.DoEvents();
                    // The helper called decides what is created: CreateField, CreateCharField,
                    // CreateFieldDate, CreateYesNoField, or the company or primary char helpers.
                    // Moving a name into a block that calls a different helper changes how that
                    // field is created, not just when.
                    this.CreateField("OciKeepInTouchFlag");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciDateLastDownload") == null)
                {
                    lbl_status.Text = "Adding field:OCI_DATE_LAST_DOWNLOAD.";
                    Application.DoEvents();
                    // Date fields go through CreateFieldDate. The lookup above checks only the
                    // name, so an existing field with this name is left as it is, whatever its
                    // kind.
                    this.CreateFieldDate("OciDateLastDownload");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciCustom18") == null)
                {
                    lbl_status.Text = "Adding field:OCI_CUSTOM_18.";
                    Application.DoEvents();
                    this.CreateCharField("OciCustom18");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciVcardSent") == null)
                {
                    lbl_status.Text = "Adding field:OCI_VCARD_SENT.";
                    Application.DoEvents();
                    // This is the only field in the method created with CreateYesNoField.
                    this.CreateYesNoField("OciVcardSent");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                // This is the only step that looks up a company field instead of a contact field.
                // The next step checks the same name among contact fields, so a company field and
                // a contact field named OciDateVcardSent can both end up existing.
                if (FindCompanyField("OciDateVcardSent") == null)
                {
                    lbl_status.Text = "Adding field:OCI_DATE_VCARD_SENT.";
                    Application.DoEvents();
                    // Pairs with FindCompanyField above. Success shows only as the lack of a
                    // caught exception, because nothing here reads back what was created.
                    this.CreateCompCharField("OciDateVcardSent");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                // This check runs on its own, apart from the company step above. If the company
                // field exists but the contact field does not, only this step creates anything,
                // and a failure in the company step does not stop this one.
                if (FindContactField("OciDateVcardSent") == null)
                {
                    // This step and the company step show the same status text, so the label alone
                    // does not tell which of the two is running.
                    lbl_status.Text = "Adding field:OCI_DATE_VCARD_SENT.";
                    Application.DoEvents();
                    // The contact-side field uses CreatePriCharField rather than CreateCharField;
                    // this is the only call to that helper here.
                    this.CreatePriCharField("OciDateVcardSent");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciTime24NextContact") == null)
                {
                    lbl_status.Text = "Adding field:OCI_TIME_24_NEXT_CONTACT.";
                    Application.DoEvents();
                    this.CreateField("OciTime24NextContact");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciNotes") == null)
                {
                    lbl_status.Text = "Adding field:OCI_NOTES.";
                    Application.DoEvents();
                    this.CreateField("OciNotes");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciQideMtId") == null)
                {
                    lbl_status.Text = "Adding field:OCI_QIDE_MT_ID.";
                    Application.DoEvents();
                    this.CreateField("OciQideMtId");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciEntityType") == null)
                {
                    lbl_status.Text = "Adding field:OCI_ENTITY_TYPE.";
                    Application.DoEvents();
                    this.CreateField("OciEntityType");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciCustom1") == null)
                {
                    lbl_status.Text = "Adding field:OCI_CUSTOM_1.";
                    Application.DoEvents();
                    this.CreateField("OciCustom1");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciQuEntityTag") == null)
                {
                    lbl_status.Text = "Adding field:OCI_QU_ENTITY_TAG.";
                    Application.DoEvents();
                    // The steps run in source order, so a field's position among the blocks is
                    // also the order it is added to the schema.
                    this.CreateCharField("OciQuEntityTag");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciCellPhone1Country") == null)
                {
                    lbl_status.Text = "Adding field:OCI_CELL_PHONE_1_COUNTRY.";
                    Application.DoEvents();
                    // The cell-phone country, prefix and suffix fields are created as separate
                    // char fields, each with its own existence check, so if one of them is present
                    // only the missing ones are added.
                    this.CreateCharField("OciCellPhone1Country");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciCellPhone1Prefix") == null)
                {
                    lbl_status.Text = "Adding field:OCI_CELL_PHONE_1_PREFIX.";
                    Application.DoEvents();
                    this.CreateCharField("OciCellPhone1Prefix");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciCustom2") == null)
                {
                    lbl_status.Text = "Adding field:OCI_CUSTOM_2.";
                    Application.DoEvents();
                    // CreateField is the helper used for most names in the method; only the fields
                    // routed to the other helpers get different treatment.
                    this.CreateField("OciCustom2");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciCustom3") == null)
                {
                    lbl_status.Text = "Adding field:OCI_CUSTOM_3.";
                    Application.DoEvents();
                    this.CreateField("OciCustom3");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciCellPhone1Suffix") == null)
                {
                    lbl_status.Text = "Adding field:OCI_CELL_PHONE_1_SUFFIX.";
                    Application.DoEvents();
                    this.CreateCharField("OciCellPhone1Suffix");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciCustom4") == null)
                {
                    lbl_status.Text = "Adding field:OCI_CUSTOM_4.";
                    Application.DoEvents();
                    this.CreateField("OciCustom4");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            // This first release-and-retake is inside a try. If either call throws, the error goes
            // into buildError and the second batch still starts, in whatever lock state the
            // failing call left.
            try
            {
                // The label reports completion here even though more batches follow. The same text
                // appears at each batch boundary and at the very end.
                lbl_status.Text = "Finished Creating Fields....";
                Application.DoEvents();
                // Unlock comes before lock, so the second batch begins under a newly taken
                // schema-change lock rather than under the one from the first batch.
                actFramework.Database.UnlockDatabase();
                // Every lock in this method uses DatabaseLockReason.SchemaChange.
                actFramework.Database.LockDatabase(DatabaseLockReason.SchemaChange);
            }
            catch (Exception ex)
            {
                // A failure at this boundary is recorded the same way as a field failure and
                // overwrites any exception stored during the first batch.
                buildError = ex;
            }
            try
            {
                // The second batch starts here. Its steps run even if the boundary above failed,
                // because that failure was caught.
                if (FindContactField("OciIndustry") == null)
                {
                    lbl_status.Text = "Adding field:OCI_PAGER.";
                    Application.DoEvents();
                    this.CreateField("OciIndustry");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciMessageSent") == null)
                {
                    lbl_status.Text = "Adding field:OCI_MESSAGE_SENT.";
                    Application.DoEvents();
                    // OciMessageSent is created with the date helper, like OciDateLastDownload in
                    // the first batch.
                    this.CreateFieldDate("OciMessageSent");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciThirdBillingStreet") == null)
                {
                    lbl_status.Text = "Adding field:OCI_THIRD_BILLING_STREET.";
                    Application.DoEvents();
                    // The third-billing address parts are separate steps, each with its own
                    // lookup. If only some parts exist, for example street and city but not state,
                    // only the missing parts are added.
                    this.CreateField("OciThirdBillingStreet");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciThirdBillingCity") == null)
                {
                    lbl_status.Text = "Adding field:OCI_THIRD_BILLING_CITY.";
                    Application.DoEvents();
                    this.CreateField("OciThirdBillingCity");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciThirdBillingState") == null)
                {
                    lbl_status.Text = "Adding field:OCI_THIRD_BILLING_STATE.";
                    Application.DoEvents();
                    this.CreateField("OciThirdBillingState");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciThirdBillingCountry") == null)
                {
                    lbl_status.Text = "Adding field:OCI_THIRD_BILLING_COUNTRY.";
                    Application.DoEvents();
                    this.CreateField("OciThirdBillingCountry");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciThirdBillingZip") == null)
                {
                    lbl_status.Text = "Adding field:OCI_THIRD_BILLING_ZIP.";
                    Application.DoEvents();
                    this.CreateField("OciThirdBillingZip");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciThirdShippingStreet") == null)
                {
                    lbl_status.Text = "Adding field:OCI_THIRD_SHIPPING_STREET.";
                    Application.DoEvents();
                    // The shipping address parts follow the same per-field pattern as the billing
                    // parts just above.
                    this.CreateField("OciThirdShippingStreet");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciThirdShippingCity") == null)
                {
                    lbl_status.Text = "Adding field:OCI_THIRD_SHIPPING_CITY.";
                    Application.DoEvents();
                    this.CreateField("OciThirdShippingCity");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciThirdShippingState") == null)
                {
                    lbl_status.Text = "Adding field:OCI_THIRD_SHIPPING_STATE.";
                    Application.DoEvents();
                    this.CreateField("OciThirdShippingState");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciThirdShippingCountry") == null)
                {
                    lbl_status.Text = "Adding field:OCI_THIRD_SHIPPING_COUNTRY.";
                    Application.DoEvents();
                    this.CreateField("OciThirdShippingCountry");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciThirdShippingZip") == null)
                {
                    lbl_status.Text = "Adding field:OCI_THIRD_SHIPPING_ZIP.";
                    Application.DoEvents();
                    this.CreateField("OciThirdShippingZip");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciCustom5") == null)
                {
                    lbl_status.Text = "Adding field:OCI_CUSTOM_5.";
                    Application.DoEvents();
                    // The custom fields in this batch use CreateField, while several custom fields
                    // in the first batch use CreateCharField. The helper is chosen per name, not
                    // by naming pattern.
                    this.CreateField("OciCustom5");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciCustom6") == null)
                {
                    lbl_status.Text = "Adding field:OCI_CUSTOM_6.";
                    Application.DoEvents();
                    this.CreateField("OciCustom6");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciCustom7") == null)
                {
                    lbl_status.Text = "Adding field:OCI_CUSTOM_7.";
                    Application.DoEvents();
                    this.CreateField("OciCustom7");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciCustom8") == null)
                {
                    lbl_status.Text = "Adding field:OCI_PAGER.";
                    Application.DoEvents();
                    this.CreateField("OciCustom8");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            // Unlike the first boundary, this status update and lock cycle are not inside a
            // try/catch.
            lbl_status.Text = "Finished Creating Fields....";
            Application.DoEvents();
            // If UnlockDatabase or LockDatabase throws here, this method does not catch it. The
            // exception goes to the caller, and every later batch and the final unlock are
            // skipped.
            actFramework.Database.UnlockDatabase();
            actFramework.Database.LockDatabase(DatabaseLockReason.SchemaChange);
            // The third batch starts here: the primary address, phone, fax, cell and pager fields,
            // all created with CreateField.
            try
            {
                if (FindContactField("OciStreet") == null)
                {
                    lbl_status.Text = "Adding field:OCI_STREET.";
                    Application.DoEvents();
                    this.CreateField("OciStreet");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciCity") == null)
                {
                    lbl_status.Text = "Adding field:OCI_CITY.";
                    Application.DoEvents();
                    // Each address part has its own existence check, so a schema that already has
                    // some of these fields gets only the missing ones added.
                    this.CreateField("OciCity");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciState") == null)
                {
                    lbl_status.Text = "Adding field:OCI_STATE.";
                    Application.DoEvents();
                    this.CreateField("OciState");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciCountry") == null)
                {
                    lbl_status.Text = "Adding field:OCI_COUNTRY.";
                    Application.DoEvents();
                    this.CreateField("OciCountry");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciZip") == null)
                {
                    lbl_status.Text = "Adding field:OCI_ZIP.";
                    Application.DoEvents();
                    this.CreateField("OciZip");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciPhone1") == null)
                {
                    lbl_status.Text = "Adding field:OCI_PHONE_1.";
                    Application.DoEvents();
                    // Each phone is followed by its extension and type-code steps, so the fields
                    // for one phone are added together before the next phone's.
                    this.CreateField("OciPhone1");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciPhone1Ext") == null)
                {
                    lbl_status.Text = "Adding field:OCI_PHONE_1_EXT.";
                    Application.DoEvents();
                    this.CreateField("OciPhone1Ext");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciPhone1TypeCode") == null)
                {
                    lbl_status.Text = "Adding field:OCI_PHONE_1_TYPE_CODE.";
                    Application.DoEvents();
                    // Type-code fields use the general CreateField helper like the phone numbers
                    // themselves.
                    this.CreateField("OciPhone1TypeCode");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciPhone2") == null)
                {
                    lbl_status.Text = "Adding field:OCI_PHONE_2.";
                    Application.DoEvents();
                    this.CreateField("OciPhone2");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciPhone2Ext") == null)
                {
                    lbl_status.Text = "Adding field:OCI_PHONE_2_EXT.";
                    Application.DoEvents();
                    this.CreateField("OciPhone2Ext");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciPhone2TypeCode") == null)
                {
                    lbl_status.Text = "Adding field:OCI_PHONE_2_TYPE_CODE.";
                    Application.DoEvents();
                    this.CreateField("OciPhone2TypeCode");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciFax") == null)
                {
                    lbl_status.Text = "Adding field:OCI_FAX.";
                    Application.DoEvents();
                    this.CreateField("OciFax");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciCellPhone") == null)
                {
                    lbl_status.Text = "Adding field:OCI_CELL_PHONE.";
                    Application.DoEvents();
                    // Each failure in this batch still only overwrites buildError; the batch keeps
                    // going to the pager step.
                    this.CreateField("OciCellPhone");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciPager") == null)
                {
                    lbl_status.Text = "Adding field:OCI_PAGER.";
                    Application.DoEvents();
                    this.CreateField("OciPager");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            // Third boundary. Like the second, it is outside any try, so a failure here skips the
            // fourth batch and the final unlock.
            lbl_status.Text = "Finished Creating Fields....";
            Application.DoEvents();
            actFramework.Database.UnlockDatabase();
            // The fourth batch runs under this lock until the final unlock at the end of the
            // method.
            actFramework.Database.LockDatabase(DatabaseLockReason.SchemaChange);
            try
            {
                if (FindContactField("OciTitle") == null)
                {
                    lbl_status.Text = "Adding field:OCI_TITLE.";
                    Application.DoEvents();
                    this.CreateField("OciTitle");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciDateLastContactDate") == null)
                {
                    lbl_status.Text = "Adding field:OCI_DATE_LAST_CONTACT_DATE.";
                    Application.DoEvents();
                    // OciDateLastContactDate goes through CreateFieldDate, like the other date
                    // helper fields earlier in the method.
                    this.CreateFieldDate("OciDateLastContactDate");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciEmail") == null)
                {
                    lbl_status.Text = "Adding field:OCI_EMAIL.";
                    Application.DoEvents();
                    // Email, password, call status and catalog are separate steps, each with its
                    // own lookup, so one failing does not stop the others.
                    this.CreateField("OciEmail");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciPassword") == null)
                {
                    lbl_status.Text = "Adding field:OCI_PASSWORD.";
                    Application.DoEvents();
                    this.CreateField("OciPassword");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciCallStatus") == null)
                {
                    lbl_status.Text = "Adding field:OCI_CALL_STATUS.";
                    Application.DoEvents();
                    this.CreateField("OciCallStatus");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciCatalog") == null)
                {
                    lbl_status.Text = "Adding field:OCI_CATALOG.";
                    Application.DoEvents();
                    this.CreateField("OciCatalog");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciDateNextContactDate") == null)
                {
                    lbl_status.Text = "Adding field:OCI_DATE_NEXT_CONTACT_DATE.";
                    Application.DoEvents();
                    this.CreateField("OciDateNextContactDate");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciDurLastCallDurationMinutes") == null)
                {
                    lbl_status.Text = "Adding field:OCI_DUR_LAST_CALL_DURATION_MINUTES.";
                    Application.DoEvents();
                    this.CreateField("OciDurLastCallDurationMinutes");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciAddressFull") == null)
                {
                    lbl_status.Text = "Adding field:OCI_ADDRESS_FULL.";
                    Application.DoEvents();
                    this.CreateField("OciAddressFull");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciPhone1Full") == null)
                {
                    lbl_status.Text = "Adding field:OCI_PHONE_1_FULL.";
                    Application.DoEvents();
                    // The Full fields for address, phone, fax, cell and pager come last, after the
                    // part fields with related names in earlier batches. Each has its own
                    // existence check, so a Full field is added even if the related part fields
                    // failed.
                    this.CreateField("OciPhone1Full");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciPhone2Full") == null)
                {
                    lbl_status.Text = "Adding field:OCI_PHONE_2_FULL.";
                    Application.DoEvents();
                    this.CreateField("OciPhone2Full");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciFaxFull") == null)
                {
                    lbl_status.Text = "Adding field:OCI_FAX_FULL.";
                    Application.DoEvents();
                    this.CreateField("OciFaxFull");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciCellPhoneFull") == null)
                {
                    lbl_status.Text = "Adding field:OCI_CELL_PHONE_FULL.";
                    Application.DoEvents();
                    this.CreateField("OciCellPhoneFull");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciPagerFull") == null)
                {
                    lbl_status.Text = "Adding field:OCI_PAGER_FULL.";
                    Application.DoEvents();
                    this.CreateField("OciPagerFull");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            try
            {
                if (FindContactField("OciMasterNumber") == null)
                {
                    lbl_status.Text = "Adding field:OCI_MASTER_NUMBER.";
                    Application.DoEvents();
                    // This is the last field step. Any exception it throws is the last value this
                    // method can write to buildError.
                    this.CreateField("OciMasterNumber");
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            // The final status is set whether or not any step failed, because failures are only
            // recorded in buildError and never shown in the label.
            lbl_status.Text = "Finished Creating Fields....";
            Application.DoEvents();
            // Final release of the schema-change lock, with no lock taken again afterwards. It
            // runs only if none of the unwrapped lock calls above threw, and an exception from
            // this call goes straight to the caller.
            actFramework.Database.UnlockDatabase();
        }
    }
}
