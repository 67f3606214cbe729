using System;
using Act.Framework;
using Act.Framework.Database;
using Act.Framework.Contacts;
using Act.Framework.Companies;
using Act.Framework.MutableEntities;
using Act.Framework.CustomEntities;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using CalviVex.Schema;

namespace CalviVex.SchemaUtility
{
    public partial class Form1 : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not from the finalizer, and it
            // can be null when the form created no components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BuildOp()
        {
            lbl_status.Text = "You are unable to perform database alterations as you are currently using a READ ONLY datatbase";
            // DoEvents lets the label repaint before the schema work, which runs on the UI thread.
            Application.DoEvents();
            actFramework.Database.Lock(DatabaseLockReason.PerformingWork);

            // Each field gets its own try, so one failure does not stop the others. buildError
            // keeps only the last exception caught, so earlier ones are overwritten. Every
            // exception is caught here, so ReleaseLock is reached once Lock has succeeded.
            try
            {
                if (FindOpportunityFieldName("act_text_02_spc", actFramework) == null)
                {
                    CreateOppCharField("act_text_02_spc", actFramework);
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            try
            {
                if (FindOpportunityFieldName("act_text_03_spc", actFramework) == null)
                {
                    CreateOppCharField("act_text_03_spc", actFramework);
                }

            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            try
            {
                if (FindOpportunityFieldName("field_6", actFramework) == null)
                {
                    CreateOppCharField("field_6", actFramework);
                }

            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            try
            {
                // Existence is tested by product_ean, the second argument of the create call, not
                // by product_model.
                if (ProdServFed("product_ean", actFramework) == null)
                {
                    CreateProdServCharField("product_model", "product_ean", actFramework);
                }

            }
            catch (Exception ex)
            {
                buildError = ex;
            }

            actFramework.Database.ReleaseLock();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BuildSchemaFields()
        {
            lbl_status.Text = "You are unable to perform database alterations as you are currently using a READ ONLY datatbase";
            Application.DoEvents();
            actFramework.Database.Lock(DatabaseLockReason.PerformingWork);
            // Unlike BuildOp, a single try covers every step. The first failure skips all later
            // fields and is stored in buildError, and finally still releases the lock.
            try
            {
                // Each alias is looked up before it is created, so a rerun only adds fields that
                // are missing. Contact and company fields are checked separately, even where their
                // aliases are the same.
                if (FindContactField("act_datetime_01") == null)
                {
                    lbl_status.Text = "Creating act_datetime_01";
                    Application.DoEvents();
                    CreateCharField("act_datetime_01", 50);

                }

                if (FindContactField("act_datetime_02") == null)
                {
                    lbl_status.Text = "Creating act_datetime_02";
                    Application.DoEvents();
                    CreateCharField("act_datetime_02", 50);

                }

                if (FindContactField("act_text_04") == null)
                {
                    lbl_status.Text = "Creating act_text_04";
                    Application.DoEvents();
                    CreateCharField("act_text_04", 253);

                }

                if (FindContactField("field_7") == null)
                {
                    lbl_status.Text = "Creating field_7";
                    Application.DoEvents();
                    CreateCharField("field_7", 50);

                }

                if (FindContactField("act_text_01") == null)
                {
                    lbl_status.Text = "Creating act_text_01";
                    Application.DoEvents();
                    CreateCharField("act_text_01", 50);

                }

                if (FindContactField("act_text_05") == null)
                {
                    lbl_status.Text = "Creating act_text_05";
                    Application.DoEvents();
                    CreateCharField("act_text_05", 50);

                }

                if (FindContactField("st_ctext1_20_datetime") == null)
                {
                    lbl_status.Text = "Creating st_ctext1_20_datetime";
                    Application.DoEvents();
                    CreateFieldDate("st_ctext1_20_datetime");

                }

                if (FindContactField("st_ctext1_19_datetime") == null)
                {
                    lbl_status.Text = "Creating st_ctext1_19_datetime";
                    Application.DoEvents();
                    CreateFieldDate("st_ctext1_19_datetime");

                }

                if (FindContactField("st_ctext1_18_datetime") == null)
                {
                    lbl_status.Text = "Creating st_ctext1_18_datetime";
                    Application.DoEvents();
                    CreateFieldDate("st_ctext1_18_datetime");

                }

                if (FindCompanyField("act_datetime_01") == null)
                {
                    lbl_status.Text = "Creating act_datetime_01";
                    Application.DoEvents();
                    // No size is passed here or for field_7, unlike act_text_01, act_text_05 and
                    // act_text_04, so CreateCompCharField's own default applies.
                    CreateCompCharField("act_datetime_01");

                }

                if (FindCompanyField("act_datetime_02") == null)
                {
                    lbl_status.Text = "Creating act_datetime_02";
                    Application.DoEvents();
                    CreateCompCharField("act_datetime_02");

                }

                if (FindCompanyField("act_text_01") == null)
                {
                    lbl_status.Text = "Creating act_text_01";
                    Application.DoEvents();
                    CreateCompCharField("act_text_01", 50);

                }

                if (FindCompanyField("act_text_05") == null)
                {
                    lbl_status.Text = "Creating act_text_05";
                    Application.DoEvents();
                    CreateCompCharField("act_text_05", 50);

                }

                if (FindCompanyField("act_text_04") == null)
                {
                    lbl_status.Text = "Creating act_text_04";
                    Application.DoEvents();
                    CreateCompCharField("act_text_04", 253);

                }

                if (FindCompanyField("field_7") == null)
                {
                    lbl_status.Text = "Creating field_7";
                    Application.DoEvents();
                    CreateCompCharField("field_7");

                }

                if (FindCompanyField("st_ctext1_20_datetime") == null)
                {
                    lbl_status.Text = "Creating st_ctext1_20_datetime";
                    Application.DoEvents();
                    CreateCompFieldDate("st_ctext1_20_datetime");

                }

                if (FindCompanyField("st_ctext1_19_datetime") == null)
                {
                    lbl_status.Text = "Creating st_ctext1_19_datetime";
                    Application.DoEvents();
                    CreateCompFieldDate("st_ctext1_19_datetime");

                }

                if (FindCompanyField("st_ctext1_18_datetime") == null)
                {
                    lbl_status.Text = "Creating st_ctext1_18_datetime";
                    Application.DoEvents();
                    CreateCompFieldDate("st_ctext1_18_datetime");

                }

                if (FindContactField("m3_note1_1") == null)
                {
                    lbl_status.Text = "Creating m3_note1_1";
                    Application.DoEvents();
                    CreateMemoField("m3_note1_1");

                }

                if (FindCompanyField("m3_note1_1") == null)
                {
                    lbl_status.Text = "Creating m3_note1_1";
                    Application.DoEvents();
                    CreateCompMemoField("m3_note1_1");

                }


                if (FindContactField("m3_note1_2") == null)
                {
                    lbl_status.Text = "Creating m3_note1_2";
                    Application.DoEvents();
                    CreateMemoField("m3_note1_2");
                }

                if (FindCompanyField("m3_note1_2") == null)
                {
                    lbl_status.Text = "Creating m3_note1_2";
                    Application.DoEvents();
                    CreateCompMemoField("m3_note1_2");
                }

                if (FindContactField("act_text_06") == null)
                {
                    lbl_status.Text = "Creating act_text_06";
                    Application.DoEvents();
                    CreateCharField("act_text_06", 60);

                }

                // The lookup matches the exact name among RecordType.Action custom entities, and
                // if several match, the last one wins. If the query throws, the error goes to
                // buildError and the field below is not created.
                CustomEntityDescriptor Task_Ref_01 = null;

                try
                {
                    foreach (CustomEntityDescriptor customEntityDescriptor in actFramework.CustomEntities.GetCustomEntities(RecordType.Action))
                    {
                        if (customEntityDescriptor.Name == "Task_Ref_01")
                        {
                            Task_Ref_01 = customEntityDescriptor;
                        }

                    }
                }
                catch (Exception ex)
                {
                    buildError = ex;
                }

                if (Task_Ref_01 != null)
                {
                    // A failure creating this required CaseReference field is discarded without
                    // setting buildError, and the status message below is still shown.
                    try
                    {
                        lbl_status.Text = "Creating MyCustomerField";
                        Application.DoEvents();
                        FieldDescriptor MyCustomerField = new FieldDescriptor("MyCustomerField", "My Customer Field", Task_Ref_01, FieldDataType.CaseReference);
                        MyCustomerField.Required = true;
                        actFramework.CustomEntities.CreateCustomEntityFieldDefinition(MyCustomerField);
                    }
                    catch
                    {
                    }

                    lbl_status.Text = "Adding MyCustomerField alignment";
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                buildError = ex;
            }
            finally
            {
                actFramework.Database.ReleaseLock();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FindOpportunityField(string OppAlias)
        {
            // Returns the alias itself only when a definition with exactly that alias exists, and
            // null otherwise. The definitions are fetched again on every call.
            MutableEntityFieldDescriptor[] fieldDescriptorArray = actFramework.MutableEntities.GetMutableEntityFieldDefinitions(RecordType.Opportunity);
            for (int x = 0; x < fieldDescriptorArray.Length; x++)
            {
                if (fieldDescriptorArray[x].Alias == OppAlias)
                {
                    return fieldDescriptorArray[x].Alias;
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ContactFieldDescriptor FindContactField(string F)
        {
            ContactFieldDescriptor[] fieldDescriptorArray = actFramework.Contacts.GetContactFieldDefinitions();
            for (int x = 0; x < fieldDescriptorArray.Length; x++)
            {
                // String == is ordinal and case-sensitive, so aliases that differ only in case do
                // not match. The first match is returned, and null means the field is absent.
                if (fieldDescriptorArray[x].Alias == F)
                {
                    return fieldDescriptorArray[x];
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CompanyFieldDescriptor FindCompanyField(string F)
        {
            // Same exact, case-sensitive rule as FindContactField. Null means the company field is
            // absent.
            CompanyFieldDescriptor[] fieldDescriptorArray = actFramework.Companies.GetCompanyFieldDefinitions();
            for (int x = 0; x < fieldDescriptorArray.Length; x++)
            {
                if (fieldDescriptorArray[x].Alias == F)
                {
                    return fieldDescriptorArray[x];
                }
            }
            return null;
        }
    }
}
