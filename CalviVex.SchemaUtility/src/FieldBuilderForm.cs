/*
 * Builds the schema a sales-data integration needs inside an Act database: contact, company and
 * opportunity fields, opportunity product fields, and three company-owned custom sub-entity tables
 * with their columns. The import button drives the run. It suspends schema change notifications,
 * locks the database, calls a builder for each ticked option, always runs Build_32 afterwards, and
 * in a finally block resumes notifications, refreshes the schema, unlocks and re-enables the
 * buttons. Builders look a field up by display name first and call small Create helpers that log
 * and swallow their own errors, so one failed field does not stop the rest. The shared ActFwk
 * session must be logged on when the form is built, and closing the form can log it off.
 */
using Act.Framework;
using Act.Framework.CustomEntities;
using Act.Framework.MutableEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Act.Framework.Database;
namespace CalviVex.Schema
{
    public partial class FieldBuilderForm : DevExpress.XtraEditors.XtraForm
    {
        #region Constants

        /// <summary>
        /// Display names of the three custom sub-entity tables. BuildTable matches them against
        /// existing tables ignoring case, while Build_32 looks for QBSALESDATA with an exact,
        /// case-sensitive comparison, so a table whose display name differs only in case is found
        /// by the first and missed by the second. Each constant is also passed for every text
        /// argument of CreateCustomSubEntity when its table is created.
        /// </summary>
        public static readonly string QBSALESDATA_TABLE_NAME = "QBSALESDATA";
        /// <summary>
        /// The items table gets line-level columns such as item, quantity, price and amount. It is
        /// also the only table where existing price and quantity fields are deleted before new ones
        /// are added.
        /// </summary>
        public static readonly string QBSALESITEMS_TABLE_NAME = "QBSALESITEMS";
        /// <summary>
        /// The recurrence table is filled on the second pass of BuildTable's loop. It gets four
        /// recurrence columns plus the same columns the QBSALESDATA table gets.
        /// </summary>
        public static readonly string QBSALESRECUR_TABLE_NAME = "QBSALESRECUR";

        #endregion Constants

        #region Data Members 
        /// <summary>
        /// Set once in the constructor and read only when the form closes, where true makes
        /// LogOffFromAct end the Act session the form was given.
        /// </summary>
        private readonly bool _logOffAfterCompletion;
        /// <summary>
        /// Custom-table field manager whose descriptors ConFedTab searches by display name.
        /// </summary>
        private CustomSubEntityManager<CustomSubEntity> CalviVexDataTable = null;
        #endregion Members

        #region Properties 
        /// <summary>
        /// Act session that every lookup and Save in this form goes through. The constructor
        /// rejects a null or logged-off session, so the methods below use it without null checks.
        /// </summary>
        private Act.Framework.ActFramework ActFwk { get; set; }
        #endregion Properties
        #region Form Events
        /// <summary>
        /// Takes an already logged-on Act session and a flag saying whether closing the form should
        /// log that session off. InitializeComponent runs before the session check, so the controls
        /// are built even when the constructor then throws, and the caller gets the exception
        /// instead of a usable form.
        /// </summary>
        public FieldBuilderForm(Act.Framework.ActFramework actFwk, bool logOffAfterCompletion)
        {
            _logOffAfterCompletion = logOffAfterCompletion;
            InitializeComponent();
            ActFwk = actFwk;

            // Fails fast with a plain Exception when there is no session or it is logged off,
            // because every builder and lookup below dereferences ActFwk and needs a live session.
            if (ActFwk == null || !ActFwk.IsLoggedOn)
                throw new Exception("The Act database must be logged in.");
        }

        private void FieldBuilderForm_Load(object sender, EventArgs e)
        {

        }


        #endregion Form Events

        #region Helper Methods
        /// <summary>
        /// Requests a close. FieldBuilderForm_FormClosing still decides whether the close goes
        /// ahead and whether the session is logged off.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Logs off the Act session only when the constructor was told to. Any error from LogOff is
        /// ignored, so closing the form cannot fail on it.
        /// </summary>
        private void LogOffFromAct()
        {
            try
            {
                if (_logOffAfterCompletion)
                    ActFwk.LogOff();
            }
            catch
            {
                // no need to check for errors here
            }
        }

        #endregion Helper Methods

        #region Build Schema
        /// <summary>
        /// Runs the whole schema build synchronously on the UI thread, and the order of its steps
        /// matters. The user must confirm first. The buttons are then disabled so that neither a
        /// second import nor a close can start mid-run. Notifications are suspended and the
        /// database is locked before any field is saved, and the finally block undoes those steps
        /// whether the builders succeed or throw. An exception that escapes a builder jumps to the
        /// error box and skips every later builder, but not the cleanup.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            // Any answer other than Yes, including dismissing the box, leaves the form untouched
            // and starts nothing.
            if (DevExpress.XtraEditors.XtraMessageBox.Show("CalviVex will now lock the database and being importing required fields. Do you wish to continue?", "",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // The disabled buttons also act as the busy signal for FieldBuilderForm_FormClosing,
            // which cancels any close while btnClose is disabled. This matters because Log calls
            // Application.DoEvents, which lets window messages run during the import.
            btnImport.Enabled = false;
            btnClose.Enabled = false;

            try
            {
                // Clears the previous run's output so the box shows only this run.
                tbLog.Text = "";

                // Suspends schema change notifications for the whole run. BuildTable resumes them
                // for a while and then suspends them again, and the finally block below resumes
                // them at the end.
                ActFwk.Fields.SuspendSchemaChangeNotification();
                Log("Locking database...");
                // Locks the database for scripting before any schema change. If this throws, no
                // builder runs and the catch shows the message, but the finally block still
                // resumes notifications and tries to unlock.
                ActFwk.Database.LockDatabase(DatabaseLockReason.Scripting);
                Log("Database locked.");

                // Each builder runs only when its checkbox is ticked, and the designer starts
                // every box checked. The order is contact, company, custom tables, opportunity,
                // then the extra year totals and the quoting fields.
                if (chk_ContactFields.Checked)
                    BuildContact();

                if (chk_CompanyFields.Checked)
                    BuildCompany();

                if (chk_CustomTables.Checked)
                    BuildTable();

                if (chk_Op.Checked)
                    BuildOp();

                // The 4/5 year totals are added only to record types whose base fields were also
                // chosen. For example, with chk_5year on and chk_CompanyFields off, only
                // Build5Contact runs; with both contact and company unchecked, this option does
                // nothing.
                if (chk_5year.Checked)
                {
                    if (chk_ContactFields.Checked)
                        Build5Contact();
                    if (chk_CompanyFields.Checked)
                        Build5Company();
                }

             
                // Quoting fields go onto opportunities and opportunity products and do not depend
                // on chk_Op.
                if (chkQuotingFields.Checked)
                    BuildQuotingFields();

                // Build_32 runs on every import whatever the checkboxes say, and any exception it
                // raises is discarded so the success message still appears.
                try
                {
                    Build_32();
                }
                catch
                {
                }

                // Reached only when no exception escaped to the outer catch. Failures of single
                // fields are logged or discarded inside the builders, so this message means only
                // that nothing reached this level.
                Log("Field creation complete!");
                
                DevExpress.XtraEditors.XtraMessageBox.Show("Fields have been created successfully.", "", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Shows only the exception message. The log box still holds the steps completed
                // before the failure.
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Cleanup runs in this order: resume notifications, refresh the schema once to
                // cover every field saved while they were off, unlock, then re-enable the buttons.
                ActFwk.Fields.ResumeSchemaChangeNotification();
                ActFwk.Fields.RefreshSchema(false);
                // Unlock errors are swallowed so that the buttons below are re-enabled in every
                // case.
                try
                {
                    Log("Unlocking database.");
                    ActFwk.Database.UnlockDatabase();
                    Log("Database unlocked.");
                }
                catch
                {
                }

                // Re-enabling btnClose also lifts the close block in FieldBuilderForm_FormClosing.
                btnImport.Enabled = true;
                btnClose.Enabled = true;
            }
        }
        #region Custom Methods


        /// <summary>
        /// Returns the first opportunity field whose display name equals displayName once both are
        /// lower-cased, or null when none matches. For example, "quote number" finds a field
        /// displayed as "Quote Number".
        /// </summary>
        public MutableEntityFieldDescriptor GetOppField(string displayName)
        {
            foreach (MutableEntityFieldDescriptor field in ActFwk.Opportunities.GetMutableEntityFieldDescriptors())
                if (field.DisplayName.ToLower() == displayName.ToLower())
                    return field;

            return null;
        }

        /// <summary>
        /// Does the same case-insensitive display-name search over opportunity fields, but returns
        /// the field's internal Name instead of the descriptor. BuildOp treats null as "field
        /// missing, create it".
        /// </summary>
        public string OppFed(string OppAlias)
        {
            foreach (MutableEntityFieldDescriptor field in ActFwk.Opportunities.GetMutableEntityFieldDescriptors())
            {
                if (field.DisplayName.ToLower() == OppAlias.ToLower())
                {
                    return field.Name;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds a contact field by display name, ignoring case, and returns its descriptor or
        /// null. Every contact builder calls this before a create helper, so a contact field
        /// already shown under that name is not created again. For example, ConFed("stcur-01")
        /// matches a field displayed as "STcur-01".
        /// </summary>
        public Act.Framework.Contacts.ContactFieldDescriptor ConFed(string F)
        {
            foreach (var field in ActFwk.Contacts.GetContactFieldDescriptors())
                if (field.DisplayName.ToLower() == F.ToLower())
                    return field;

            return null;
        }

        /// <summary>
        /// Company counterpart of ConFed: same case-insensitive display-name match, same null on a
        /// miss. The company builders and Build_32 use it to skip fields that already exist.
        /// </summary>
        public Act.Framework.Companies.CompanyFieldDescriptor CompFed(string F)
        {
            foreach (Act.Framework.Companies.CompanyFieldDescriptor field in ActFwk.Companies.GetCompanyFieldDescriptors())
                if (field.DisplayName.ToLower() == F.ToLower())
                    return field;

            return null;
        }

        /// <summary>
        /// Looks up a field of the CalviVexDataTable manager by display name, ignoring case, and
        /// returns its internal Name, or null when none matches.
        /// </summary>
        public string ConFedTab(string DisplayName)
        {
            foreach (Act.Framework.CustomEntities.CustomEntityFieldDescriptor field in CalviVexDataTable.GetCustomEntityFieldDescriptors())
                if (field.DisplayName.ToLower() == DisplayName.ToLower())
                    return field.Name;

            return null;
        }

        /// <summary>
        /// Makes sure the three company sub-entity tables exist and adds their columns. It finds
        /// existing tables by display name, creates the missing ones, rebuilds the items table's
        /// price and quantity fields, then runs a two-pass loop. Pass one adds columns to
        /// QBSALESDATA; pass two switches to QBSALESRECUR and adds the recurrence columns plus the
        /// same set. Every column is saved in its own try, so a column that is already there or is
        /// rejected does not stop the others.
        /// </summary>
        public void BuildTable()
        {
            // False on the first loop pass and set to true after it. The true value both selects
            // the recurrence table and ends the loop after the second pass.
            bool secondPass = false;
            Log("Creating Custom Tables..");
            // Each of the three stays null until a matching existing table is found or a new one
            // is created.
            CustomEntityDescriptor CalviVexData = null;
            CustomEntityDescriptor Items = null;
            CustomEntityDescriptor Recur = null;
            try
            {
                // Notifications suspended by btnImport_Click are resumed while the tables are
                // looked up and created, and suspended again before any column is saved.
                ActFwk.Fields.ResumeSchemaChangeNotification();
                // Gets every custom sub-entity and compares upper-cased display names. If two
                // tables share a display name, the later one in the array wins. If this call
                // throws, all three variables stay null and the tables are created below.
                CustomEntityDescriptor[] subEntities = ActFwk.CustomEntities.GetCustomSubEntities();
                for (int i = 0; i < subEntities.Length; i++)
                {
                    if (subEntities[i].DisplayName.ToUpper() == QBSALESDATA_TABLE_NAME.ToUpper())
                        CalviVexData = subEntities[i];
                    else if (subEntities[i].DisplayName.ToUpper() == QBSALESITEMS_TABLE_NAME.ToUpper())
                        Items = subEntities[i];
                    else if (subEntities[i].DisplayName.ToUpper() == QBSALESRECUR_TABLE_NAME.ToUpper())
                        Recur = subEntities[i];
                }
            }
            catch
            {
            }

            // Missing tables are created as children of Company, in the order recurrence, data,
            // items. A failure shows the full exception text in a plain message box, which waits
            // for the user, and leaves that variable null.
            if (Recur == null)
            {
                try
                {
                    // The same constant is used for every text argument, so the new table's names
                    // all read QBSALESRECUR.
                    Recur = ActFwk.CustomEntities.CreateCustomSubEntity(QBSALESRECUR_TABLE_NAME, QBSALESRECUR_TABLE_NAME, ParentEntity.Company, true, QBSALESRECUR_TABLE_NAME);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.ToString());
                }
            }

            if (CalviVexData == null)
            {
                try
                {
                    CalviVexData = ActFwk.CustomEntities.CreateCustomSubEntity(QBSALESDATA_TABLE_NAME, QBSALESDATA_TABLE_NAME, ParentEntity.Company, true, QBSALESDATA_TABLE_NAME);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.ToString());
                }
            }

            if (Items == null)
            {
                try
                {
                    Items = ActFwk.CustomEntities.CreateCustomSubEntity(QBSALESITEMS_TABLE_NAME, QBSALESITEMS_TABLE_NAME, ParentEntity.Company, true, QBSALESITEMS_TABLE_NAME);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.ToString());
                }
            }

            ActFwk.Fields.SuspendSchemaChangeNotification();
            // Columns for the items table are added only when that table was found or created.
            if (Items != null)
            {
                try
                {
                    // need to remove price and quantiy fields before trying to create the fields as new.
                    foreach (FieldDescriptor field in ActFwk.Fields.GetFields(Items))
                    {
                        // Deletes an existing field only if its internal Name is "price" with
                        // Currency type or "quantity" with Integer type. Because && binds tighter
                        // than ||, each name is paired with its own type. They come back below as
                        // Price (Character, length 25) and Quantity (Decimal).
                        if (((field.Name.ToLower() == "price") && (field.FieldDataType == FieldDataType.Currency))
                            || (field.Name.ToLower() == "quantity") && (field.FieldDataType == FieldDataType.Integer))
                        {
                            ActFwk.Fields.Delete(field);
                            // The schema is refreshed after every single delete, not once at the
                            // end.
                            ActFwk.Fields.RefreshSchema(false);
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Any exception during the scan or a delete is logged here, and column
                    // creation below still runs.
                    Log("Error patching rate field. " + ex.Message);
                }
                // items
                try
                {
                    Log("Creating: TxnLineId");
                    // Each column uses a display name, a QB_-prefixed name, the owning table and a
                    // data type. AllowEmpty lets rows leave the column blank, and Character
                    // columns also get a LengthAttribute.
                    FieldDescriptor TxnLineId = new FieldDescriptor("TxnLineId", "QB_TxnLineId", Items,FieldDataType.Character)
                    {
                        AllowEmpty = true
                    };
                    // TxnLineId holds up to 25 characters. As with every column here, an exception
                    // from Save lands in the empty catch, and the "Creating" log line above is the
                    // only trace.
                    TxnLineId.Attributes[FieldProperty.FieldDescriptorAttribute] = new LengthAttribute(25);
                    ActFwk.Fields.Save(TxnLineId);
                }
                catch (Exception ex)
                {
                }
                try
                {
                    Log("Creating: ItemType");
                    // Display name "List Item Type" but internal name QB_LISTITEMTYPE; log text,
                    // display name and internal name differ for several columns in this method.
                    FieldDescriptor ItemType = new FieldDescriptor("List Item Type", "QB_LISTITEMTYPE", Items, FieldDataType.Character)
                    {
                        AllowEmpty = true
                    };
                    ItemType.Attributes[FieldProperty.FieldDescriptorAttribute] = new LengthAttribute(25);
                    ActFwk.Fields.Save(ItemType);
                }
                catch (Exception ex)
                {
                }
                try
                {
                    Log("Creating: Customer Name");
                    //New Customer Name Field
                    FieldDescriptor CustomerName = new FieldDescriptor("Customer Name", "QB_CUSTOMERNAME", Items, FieldDataType.Character)
                    {
                        AllowEmpty = true
                    };
                    // Customer and expense account names allow 100 characters each.
                    CustomerName.Attributes[FieldProperty.FieldDescriptorAttribute] = new LengthAttribute(100);
                    ActFwk.Fields.Save(CustomerName);
                }
                catch (Exception ex)
                {
                }
                try
                {
                    Log("Creating: Account Name");
                    //New Account Name Field
                    FieldDescriptor Account = new FieldDescriptor("Expense Account Name", "QB_EXPENSEACCOUNTNAME", Items, FieldDataType.Character)
                    {
                        AllowEmpty = true
                    };
                    Account.Attributes[FieldProperty.FieldDescriptorAttribute] = new LengthAttribute(100);
                    ActFwk.Fields.Save(Account);
                }
                catch (Exception ex)
                {
                }
                try
                {
                    Log("Creating: Billable");
                    // Boolean columns get no length attribute.
                    FieldDescriptor Billable = new FieldDescriptor("Billable", "QB_BILLABLE", Items, FieldDataType.Boolean)
                    {
                        AllowEmpty = true
                    };
                    ActFwk.Fields.Save(Billable);
                }
                catch (Exception ex)
                {
                }
                try
                {
                    Log("Creating: Number");
                    // Display name "Item", 150 characters, although the log line says Number.
                    FieldDescriptor Number = new FieldDescriptor("Item", "QB_ITEM", Items, FieldDataType.Character)
                    {
                        AllowEmpty = true
                    };
                    Number.Attributes[FieldProperty.FieldDescriptorAttribute] = new LengthAttribute(150);
                    ActFwk.Fields.Save(Number);
                }
                catch (Exception ex)
                {
                }
                try
                {
                    Log("Creating: QBSALESDATA");
                    // Column named after the data table, 36 characters wide.
                    FieldDescriptor QBSALESDATAField = new FieldDescriptor("QBSALESDATA", "QB_QBSALESDATA", Items, FieldDataType.Character)
                    {
                        AllowEmpty = true
                    };
                    QBSALESDATAField.Attributes[FieldProperty.FieldDescriptorAttribute] = new LengthAttribute(36);
                    ActFwk.Fields.Save(QBSALESDATAField);
                }
                catch (Exception ex)
                {
                }
                try
                {
                    Log("Creating: Tax");
                    // Tax and Tax Code are both short text columns of 10 characters.
                    FieldDescriptor Tax = new FieldDescriptor("Tax", "QB_TAX", Items, FieldDataType.Character)
                    {
                        AllowEmpty = true

                    };
                    Tax.Attributes[FieldProperty.FieldDescriptorAttribute] = new LengthAttribute(10);
                    ActFwk.Fields.Save(Tax);

                }
                catch (Exception ex)
                {
                }
                try
                {
                    Log("Creating: Description");
                    // Memo column with no length attribute.
                    FieldDescriptor desc = new FieldDescriptor("Description", "QB_DESCRIPTION", Items, FieldDataType.Memo)
                    {
                        AllowEmpty = true
                    };
                    ActFwk.Fields.Save(desc);

                }
                catch (Exception ex)
                {
                }
                try
                {
                    Log("Creating: Index");
                    // The @ prefix only marks a verbatim identifier; the variable is simply named
                    // Index.
                    FieldDescriptor @Index = new FieldDescriptor("Index", "QB_INDEX", Items, FieldDataType.Integer)
                    {
                        AllowEmpty = true
                    };
                    ActFwk.Fields.Save(Index);

                }
                catch (Exception ex)
                {
                }
                try
                {
                    Log("Creating: Tax Code");
                    FieldDescriptor TaxCode = new FieldDescriptor("Tax Code", "QB_TAXCODE", Items, FieldDataType.Character)
                    {
                        AllowEmpty = true

                    };
                    TaxCode.Attributes[FieldProperty.FieldDescriptorAttribute] = new LengthAttribute(10);
                    ActFwk.Fields.Save(TaxCode);
                }
                catch (Exception ex)
                {
                }
                try
                {
                    Log("Creating: Quantity");
                    // Quantity is recreated as Decimal, replacing the Integer field removed by the
                    // scan above.
                    FieldDescriptor quantity = new FieldDescriptor("Quantity", "QB_QUANTITY", Items, FieldDataType.Decimal)
                    {
                        AllowEmpty = true
                    };
                    ActFwk.Fields.Save(quantity);
                }
                catch (Exception ex)
                {
                }
                try
                {
                    Log("Creating: Price");
                    // Price is recreated as text of 25 characters, replacing the Currency field
                    // removed by the scan above.
                    FieldDescriptor price = new FieldDescriptor("Price", "QB_PRICE", Items, FieldDataType.Character)
                    {
                        AllowEmpty = true
                    };
                    price.Attributes[FieldProperty.FieldDescriptorAttribute] = new LengthAttribute(25);
                    ActFwk.Fields.Save(price);
                }
                catch (Exception ex)
                {
                }
                try
                {
                    Log("Creating: Payment");
                    // Currency columns carry DecimalPrecisionAttribute(16, 2) instead of a length.
                    // Every currency column in this method uses the same pair, while the decimal
                    // contact and company fields use 13 and 2.
                    FieldDescriptor Payment = new FieldDescriptor("Payment", "QB_PAYMENT", Items, FieldDataType.Currency)
                    {
                        AllowEmpty = true
                    };
                    Payment.Attributes[FieldProperty.DecimalPrecisionAttribute] = new DecimalPrecisionAttribute(16, 2);
                    ActFwk.Fields.Save(Payment);
                }
                catch (Exception ex)
                {
                }

                try
                {
                    Log("Creating: Amount");
                    // The items table's Amount uses the same internal name, QB_AMOUNT, as the data
                    // table's Amount below, but each belongs to its own table.
                    FieldDescriptor Amount = new FieldDescriptor("Amount", "QB_AMOUNT", Items, FieldDataType.Currency)
                    {
                        AllowEmpty = true
                    };
                    Amount.Attributes[FieldProperty.DecimalPrecisionAttribute] = new DecimalPrecisionAttribute(16, 2);
                    ActFwk.Fields.Save(Amount);
                }
                catch (Exception ex)
                {
                }
            }
            // The loop runs exactly twice. On pass one secondPass is false, so columns go to
            // QBSALESDATA, and the check at the bottom sets the flag. On pass two the block below
            // points CalviVexData at the recurrence table, adds four recurrence columns and then
            // the same columns as pass one, and the check at the bottom breaks out. If QBSALESDATA
            // was neither found nor created, both passes skip everything, so QBSALESRECUR gets no
            // columns either.
            while (true)
            {
                // This guard is checked on both passes. On pass two it still tests the data table,
                // because the switch to Recur happens inside.
                if (CalviVexData != null)
                {
                    try
                    {
                        if (secondPass == true)
                        {
                            try
                            {
                                // From here until the method ends, CalviVexData refers to the
                                // recurrence table.
                                CalviVexData = Recur;
                                Log("Creating: Renewal Interval");
                                // Renewal interval is a 50-character text column on the recurrence
                                // table only.
                                FieldDescriptor RenewalInterval = new FieldDescriptor("Renewal Interval", "QB_RENEWALINTERVAL", CalviVexData, FieldDataType.Character)
                                {
                                    AllowEmpty = true
                                };
                                RenewalInterval.Attributes[FieldProperty.FieldDescriptorAttribute] = new LengthAttribute(50);
                                ActFwk.Fields.Save(RenewalInterval);
                            }
                            catch (Exception ex)
                            {
                            }
                            try
                            {
                                Log("Creating: Days in Advance");
                                // Integer column for days in advance, with no attributes beyond
                                // AllowEmpty.
                                FieldDescriptor DaysinAdvance = new FieldDescriptor("Days in Advance", "QB_DAYSINADVANCE", CalviVexData, FieldDataType.Integer)
                                {
                                    AllowEmpty = true
                                };
                                ActFwk.Fields.Save(DaysinAdvance);
                            }
                            catch (Exception ex)
                            {
                            }
                            try
                            {
                                Log("Creating: Auto Renewal");
                                // The recurrence-only columns are Renewal Interval, Days in
                                // Advance, Auto Renewal and Next Recur Date.
                                FieldDescriptor AutoRenewal = new FieldDescriptor("Auto Renewal", "QB_AUTORENEWAL", CalviVexData, FieldDataType.Boolean)
                                {
                                    AllowEmpty = true
                                };
                                ActFwk.Fields.Save(AutoRenewal);
                            }
                            catch (Exception ex)
                            {
                            }

                            try
                            {
                                Log("Creating: Auto Renewal");
                                // Date column for the next recurrence. Like every Date and Boolean
                                // column, it gets no length attribute.
                                FieldDescriptor NextRecurDate = new FieldDescriptor("Next Recur Date", "QB_NEXTRECURDATE", CalviVexData, FieldDataType.Date)
                                {
                                    AllowEmpty = true
                                };
                                ActFwk.Fields.Save(NextRecurDate);
                            }
                            catch (Exception ex)
                            {
                            }
                        }

                        // Each of the next four inner tries discards its own error. The Customer
                        // Name save below has no inner try, so an exception there goes to the
                        // enclosing catch, which is harmless only because that save is the last
                        // statement in the block.
                        try
                        {
                            Log("Creating: Rep");
                            FieldDescriptor rep = new FieldDescriptor("Rep", "QB_REP", CalviVexData, FieldDataType.Character)
                            {
                                AllowEmpty = true
                            };
                            rep.Attributes[FieldProperty.FieldDescriptorAttribute] = new LengthAttribute(50);
                            ActFwk.Fields.Save(rep);
                        }
                        catch (Exception ex)
                        {
                        }
                        try
                        {
                            Log("Creating: Payment Method");
                            // Payment method is text of up to 50 characters.
                            FieldDescriptor PaymentMethod = new FieldDescriptor("Payment Method", "QB_PAYMENTMETHOD", CalviVexData, FieldDataType.Character)
                            {
                                AllowEmpty = true

                            };
                            PaymentMethod.Attributes[FieldProperty.FieldDescriptorAttribute] = new LengthAttribute(50);
                            ActFwk.Fields.Save(PaymentMethod);
                        }
                        catch (Exception ex)
                        {
                        }
                        try
                        {
                            Log("Creating: Customer Message");
                            // Customer message allows 100 characters.
                            FieldDescriptor customerMessage = new FieldDescriptor("Customer Message", "QB_CUSTOMERMESSAGE", CalviVexData, FieldDataType.Character)
                            {
                                AllowEmpty = true
                            };
                            customerMessage.Attributes[FieldProperty.FieldDescriptorAttribute] = new LengthAttribute(100);
                            ActFwk.Fields.Save(customerMessage);
                        }
                        catch (Exception ex)
                        {
                        }
                        try
                        {
                            Log("Creating: Tax Code");
                            FieldDescriptor taxcode = new FieldDescriptor("Tax Code", "QB_TAXCODE", CalviVexData, FieldDataType.Character)
                            {
                                AllowEmpty = true
                            };
                            taxcode.Attributes[FieldProperty.FieldDescriptorAttribute] = new LengthAttribute(10);
                            ActFwk.Fields.Save(taxcode);
                        }
                        catch (Exception ex)
                        {
                        }
                        Log("Creating: Customer Name");
                        // At 250 characters this is the widest column length set in this method.
                        // Its internal name, QB_CUSTNAME, differs from the items table's
                        // QB_CUSTOMERNAME.
                        FieldDescriptor customerName = new FieldDescriptor("Customer Name", "QB_CUSTNAME", CalviVexData, FieldDataType.Character)
                        {
                            AllowEmpty = true
                        };
                        customerName.Attributes[FieldProperty.FieldDescriptorAttribute] = new LengthAttribute(250);
                        ActFwk.Fields.Save(customerName);
                    }
                    catch
                    {
                    }

                    // From here each column again sits in its own try with an empty catch. These
                    // run on both passes against whichever table CalviVexData holds at the time.
                    try
                    {
                        Log("Creating: Status");
                        // Status, Class, Rep, Ship Via, Terms, Type, Number, PO and Invoice ID are
                        // all 50-character text columns.
                        FieldDescriptor Status = new FieldDescriptor("Status", "QB_STATUS", CalviVexData, FieldDataType.Character)
                        {
                            AllowEmpty = true
                        };
                        Status.Attributes[FieldProperty.FieldDescriptorAttribute] = new LengthAttribute(50);
                        ActFwk.Fields.Save(Status);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: Class");
                        FieldDescriptor Class = new FieldDescriptor("Class", "QB_CLASS", CalviVexData, FieldDataType.Character)
                        {
                            AllowEmpty = true
                        };
                        Class.Attributes[FieldProperty.FieldDescriptorAttribute] = new LengthAttribute(50);
                        ActFwk.Fields.Save(Class);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: Pending");
                        // Pending and Paid are Boolean flags with no length attribute.
                        FieldDescriptor Pending = new FieldDescriptor("Pending", "QB_PENDING", CalviVexData, FieldDataType.Boolean)
                        {
                            AllowEmpty = true
                        };
                        ActFwk.Fields.Save(Pending);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: Paid");
                        FieldDescriptor Paid = new FieldDescriptor("Paid", "QB_PAID", CalviVexData, FieldDataType.Boolean)
                        {
                            AllowEmpty = true
                        };
                        ActFwk.Fields.Save(Paid);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: Sales Tax");
                        // Sales Tax, Balance Remaining, Amount and Subtotal use currency precision
                        // 16 and 2.
                        FieldDescriptor SalesTax = new FieldDescriptor("Sales Tax", "QB_SALESTAX", CalviVexData, FieldDataType.Currency)
                        {
                            AllowEmpty = true
                        };
                        SalesTax.Attributes[FieldProperty.DecimalPrecisionAttribute] = new DecimalPrecisionAttribute(16, 2);
                        ActFwk.Fields.Save(SalesTax);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: Balance Remaining");
                        FieldDescriptor BalanceRemaining = new FieldDescriptor("Balance Remaining", "QB_BALANCEREMAINING", CalviVexData, FieldDataType.Currency)
                        {
                            AllowEmpty = true
                        };
                        BalanceRemaining.Attributes[FieldProperty.DecimalPrecisionAttribute] = new DecimalPrecisionAttribute(16, 2);
                        ActFwk.Fields.Save(BalanceRemaining);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: Due Date");
                        // Due Date, Date and Date Modified are Date columns.
                        FieldDescriptor duedate = new FieldDescriptor("Due Date", "QB_DUEDATE", CalviVexData, FieldDataType.Date)
                        {
                            AllowEmpty = true
                        };
                        ActFwk.Fields.Save(duedate);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: Amount");
                        FieldDescriptor AmountField = new FieldDescriptor("Amount", "QB_AMOUNT", CalviVexData, FieldDataType.Currency)
                        {
                            AllowEmpty = true
                        };
                        AmountField.Attributes[FieldProperty.DecimalPrecisionAttribute] = new DecimalPrecisionAttribute(16, 2);
                        ActFwk.Fields.Save(AmountField);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: Subtotal");
                        FieldDescriptor subtotal = new FieldDescriptor("Subtotal", "QB_SUBTOTAL", CalviVexData, FieldDataType.Currency)
                        {
                            AllowEmpty = true
                        };
                        subtotal.Attributes[FieldProperty.DecimalPrecisionAttribute] = new DecimalPrecisionAttribute(16, 2);
                        ActFwk.Fields.Save(subtotal);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: Class");
                        FieldDescriptor Class = new FieldDescriptor("Class", "QB_CLASS", CalviVexData, FieldDataType.Memo)
                        {
                            AllowEmpty = true
                        };
                        ActFwk.Fields.Save(Class);
                    }
                    catch
                    {
                    }
                    try
                    {
                        // D_Cost and the other D_ columns are Memo columns with no length
                        // attribute.
                        Log("Creating: D_Cost");
                        FieldDescriptor D_Cost = new FieldDescriptor("D_Cost", "QB_D_COST", CalviVexData, FieldDataType.Memo)
                        {
                            AllowEmpty = true
                        };
                        ActFwk.Fields.Save(D_Cost);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: D_Amount");
                        FieldDescriptor D_Amount = new FieldDescriptor("D_Amount", "QB_D_AMOUNT", CalviVexData, FieldDataType.Memo)
                        {
                            AllowEmpty = true
                        };
                        ActFwk.Fields.Save(D_Amount);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: D_Custom1");
                        FieldDescriptor D_Custom1 = new FieldDescriptor("D_Custom1", "QB_D_CUSTOM1", CalviVexData, FieldDataType.Memo)
                        {
                            AllowEmpty = true
                        };
                        ActFwk.Fields.Save(D_Custom1);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: D_Custom2");
                        FieldDescriptor D_Custom2 = new FieldDescriptor("D_Custom2", "QB_D_CUSTOM2", CalviVexData, FieldDataType.Memo)
                        {
                            AllowEmpty = true
                        };
                        ActFwk.Fields.Save(D_Custom2);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: D_Custom3");
                        FieldDescriptor D_Custom3 = new FieldDescriptor("D_Custom3", "QB_D_CUSTOM3", CalviVexData, FieldDataType.Memo)
                        {
                            AllowEmpty = true
                        };
                        ActFwk.Fields.Save(D_Custom3);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: D_Custom4");
                        FieldDescriptor D_Custom4 = new FieldDescriptor("D_Custom4", "QB_D_CUSTOM4", CalviVexData, FieldDataType.Memo)
                        {
                            AllowEmpty = true
                        };
                        ActFwk.Fields.Save(D_Custom4);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: D_Custom5");
                        FieldDescriptor D_Custom5 = new FieldDescriptor("D_Custom5", "QB_D_CUSTOM5", CalviVexData, FieldDataType.Memo)
                        {
                            AllowEmpty = true
                        };
                        ActFwk.Fields.Save(D_Custom5);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: D_Item Desc");
                        FieldDescriptor D_ItemDesc = new FieldDescriptor("D_Item Desc", "QB_D_ITEMDESC", CalviVexData, FieldDataType.Memo)
                        {
                            AllowEmpty = true
                        };
                        ActFwk.Fields.Save(D_ItemDesc);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: D_Item Num");
                        FieldDescriptor D_ItemNum = new FieldDescriptor("D_Item Num", "QB_D_ITEMNUM", CalviVexData, FieldDataType.Memo)
                        {
                            AllowEmpty = true
                        };
                        ActFwk.Fields.Save(D_ItemNum);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: D_Price");
                        FieldDescriptor D_Price = new FieldDescriptor("D_Price", "QB_D_PRICE", CalviVexData, FieldDataType.Memo)
                        {
                            AllowEmpty = true
                        };
                        ActFwk.Fields.Save(D_Price);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: D_Qty");
                        FieldDescriptor D_Qty = new FieldDescriptor("D_Qty", "QB_D_QTY", CalviVexData, FieldDataType.Memo)
                        {
                            AllowEmpty = true
                        };
                        ActFwk.Fields.Save(D_Qty);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: D_UM");
                        FieldDescriptor D_UM = new FieldDescriptor("D_UM", "QB_D_UM", CalviVexData, FieldDataType.Memo)
                        {
                            AllowEmpty = true
                        };
                        ActFwk.Fields.Save(D_UM);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: Date");
                        // The local variable is named Date, which hides nothing in scope here
                        // because only FieldDescriptor members are used.
                        FieldDescriptor Date = new FieldDescriptor("Date", "QB_DATE", CalviVexData, FieldDataType.Date)
                        {
                            AllowEmpty = true
                        };
                        ActFwk.Fields.Save(Date);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: Date Modified");
                        FieldDescriptor DateModified = new FieldDescriptor("Date Modified", "QB_DATEMODIFIED", CalviVexData, FieldDataType.Date)
                        {
                            AllowEmpty = true
                        };
                        ActFwk.Fields.Save(DateModified);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: Number");
                        // The data table's Number column is 50 characters, while the items table's
                        // Item column is 150.
                        FieldDescriptor Number = new FieldDescriptor("Number", "QB_NUMBER", CalviVexData, FieldDataType.Character)
                        {
                            AllowEmpty = true
                        };
                        Number.Attributes[FieldProperty.FieldDescriptorAttribute] = new LengthAttribute(50);
                        ActFwk.Fields.Save(Number);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: PO");
                        FieldDescriptor PO = new FieldDescriptor("PO", "QB_PO", CalviVexData, FieldDataType.Character)
                        {
                            AllowEmpty = true
                        };
                        PO.Attributes[FieldProperty.FieldDescriptorAttribute] = new LengthAttribute(50);
                        ActFwk.Fields.Save(PO);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: Rep");
                        FieldDescriptor rep = new FieldDescriptor("Rep", "QB_REP", CalviVexData, FieldDataType.Character)
                        {
                            AllowEmpty = true
                        };
                        rep.Attributes[FieldProperty.FieldDescriptorAttribute] = new LengthAttribute(50);
                        ActFwk.Fields.Save(rep);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: Ship Via");
                        FieldDescriptor ShipVia = new FieldDescriptor("Ship Via", "QB_SHIPVIA", CalviVexData, FieldDataType.Character)
                        {
                            AllowEmpty = true
                        };
                        ShipVia.Attributes[FieldProperty.FieldDescriptorAttribute] = new LengthAttribute(50);
                        ActFwk.Fields.Save(ShipVia);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: Terms");
                        FieldDescriptor Terms = new FieldDescriptor("Terms", "QB_TERMS", CalviVexData, FieldDataType.Character)
                        {
                            AllowEmpty = true
                        };
                        Terms.Attributes[FieldProperty.FieldDescriptorAttribute] = new LengthAttribute(50);
                        ActFwk.Fields.Save(Terms);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: Type");
                        // Internal names here use mixed case (QB_Type, QB_InvoiceID, QB_D_Bill,
                        // QB_Memo) instead of the upper case used above, and they are saved as
                        // written.
                        FieldDescriptor Type = new FieldDescriptor("Type", "QB_Type", CalviVexData, FieldDataType.Character)
                        {
                            AllowEmpty = true
                        };
                        Type.Attributes[FieldProperty.FieldDescriptorAttribute] = new LengthAttribute(50);
                        ActFwk.Fields.Save(Type);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: Invoice ID");
                        FieldDescriptor InvoiceID = new FieldDescriptor("Invoice ID", "QB_InvoiceID", CalviVexData, FieldDataType.Character)
                        {
                            AllowEmpty = true
                        };
                        InvoiceID.Attributes[FieldProperty.FieldDescriptorAttribute] = new LengthAttribute(50);
                        ActFwk.Fields.Save(InvoiceID);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: D_Bill");
                        // The log line says D_Bill, but the display name is "Bill" and the
                        // internal name is QB_D_Bill.
                        FieldDescriptor D_Bill = new FieldDescriptor("Bill", "QB_D_Bill", CalviVexData, FieldDataType.Memo)
                        {
                            AllowEmpty = true
                        };
                        ActFwk.Fields.Save(D_Bill);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: D_Ship");
                        FieldDescriptor D_Ship = new FieldDescriptor("Ship", "QB_D_Ship", CalviVexData, FieldDataType.Memo)
                        {
                            AllowEmpty = true
                        };
                        ActFwk.Fields.Save(D_Ship);
                    }
                    catch
                    {
                    }
                    try
                    {
                        Log("Creating: Memo");
                        // Last column of the pass, a Memo with internal name QB_Memo.
                        FieldDescriptor Memo = new FieldDescriptor("Memo", "QB_Memo", CalviVexData, FieldDataType.Memo)
                        {
                            AllowEmpty = true
                        };
                        ActFwk.Fields.Save(Memo);
                    }
                    catch
                    {
                    }
                }
                // On the first pass this only flips the flag; on the second it ends the loop.
                if (secondPass == true)
                    break;
                else
                    secondPass = true;

            }

            // Logged even when tables or columns failed. Failed columns leave no trace beyond
            // their "Creating" line, and failed tables show only as message boxes.
            Log("Table Creation Complete!");
        }

        /// <summary>
        /// Adds job, tax, notes and ship-to fields on contacts and companies, then a Ship Date
        /// column on QBSALESDATA. Each field is created only when the display-name lookup returns
        /// null, so a repeated import skips fields that are already there. Everything sits in one
        /// outer try. The create helpers catch their own errors, so that catch only sees failures
        /// in the lookups, and such a failure skips every later field in the method.
        /// btnImport_Click wraps the call in yet another try.
        /// </summary>
        public void Build_32()
        {
            try
            {

                //Contacts
                if (ConFed("QB_ResaleNum") == null)
                {
                    Log("Creating : QB_ResaleNum");
                    // Contact text field with an explicit length of 50.
                    CreateCharField("QB_ResaleNum", 50);
                }

                if (ConFed("QB_JobStatus") == null)
                {
                    Log("Creating : QB_JobStatus");
                    // Job status, job type, tax code and tax item on contacts all get 50
                    // characters.
                    CreateCharField("QB_JobStatus", 50);
                }

                if (ConFed("QB_JobDesc") == null)
                {
                    Log("Creating : QB_JobDesc");
                    // The job description gets 253 characters on both contacts and companies.
                    CreateCharField("QB_JobDesc", 253);
                }

                if (ConFed("QB_JobType") == null)
                {
                    Log("Creating : QB_JobType");
                    CreateCharField("QB_JobType", 50);
                }

                if (ConFed("QB_TaxCode") == null)
                {
                    Log("Creating : QB_TaxCode");
                    CreateCharField("QB_TaxCode", 50);
                }

                if (ConFed("QB_TaxItem") == null)
                {
                    Log("Creating : QB_TaxItem");
                    CreateCharField("QB_TaxItem", 50);
                }

                if (ConFed("QB_JobStartDate") == null)
                {
                    Log("Creating : QB_JobStartDate");
                    // Job start, projected end and end dates are Contact Date fields with no
                    // length attribute.
                    CreateFieldDate("QB_JobStartDate");
                }

                if (ConFed("QB_JobProjEndDate") == null)
                {
                    Log("Creating : QB_JobProjEndDate");
                    CreateFieldDate("QB_JobProjEndDate");
                }

                if (ConFed("QB_JobEndDate") == null)
                {
                    Log("Creating : QB_JobEndDate");
                    CreateFieldDate("QB_JobEndDate");
                }

                //Company

                if (CompFed("QB_ResaleNum") == null)
                {
                    Log("Creating : QB_ResaleNum");
                    // The one-argument company overload sets no LengthAttribute, so QB_ResaleNum,
                    // QB_JobStatus and QB_JobType on companies get the framework default length,
                    // unlike their 50-character contact counterparts.
                    CreateCompCharField("QB_ResaleNum");
                }

                if (CompFed("QB_JobStatus") == null)
                {
                    Log("Creating : QB_JobStatus");
                    CreateCompCharField("QB_JobStatus");
                }

                if (CompFed("QB_TaxCode") == null)
                {
                    Log("Creating : QB_TaxCode");
                    // The two-argument overload gives length 50, matching the contact field.
                    CreateCompCharField("QB_TaxCode", 50);
                }

                if (CompFed("QB_TaxItem") == null)
                {
                    Log("Creating : QB_TaxItem");
                    CreateCompCharField("QB_TaxItem", 50);
                }

                if (CompFed("QB_JobDesc") == null)
                {
                    Log("Creating : QB_JobDesc");
                    CreateCompCharField("QB_JobDesc", 253);
                }

                if (CompFed("QB_JobType") == null)
                {
                    Log("Creating : QB_JobType");
                    CreateCompCharField("QB_JobType");
                }

                if (CompFed("QB_JobStartDate") == null)
                {
                    Log("Creating : QB_JobStartDate");
                    CreateCompFieldDate("QB_JobStartDate");
                }

                if (CompFed("QB_JobProjEndDate") == null)
                {
                    Log("Creating : QB_JobProjEndDate");
                    CreateCompFieldDate("QB_JobProjEndDate");
                }

                if (CompFed("QB_JobEndDate") == null)
                {
                    Log("Creating : QB_JobEndDate");
                    CreateCompFieldDate("QB_JobEndDate");
                }


                if (ConFed("QB_Notes") == null)
                {
                    Log("Creating : QB_Notes");
                    // Notes and default ship-to are Memo fields, created on both contacts and
                    // companies.
                    CreateMemoField("QB_Notes");
                }


                if (CompFed("QB_Notes") == null)
                {
                    Log("Creating : QB_Notes");
                    CreateCompMemoField("QB_Notes");
                }

                if (ConFed("QB_DefaultShipto") == null)
                {
                    Log("Creating : QB_DefaultShipto");
                    // The contact and company ship-to fields are checked separately, so one can be
                    // created while the other already exists.
                    CreateMemoField("QB_DefaultShipto");
                }

                if (CompFed("QB_DefaultShipto") == null)
                {
                    Log("Creating : QB_DefaultShipto");
                    CreateCompMemoField("QB_DefaultShipto");
                }
                if (ConFed("QB_Contact") == null)
                {
                    Log("Creating : QB_Contact");
                    // Contact-only 60-character field; no company QB_Contact is created.
                    CreateCharField("QB_Contact", 60);
                }
                // Stays null unless a company sub-entity displayed exactly as QBSALESDATA exists.
                CustomEntityDescriptor Data = null;
                try
                {
                    // Only company sub-entities are listed here, and the display name must equal
                    // QBSALESDATA exactly, case included. If BuildTable did not run and the table
                    // does not already exist, Data stays null and Ship Date is skipped. An
                    // exception from the listing is discarded, with the same result.
                    CustomEntityDescriptor[] Subs = ActFwk.CustomEntities.GetCustomSubEntities(RecordType.Company);
                    for (int i = 0; i < Subs.Length; i++)
                    {
                        if (Subs[i].DisplayName == QBSALESDATA_TABLE_NAME)
                        {
                            Data = Subs[i];
                        }
                    }
                }
                catch
                {

                }

                if (Data != null)
                {
                    try
                    {
                        Log("Creating: Ship Date");
                        // Added here instead of in BuildTable, so it is attempted on every import
                        // whenever the table exists, even when the Custom Table box is unchecked.
                        // There is no lookup first; Save is called each time.
                        var ShipDate = new FieldDescriptor("Ship Date", "QB_SHIPDATE", Data, FieldDataType.Date)
                        {
                            AllowEmpty = true
                        };

                        ActFwk.Fields.Save(ShipDate);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Adds quoting fields to opportunities and opportunity products through the general
        /// CreateField overload, without pick lists. CreateField checks for an existing field and
        /// logs its own errors, so the outer catch is only a backstop and the completion line is
        /// logged either way.
        /// </summary>
        private void BuildQuotingFields()
        {
            Log("Creating Quoting fields...");
            try
            {
                // Length 50 applies because this is a Character field. The 0 passed for the Date,
                // Decimal, Currency and Boolean fields makes CreateField skip the LengthAttribute.
                CreateField("Quote Number", FieldDataType.Character, RecordType.Opportunity, 50, false, "", null);
                CreateField("Deposit Required", FieldDataType.Date, RecordType.Opportunity, 0, false, "", null);
                CreateField("Deposit Required Value", FieldDataType.Decimal, RecordType.Opportunity, 0, false, "", null);
                CreateField("Applicable Taxes", FieldDataType.Character, RecordType.Opportunity, 100, false, "", null);
                CreateField("Quote Currency", FieldDataType.Character, RecordType.Opportunity, 25, false, "", null);
                // Shipping Cost and Exchange Rate are Currency fields with no precision attribute,
                // unlike the currency columns in BuildTable.
                CreateField("Shipping Cost", FieldDataType.Currency, RecordType.Opportunity, 0, false, "", null);
                CreateField("Exchange Rate", FieldDataType.Currency, RecordType.Opportunity, 0, false, "", null);
                // The Boolean fields go to OpportunityProduct, whose duplicate check uses Find on
                // the field collection instead of a display-name match.
                CreateField("Tax Included", FieldDataType.Boolean, RecordType.OpportunityProduct, 0, false, "", null);
                CreateField("Apply Foreign Exchange", FieldDataType.Boolean, RecordType.OpportunityProduct, 0, false, "", null);
                CreateField("Deposit Override", FieldDataType.Boolean, RecordType.OpportunityProduct, 0, false, "", null);

            }
            catch (Exception ex)
            {

            }
            // Logged whether or not any field was created.
            Log("Quoting fields completed!");
        }

        /// <summary>
        /// General-purpose field creator. It returns early if the field already exists, builds a
        /// descriptor whose display and internal names are both fieldName, adds a length when
        /// fieldLength is positive, optionally attaches a pick list, and saves. Any exception is
        /// logged as "Error - " and not rethrown, so callers continue.
        /// </summary>
        public void CreateField(string fieldName, FieldDataType fieldType, RecordType recType, int fieldLength, bool usePickList, string pickListName, List<string> pickListValues)
        {
            try
            {
                // The duplicate check depends on the record type. Opportunities compare display
                // names ignoring case, and ?. makes a field with a null display name compare as
                // unequal instead of throwing. Opportunity products use Find(fieldName). Any other
                // record type is saved with no check.
                if (recType == RecordType.Opportunity)
                {
                    if (ActFwk.Opportunities.GetMutableEntityFieldDescriptors().FirstOrDefault(x => x.DisplayName?.ToLower() == fieldName.ToLower()) != null)
                    {
                        return;
                    }
                }
                else
                    if (recType == RecordType.OpportunityProduct && ActFwk.Fields.GetFields(RecordType.OpportunityProduct).Find(fieldName) != null)
                    return;

                // The three-argument form passes the same text twice, so "Quote Number" is both
                // the display name and the internal name.
                FieldDescriptor newField = new FieldDescriptor(fieldName, fieldName, recType, fieldType); // field type - Number, Memo, Char, Boolean, Date
                // Zero or a negative value sets no length at all. For example, 25 for "Quote
                // Currency" gives LengthAttribute(25).
                if (fieldLength > 0)
                {
                    newField.Attributes[FieldProperty.FieldDescriptorAttribute] = new LengthAttribute(fieldLength);
                }
                // With usePickList true, an existing list whose name matches ignoring case is
                // attached. Every match overwrites the attribute, so the last match wins.
                // Otherwise a new Standard list is built from pickListValues, and a null
                // pickListValues on that path throws in the foreach and ends up in the log.
                if (usePickList)
                {
                    var lists = ActFwk.PickLists.GetPickLists();
                    bool picklistExists = false;
                    foreach (Act.Framework.PickLists.PickList item in lists)
                    {
                        if (item.Name.ToLower() == pickListName.ToLower())
                        {
                            picklistExists = true;
                            newField.Attributes[FieldProperty.PickListAttribute] = new PickListAttribute(item, true, false, false, true);
                        }
                    }
                    if (!picklistExists)
                    {
                        // Each value becomes a pick list item whose second argument is an empty
                        // string.
                        var plist = ActFwk.PickLists.CreatePickList(Act.Framework.PickLists.PickListType.Standard, pickListName);
                        foreach (var item in pickListValues)
                        {
                            plist.Items.Add(new Act.Framework.PickLists.PickListItem(item, ""));
                        }
                        newField.Attributes[FieldProperty.PickListAttribute] = new PickListAttribute(plist, true, false, false, true);
                        // The new list is attached to the descriptor, then saved with
                        // UpdatePickList, and the field is saved last, so the list is stored
                        // before the field that refers to it.
                        ActFwk.PickLists.UpdatePickList(plist);
                    }
                }
                // Reached only when no existing field was found by the check above.
                ActFwk.Fields.Save(newField);
            }
            catch (Exception ex)
            {
                // The single-dash "Error - " prefix tells these entries apart from the "Error -- "
                // lines written by the smaller helpers.
                Log("Error - " + ex.Message);
            }
        }

        /// <summary>
        /// Adds the company decimal fields for the third and fourth previous years. For each of
        /// STprev3 and STprev4 it adds months 01 to 12 plus YTD and Total, 28 fields in all. Each
        /// is created through CreateCompField only when CompFed finds no field with that display
        /// name, and each has its own try, so a failed lookup skips just that field.
        /// </summary>
        public void Build5Company()
        {
            Log("Creating 5 year Company fields...");
            try
            {
                // The pattern repeats for every field: look up, log, create. CreateCompField makes
                // a Company Decimal with precision 13 and scale 2.
                if (CompFed("STprev3-01") == null)
                {
                    Log("Creating : STprev3-01");
                    CreateCompField("STprev3-01");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev3-02") == null)
                {
                    Log("Creating : STprev3-02");
                    CreateCompField("STprev3-02");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev3-03") == null)
                {
                    Log("Creating : STprev3-03");
                    CreateCompField("STprev3-03");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev3-04") == null)
                {
                    Log("Creating : STprev3-04");
                    CreateCompField("STprev3-04");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev3-05") == null)
                {
                    Log("Creating : STprev3-05");
                    CreateCompField("STprev3-05");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev3-06") == null)
                {
                    Log("Creating : STprev3-06");
                    CreateCompField("STprev3-06");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev3-07") == null)
                {
                    Log("Creating : STprev3-07");
                    CreateCompField("STprev3-07");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev3-08") == null)
                {
                    Log("Creating : STprev3-08");
                    CreateCompField("STprev3-08");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev3-09") == null)
                {
                    Log("Creating : STprev3-09");
                    CreateCompField("STprev3-09");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev3-10") == null)
                {
                    Log("Creating : STprev3-10");
                    CreateCompField("STprev3-10");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev3-11") == null)
                {
                    Log("Creating : STprev3-11");
                    CreateCompField("STprev3-11");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev3-12") == null)
                {
                    Log("Creating : STprev3-12");
                    CreateCompField("STprev3-12");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev3-YTD") == null)
                {
                    Log("Creating : STprev3-YTD");
                    CreateCompField("STprev3-YTD");
                }
            }
            catch
            {

            }
            try
            {
                // The log line reads STTotal while the field created is STprev3-Total; the same
                // holds for each -Total field in these builders.
                if (CompFed("STprev3-Total") == null)
                {
                    Log("Creating : STTotal");
                    CreateCompField("STprev3-Total");
                }
            }
            catch
            {

            }
            try
            {
                // Start of the fourth-previous-year series, the same 14-field shape as STprev3.
                if (CompFed("STprev4-01") == null)
                {
                    Log("Creating : STprev4-01");
                    CreateCompField("STprev4-01");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev4-02") == null)
                {
                    Log("Creating : STprev4-02");
                    CreateCompField("STprev4-02");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev4-03") == null)
                {
                    Log("Creating : STprev4-03");
                    CreateCompField("STprev4-03");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev4-04") == null)
                {
                    Log("Creating : STprev4-04");
                    CreateCompField("STprev4-04");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev4-05") == null)
                {
                    Log("Creating : STprev4-05");
                    CreateCompField("STprev4-05");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev4-06") == null)
                {
                    Log("Creating : STprev4-06");
                    CreateCompField("STprev4-06");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev4-07") == null)
                {
                    Log("Creating : STprev4-07");
                    CreateCompField("STprev4-07");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev4-08") == null)
                {
                    Log("Creating : STprev4-08");
                    CreateCompField("STprev4-08");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev4-09") == null)
                {
                    Log("Creating : STprev4-09");
                    CreateCompField("STprev4-09");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev4-10") == null)
                {
                    Log("Creating : STprev4-10");
                    CreateCompField("STprev4-10");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev4-11") == null)
                {
                    Log("Creating : STprev4-11");
                    CreateCompField("STprev4-11");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev4-12") == null)
                {
                    Log("Creating : STprev4-12");
                    CreateCompField("STprev4-12");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev4-YTD") == null)
                {
                    Log("Creating : STprev4-YTD");
                    CreateCompField("STprev4-YTD");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev4-Total") == null)
                {
                    Log("Creating : STTotal");
                    CreateCompField("STprev4-Total");
                }
            }
            catch
            {

            }
            // Logged even when some fields failed, because every step above catches its own
            // errors.
            Log("Finished creating 5 year Company fields!");
        }

        /// <summary>
        /// Contact counterpart of Build5Company. It adds the same 28 STprev3 and STprev4 names
        /// through the one-argument CreateField, which makes a Contact Decimal with precision 13
        /// and scale 2. Each field is checked with ConFed first and wrapped in its own try.
        /// </summary>
        public void Build5Contact()
        {
            Log("Creating 5 year fields for Contact");
            try
            {
                if (ConFed("STprev3-01") == null)
                {
                    Log("Creating : STprev3-01");
                    // This call resolves to CreateField(string), not the seven-argument overload,
                    // so the record type is Contact.
                    CreateField("STprev3-01");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev3-02") == null)
                {
                    Log("Creating : STprev3-02");
                    CreateField("STprev3-02");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev3-03") == null)
                {
                    Log("Creating : STprev3-03");
                    CreateField("STprev3-03");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev3-04") == null)
                {
                    Log("Creating : STprev3-04");
                    CreateField("STprev3-04");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev3-05") == null)
                {
                    Log("Creating : STprev3-05");
                    CreateField("STprev3-05");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev3-06") == null)
                {
                    Log("Creating : STprev3-06");
                    CreateField("STprev3-06");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev3-07") == null)
                {
                    Log("Creating : STprev3-07");
                    CreateField("STprev3-07");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev3-08") == null)
                {
                    Log("Creating : STprev3-08");
                    CreateField("STprev3-08");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev3-09") == null)
                {
                    Log("Creating : STprev3-09");
                    CreateField("STprev3-09");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev3-10") == null)
                {
                    Log("Creating : STprev3-10");
                    CreateField("STprev3-10");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev3-11") == null)
                {
                    Log("Creating : STprev3-11");
                    CreateField("STprev3-11");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev3-12") == null)
                {
                    Log("Creating : STprev3-12");
                    CreateField("STprev3-12");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev3-YTD") == null)
                {
                    Log("Creating : STprev3-YTD");
                    CreateField("STprev3-YTD");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev3-Total") == null)
                {
                    Log("Creating : STTotal");
                    CreateField("STprev3-Total");
                }
            }
            catch
            {

            }
            try
            {
                // Start of the fourth-previous-year series on contacts.
                if (ConFed("STprev4-01") == null)
                {
                    Log("Creating : STprev4-01");
                    CreateField("STprev4-01");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev4-02") == null)
                {
                    Log("Creating : STprev4-02");
                    CreateField("STprev4-02");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev4-03") == null)
                {
                    Log("Creating : STprev4-03");
                    CreateField("STprev4-03");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev4-04") == null)
                {
                    Log("Creating : STprev4-04");
                    CreateField("STprev4-04");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev4-05") == null)
                {
                    Log("Creating : STprev4-05");
                    CreateField("STprev4-05");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev4-06") == null)
                {
                    Log("Creating : STprev4-06");
                    CreateField("STprev4-06");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev4-07") == null)
                {
                    Log("Creating : STprev4-07");
                    CreateField("STprev4-07");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev4-08") == null)
                {
                    Log("Creating : STprev4-08");
                    CreateField("STprev4-08");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev4-09") == null)
                {
                    Log("Creating : STprev4-09");
                    CreateField("STprev4-09");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev4-10") == null)
                {
                    Log("Creating : STprev4-10");
                    CreateField("STprev4-10");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev4-11") == null)
                {
                    Log("Creating : STprev4-11");
                    CreateField("STprev4-11");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev4-12") == null)
                {
                    Log("Creating : STprev4-12");
                    CreateField("STprev4-12");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev4-YTD") == null)
                {
                    Log("Creating : STprev4-YTD");
                    CreateField("STprev4-YTD");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev4-Total") == null)
                {
                    Log("Creating : STTotal");
                    CreateField("STprev4-Total");
                }
            }
            catch
            {

            }
            Log("5 year Contact fields complete!");
        }

        /// <summary>
        /// Adds the core contact fields: identity and type text fields, aging buckets, balances,
        /// terms and credit limit, invoice and payment dates, and monthly sales totals for the
        /// current year and the two before it. It also creates a company QB_InternalID field and a
        /// primary contact QB_InternalID field. Each field is created only when its lookup misses,
        /// inside its own try.
        /// </summary>
        public void BuildContact()
        {
            Log("Creating Contact Fields");
            try
            {
                if (ConFed("QB_Customer Name") == null)
                {
                    Log("Creating : QB_Customer Name");
                    // The only field in this method with an explicit length (255). The other text
                    // fields use CreateCharField(string) and the framework default length.
                    CreateCharField("QB_Customer Name", 255);
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("QB_Record Type") == null)
                {
                    Log("Creating : QB_Record Type");
                    // One-argument text helper, so QB_Record Type gets the default length.
                    CreateCharField("QB_Record Type");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("QB_Type") == null)
                {
                    Log("Creating : QB_Type");
                    CreateCharField("QB_Type");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("QB_Parent QBID") == null)
                {
                    Log("Creating : QB_Parent QBID");
                    CreateCharField("QB_Parent QBID");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STAvgSaleAmt") == null)
                {
                    Log("Creating : STAvgSaleAmt");
                    // The average sale amount is a contact decimal with precision 13 and scale 2.
                    CreateField("STAvgSaleAmt");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STFirstInvoiceDate") == null)
                {
                    Log("Creating : STFirstInvoiceDate");
                    // The first and last invoice dates are Contact Date fields.
                    CreateFieldDate("STFirstInvoiceDate");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("QB_Price Level") == null)
                {
                    Log("Creating : QB_Price Level");
                    CreateCharField("QB_Price Level");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("QB_PrimaryContact") == null)
                {
                    Log("Creating : QB_PrimaryContact");
                    // Created as a Contact Boolean through CreateYesNoField.
                    CreateYesNoField("QB_PrimaryContact");
                }
            }
            catch
            {

            }
            try
            {
                // A Company field created from the contact builder and checked with CompFed, so it
                // is added whenever Contact Fields is ticked, even when Company Fields is not.
                if (CompFed("QB_InternalID") == null)
                {
                    Log("Creating : QB_InternalID");
                    CreateCompCharField("QB_InternalID");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("QB_InternalID") == null)
                {
                    Log("Creating : QB_InternalID");
                    // CreatePriCharField sets IsPrimary on the descriptor, unlike every other
                    // contact text field here.
                    CreatePriCharField("QB_InternalID");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("QB_0-30") == null)
                {
                    Log("Creating : QB_0-30");
                    // The aging buckets 0-30, 31-60, 61-90, 91 and 121 are decimal fields with
                    // precision 13 and scale 2.
                    CreateField("QB_0-30");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("QB_31-60") == null)
                {
                    Log("Creating : QB_31-60");
                    CreateField("QB_31-60");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("QB_61-90") == null)
                {
                    Log("Creating : QB_61-90");
                    CreateField("QB_61-90");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("QB_91") == null)
                {
                    Log("Creating : QB_91");
                    CreateField("QB_91");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("QB_121") == null)
                {
                    Log("Creating : QB_121");
                    CreateField("QB_121");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("QB_Account Number") == null)
                {
                    Log("Creating : QB_Account Number");
                    CreateCharField("QB_Account Number");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("QB_TaxCode") == null)
                {
                    Log("Creating : QB_TaxCode");
                    // QB_TaxCode here uses the default length. If this runs first, Build_32's
                    // 50-character QB_TaxCode is skipped because ConFed then finds the field.
                    CreateCharField("QB_TaxCode");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("QB_Rep") == null)
                {
                    Log("Creating : QB_Rep");
                    CreateCharField("QB_Rep");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("QB_Past Due Total") == null)
                {
                    Log("Creating : QB_Past Due Total");
                    // Past due total, total balance and credit limit are decimals, like the aging
                    // buckets.
                    CreateField("QB_Past Due Total");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("QB_Total Balance") == null)
                {
                    Log("Creating : QB_Total Balance");
                    CreateField("QB_Total Balance");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("QB_Terms") == null)
                {
                    Log("Creating : QB_Terms");
                    CreateCharField("QB_Terms");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("QB_Credit Limit") == null)
                {
                    Log("Creating : QB_Credit Limit");
                    CreateField("QB_Credit Limit");
                }
            }
            catch
            {

            }
            try
            {
                // STTotal stands alone; each series below ends with its own -Total field.
                if (ConFed("STTotal") == null)
                {
                    Log("Creating : STTotal");
                    CreateField("STTotal");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STLastInvoiceDate") == null)
                {
                    Log("Creating : STLastInvoiceDate");
                    CreateFieldDate("STLastInvoiceDate");
                }
            }
            catch
            {

            }
            try
            {
                // The STprev2 series has months 01 to 12, then YTD and Total: 14 fields.
                if (ConFed("STprev2-01") == null)
                {
                    Log("Creating : STprev2-01");
                    CreateField("STprev2-01");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev2-02") == null)
                {
                    Log("Creating : STprev2-02");
                    CreateField("STprev2-02");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev2-03") == null)
                {
                    Log("Creating : STprev2-03");
                    CreateField("STprev2-03");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev2-04") == null)
                {
                    Log("Creating : STprev2-04");
                    CreateField("STprev2-04");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev2-05") == null)
                {
                    Log("Creating : STprev2-05");
                    CreateField("STprev2-05");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev2-06") == null)
                {
                    Log("Creating : STprev2-06");
                    CreateField("STprev2-06");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev2-07") == null)
                {
                    Log("Creating : STprev2-07");
                    CreateField("STprev2-07");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev2-08") == null)
                {
                    Log("Creating : STprev2-08");
                    CreateField("STprev2-08");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev2-09") == null)
                {
                    Log("Creating : STprev2-09");
                    CreateField("STprev2-09");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev2-10") == null)
                {
                    Log("Creating : STprev2-10");
                    CreateField("STprev2-10");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev2-11") == null)
                {
                    Log("Creating : STprev2-11");
                    CreateField("STprev2-11");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev2-12") == null)
                {
                    Log("Creating : STprev2-12");
                    CreateField("STprev2-12");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev2-YTD") == null)
                {
                    Log("Creating : STprev2-YTD");
                    CreateField("STprev2-YTD");
                }
            }
            catch
            {

            }
            try
            {
                // Last field of the STprev2 series; its log line reads STTotal.
                if (ConFed("STprev2-Total") == null)
                {
                    Log("Creating : STTotal");
                    CreateField("STprev2-Total");
                }
            }
            catch
            {

            }
            try
            {
                // The STprev series has the same 14-field shape as STprev2.
                if (ConFed("STprev-01") == null)
                {
                    Log("Creating : STprev-01");
                    CreateField("STprev-01");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev-02") == null)
                {
                    Log("Creating : STprev-02");
                    CreateField("STprev-02");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev-03") == null)
                {
                    Log("Creating : STprev-03");
                    CreateField("STprev-03");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev-04") == null)
                {
                    Log("Creating : STprev-04");
                    CreateField("STprev-04");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev-05") == null)
                {
                    Log("Creating : STprev-05");
                    CreateField("STprev-05");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev-06") == null)
                {
                    Log("Creating : STprev-06");
                    CreateField("STprev-06");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev-07") == null)
                {
                    Log("Creating : STprev-07");
                    CreateField("STprev-07");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev-08") == null)
                {
                    Log("Creating : STprev-08");
                    CreateField("STprev-08");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev-09") == null)
                {
                    Log("Creating : STprev-09");
                    CreateField("STprev-09");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev-10") == null)
                {
                    Log("Creating : STprev-10");
                    CreateField("STprev-10");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev-11") == null)
                {
                    Log("Creating : STprev-11");
                    CreateField("STprev-11");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev-12") == null)
                {
                    Log("Creating : STprev-12");
                    CreateField("STprev-12");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev-YTD") == null)
                {
                    Log("Creating : STprev-YTD");
                    CreateField("STprev-YTD");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STprev-Total") == null)
                {
                    Log("Creating : STTotal");
                    CreateField("STprev-Total");
                }
            }
            catch
            {

            }
            try
            {
                // The last payment amount is a decimal and the last payment date a Date field.
                if (ConFed("QB_Last Payment Amount") == null)
                {
                    Log("Creating : QB_Last Payment Amount");
                    CreateField("QB_Last Payment Amount");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("QB_Last Payment Date") == null)
                {
                    Log("Creating : QB_Last Payment Date");
                    CreateFieldDate("QB_Last Payment Date");
                }
            }
            catch
            {

            }
            try
            {
                // The STcur series has months 01 to 12 and YTD but no Total: 13 fields.
                if (ConFed("STcur-01") == null)
                {
                    Log("Creating : STcur-01");
                    CreateField("STcur-01");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STcur-02") == null)
                {
                    Log("Creating : STcur-02");
                    CreateField("STcur-02");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STcur-03") == null)
                {
                    Log("Creating : STcur-03");
                    CreateField("STcur-03");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STcur-04") == null)
                {
                    Log("Creating : STcur-04");
                    CreateField("STcur-04");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STcur-05") == null)
                {
                    Log("Creating : STcur-05");
                    CreateField("STcur-05");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STcur-06") == null)
                {
                    Log("Creating : STcur-06");
                    CreateField("STcur-06");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STcur-07") == null)
                {
                    Log("Creating : STcur-07");
                    CreateField("STcur-07");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STcur-08") == null)
                {
                    Log("Creating : STcur-08");
                    CreateField("STcur-08");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STcur-09") == null)
                {
                    Log("Creating : STcur-09");
                    CreateField("STcur-09");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STcur-10") == null)
                {
                    Log("Creating : STcur-10");
                    CreateField("STcur-10");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STcur-11") == null)
                {
                    Log("Creating : STcur-11");
                    CreateField("STcur-11");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STcur-12") == null)
                {
                    Log("Creating : STcur-12");
                    CreateField("STcur-12");
                }
            }
            catch
            {

            }
            try
            {
                if (ConFed("STcur-YTD") == null)
                {
                    Log("Creating : STcur-YTD");
                    CreateField("STcur-YTD");
                }
            }
            catch
            {

            }
            // Logged whether or not every field was created.
            Log("Contact Fields Complete!");
        }

        /// <summary>
        /// Company counterpart of BuildContact, using the company helpers and putting the last
        /// payment fields first. It has no primary contact, tax code or internal ID fields; the
        /// company internal ID is added by BuildContact. Every text field here uses the
        /// one-argument company helper, so QB_Customer Name gets the default length on companies,
        /// not 255 as on contacts.
        /// </summary>
        public void BuildCompany()
        {
            Log("Creating Company fields...");
            try
            {
                if (CompFed("QB_Last Payment Amount") == null)
                {
                    Log("Creating : QB_Last Payment Amount");
                    // Decimal with precision 13 and scale 2 through CreateCompField.
                    CreateCompField("QB_Last Payment Amount");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("QB_Type") == null)
                {
                    Log("Creating : QB_Type");
                    // Company text fields use CreateCompCharField(string) with no length
                    // attribute.
                    CreateCompCharField("QB_Type");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("QB_Last Payment Date") == null)
                {
                    Log("Creating : QB_Last Payment Date");
                    CreateCompFieldDate("QB_Last Payment Date");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("QB_Customer Name") == null)
                {
                    Log("Creating : QB_Customer Name");
                    CreateCompCharField("QB_Customer Name");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("QB_Record Type") == null)
                {
                    Log("Creating : QB_Record Type");
                    CreateCompCharField("QB_Record Type");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("QB_Parent QBID") == null)
                {
                    Log("Creating : QB_Parent QBID");
                    CreateCompCharField("QB_Parent QBID");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STAvgSaleAmt") == null)
                {
                    Log("Creating : STAvgSaleAmt");
                    // Company amount fields match the contact ones in type and precision.
                    CreateCompField("STAvgSaleAmt");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STFirstInvoiceDate") == null)
                {
                    Log("Creating : STFirstInvoiceDate");
                    CreateCompFieldDate("STFirstInvoiceDate");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("QB_Price Level") == null)
                {
                    Log("Creating : QB_Price Level");
                    CreateCompCharField("QB_Price Level");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("QB_0-30") == null)
                {
                    Log("Creating : QB_0-30");
                    CreateCompField("QB_0-30");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("QB_31-60") == null)
                {
                    Log("Creating : QB_31-60");
                    CreateCompField("QB_31-60");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("QB_61-90") == null)
                {
                    Log("Creating : QB_61-90");
                    CreateCompField("QB_61-90");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("QB_91") == null)
                {
                    Log("Creating : QB_91");
                    CreateCompField("QB_91");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("QB_121") == null)
                {
                    Log("Creating : QB_121");
                    CreateCompField("QB_121");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("QB_Account Number") == null)
                {
                    Log("Creating : QB_Account Number");
                    CreateCompCharField("QB_Account Number");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("QB_Rep") == null)
                {
                    Log("Creating : QB_Rep");
                    CreateCompCharField("QB_Rep");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("QB_Past Due Total") == null)
                {
                    Log("Creating : QB_Past Due Total");
                    CreateCompField("QB_Past Due Total");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("QB_Total Balance") == null)
                {
                    Log("Creating : QB_Total Balance");
                    CreateCompField("QB_Total Balance");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("QB_Terms") == null)
                {
                    Log("Creating : QB_Terms");
                    CreateCompCharField("QB_Terms");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("QB_Credit Limit") == null)
                {
                    Log("Creating : QB_Credit Limit");
                    CreateCompField("QB_Credit Limit");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STTotal") == null)
                {
                    Log("Creating : STTotal");
                    CreateCompField("STTotal");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STLastInvoiceDate") == null)
                {
                    Log("Creating : STLastInvoiceDate");
                    CreateCompFieldDate("STLastInvoiceDate");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev2-01") == null)
                {
                    Log("Creating : STprev2-01");
                    // Second-previous-year series on companies: months 01 to 12, YTD and Total.
                    CreateCompField("STprev2-01");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev2-02") == null)
                {
                    Log("Creating : STprev2-02");
                    CreateCompField("STprev2-02");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev2-03") == null)
                {
                    Log("Creating : STprev2-03");
                    CreateCompField("STprev2-03");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev2-04") == null)
                {
                    Log("Creating : STprev2-04");
                    CreateCompField("STprev2-04");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev2-05") == null)
                {
                    Log("Creating : STprev2-05");
                    CreateCompField("STprev2-05");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev2-06") == null)
                {
                    Log("Creating : STprev2-06");
                    CreateCompField("STprev2-06");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev2-07") == null)
                {
                    Log("Creating : STprev2-07");
                    CreateCompField("STprev2-07");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev2-08") == null)
                {
                    Log("Creating : STprev2-08");
                    CreateCompField("STprev2-08");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev2-09") == null)
                {
                    Log("Creating : STprev2-09");
                    CreateCompField("STprev2-09");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev2-10") == null)
                {
                    Log("Creating : STprev2-10");
                    CreateCompField("STprev2-10");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev2-11") == null)
                {
                    Log("Creating : STprev2-11");
                    CreateCompField("STprev2-11");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev2-12") == null)
                {
                    Log("Creating : STprev2-12");
                    CreateCompField("STprev2-12");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev2-YTD") == null)
                {
                    Log("Creating : STprev2-YTD");
                    CreateCompField("STprev2-YTD");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev2-Total") == null)
                {
                    Log("Creating : STTotal");
                    CreateCompField("STprev2-Total");
                }
            }
            catch
            {

            }
            try
            {
                // Previous-year series on companies, with the same 14-field shape.
                if (CompFed("STprev-01") == null)
                {
                    Log("Creating : STprev-01");
                    CreateCompField("STprev-01");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev-02") == null)
                {
                    Log("Creating : STprev-02");
                    CreateCompField("STprev-02");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev-03") == null)
                {
                    Log("Creating : STprev-03");
                    CreateCompField("STprev-03");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev-04") == null)
                {
                    Log("Creating : STprev-04");
                    CreateCompField("STprev-04");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev-05") == null)
                {
                    Log("Creating : STprev-05");
                    CreateCompField("STprev-05");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev-06") == null)
                {
                    Log("Creating : STprev-06");
                    CreateCompField("STprev-06");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev-07") == null)
                {
                    Log("Creating : STprev-07");
                    CreateCompField("STprev-07");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev-08") == null)
                {
                    Log("Creating : STprev-08");
                    CreateCompField("STprev-08");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev-09") == null)
                {
                    Log("Creating : STprev-09");
                    CreateCompField("STprev-09");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev-10") == null)
                {
                    Log("Creating : STprev-10");
                    CreateCompField("STprev-10");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev-11") == null)
                {
                    Log("Creating : STprev-11");
                    CreateCompField("STprev-11");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev-12") == null)
                {
                    Log("Creating : STprev-12");
                    CreateCompField("STprev-12");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev-YTD") == null)
                {
                    Log("Creating : STprev-YTD");
                    CreateCompField("STprev-YTD");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STprev-Total") == null)
                {
                    Log("Creating : STTotal");
                    CreateCompField("STprev-Total");
                }
            }
            catch
            {

            }

            // Current-year series on companies, months 01 to 12 plus YTD with no Total, as on
            // contacts.
            try
            {
                if (CompFed("STcur-01") == null)
                {
                    Log("Creating : STcur-01");
                    CreateCompField("STcur-01");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STcur-02") == null)
                {
                    Log("Creating : STcur-02");
                    CreateCompField("STcur-02");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STcur-03") == null)
                {
                    Log("Creating : STcur-03");
                    CreateCompField("STcur-03");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STcur-04") == null)
                {
                    Log("Creating : STcur-04");
                    CreateCompField("STcur-04");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STcur-05") == null)
                {
                    Log("Creating : STcur-05");
                    CreateCompField("STcur-05");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STcur-06") == null)
                {
                    Log("Creating : STcur-06");
                    CreateCompField("STcur-06");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STcur-07") == null)
                {
                    Log("Creating : STcur-07");
                    CreateCompField("STcur-07");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STcur-08") == null)
                {
                    Log("Creating : STcur-08");
                    CreateCompField("STcur-08");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STcur-09") == null)
                {
                    Log("Creating : STcur-09");
                    CreateCompField("STcur-09");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STcur-10") == null)
                {
                    Log("Creating : STcur-10");
                    CreateCompField("STcur-10");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STcur-11") == null)
                {
                    Log("Creating : STcur-11");
                    CreateCompField("STcur-11");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STcur-12") == null)
                {
                    Log("Creating : STcur-12");
                    CreateCompField("STcur-12");
                }
            }
            catch
            {

            }
            try
            {
                if (CompFed("STcur-YTD") == null)
                {
                    Log("Creating : STcur-YTD");
                    CreateCompField("STcur-YTD");
                }
            }
            catch
            {

            }
            // Logged whether or not every field was created.
            Log("Company Fields Complete!");
        }

        /// <summary>
        /// Adds two opportunity product text fields and three opportunity text fields. Product
        /// fields are looked up by display name ("Description", "Sort Order") and created with a
        /// QB_ internal name under that display name. Opportunity fields are looked up and created
        /// under the same QB_ text. Each is in its own try with an empty catch, so a failed lookup
        /// or save is silent apart from the helpers' own log lines.
        /// </summary>
        public void BuildOp()
        {
            Log("Creating Opportunity Fields..");
            try
            {
                if (ProdServFed("Description") == null)
                {
                    // Display name "Description", internal name QB_Description. Because the lookup
                    // matched on the display name, an existing Description field on opportunity
                    // products means nothing is created.
                    CreateProdServCharField("QB_Description", "Description");
                }
            }
            catch
            {
            }
            try
            {
                // Uses the one-argument OppFed, which ignores case.
                if (OppFed("QB_QBID") == null)
                {
                    CreateOppCharField("QB_QBID");
                }
            }
            catch
            {
            }
            try
            {
                if (OppFed("QB_TransID") == null)
                {
                    CreateOppCharField("QB_TransID");
                }
            }
            catch
            {
            }
            try
            {
                if (OppFed("QB_Type") == null)
                {
                    CreateOppCharField("QB_Type");
                }
            }
            catch
            {
            }
            try
            {
                if (ProdServFed("Sort Order") == null)
                {
                    // Same pattern as Description: display name "Sort Order", internal name
                    // QB_Sort Order.
                    CreateProdServCharField("QB_Sort Order", "Sort Order");
                }
            }
            catch
            {
            }
            Log("Opportunity fields complete!");
        }

        /// <summary>
        /// Creates a Contact Decimal with precision 13 and scale 2, empty values allowed and
        /// IsTracked off. Errors are logged with "Error -- " and not rethrown, which is what lets
        /// the builders continue after a failed field. Every contact amount, aging bucket and
        /// monthly total goes through here.
        /// </summary>
        public void CreateField(string Name)
        {
            try
            {
                FieldDescriptor f = new FieldDescriptor(Name, RecordType.Contact, FieldDataType.Decimal)
                {
                    AllowEmpty = true,
                    IsTracked = false
                };
                f.IsTracked = false;
                // Thirteen digits with two after the point; for example, 1234.5 is stored to two
                // places.
                f.Attributes[FieldProperty.DecimalPrecisionAttribute] = new DecimalPrecisionAttribute(13, 2);
                ActFwk.Fields.Save(f);
            }
            catch (Exception ex)
            {
                Log("Error -- " + ex.Message);
            }
        }

        /// <summary>
        /// Contact Boolean field with empty values allowed and IsTracked off; used for
        /// QB_PrimaryContact.
        /// </summary>
        public void CreateYesNoField(string Name)
        {
            try
            {
                FieldDescriptor f = new FieldDescriptor(Name, RecordType.Contact, FieldDataType.Boolean)
                {
                    AllowEmpty = true,
                    IsTracked = false
                };
                f.IsTracked = false;
                ActFwk.Fields.Save(f);
            }
            catch (Exception ex)
            {
                Log("Error -- " + ex.Message);
            }
        }

        /// <summary>
        /// Contact Character field with no LengthAttribute, so its length is the framework default.
        /// The overload below takes an explicit length.
        /// </summary>
        public void CreateCharField(string Name)
        {
            try
            {
                FieldDescriptor f = new FieldDescriptor(Name, RecordType.Contact, FieldDataType.Character)
                {
                    AllowEmpty = true,
                    IsTracked = false
                };
                ActFwk.Fields.Save(f);
            }
            catch (Exception ex)
            {
                Log("Error -- " + ex.Message);
            }
        }

        /// <summary>
        /// Same as the one-argument version plus a LengthAttribute. For example,
        /// CreateCharField("QB_JobDesc", 253) makes a 253-character contact field.
        /// </summary>
        public void CreateCharField(string Name, int length)
        {
            try
            {
                FieldDescriptor f = new FieldDescriptor(Name, RecordType.Contact, FieldDataType.Character)
                {
                    AllowEmpty = true
                };
                f.Attributes[FieldProperty.FieldDescriptorAttribute] = new LengthAttribute(length);
                f.IsTracked = false;
                ActFwk.Fields.Save(f);
            }
            catch (Exception ex)
            {
                Log("Error -- " + ex.Message);
            }
        }

        /// <summary>
        /// Contact Memo field; together with CreateCompMemoField it is used for notes and default
        /// ship-to.
        /// </summary>
        public void CreateMemoField(string Name)
        {
            try
            {
                FieldDescriptor f = new FieldDescriptor(Name, RecordType.Contact, FieldDataType.Memo)
                {
                    AllowEmpty = true,
                    IsTracked = false
                };
                ActFwk.Fields.Save(f);
            }
            catch (Exception ex)
            {
                Log("Error -- " + ex.Message);
            }
        }

        /// <summary>
        /// Company Memo counterpart of CreateMemoField.
        /// </summary>
        public void CreateCompMemoField(string Name)
        {
            try
            {
                FieldDescriptor f = new FieldDescriptor(Name, RecordType.Company, FieldDataType.Memo)
                {
                    AllowEmpty = true,
                    IsTracked = false
                };
                ActFwk.Fields.Save(f);
            }
            catch (Exception ex)
            {
                Log("Error -- " + ex.Message);
            }
        }

        /// <summary>
        /// Contact Character field marked IsPrimary; called only for QB_InternalID.
        /// </summary>
        public void CreatePriCharField(string Name)
        {
            try
            {
                FieldDescriptor f = new FieldDescriptor(Name, RecordType.Contact, FieldDataType.Character)
                {
                    AllowEmpty = true,
                    IsTracked = false,
                    IsPrimary = true
                };
                ActFwk.Fields.Save(f);
            }
            catch (Exception ex)
            {
                Log("Error -- " + ex.Message);
            }
        }

        /// <summary>
        /// Company Decimal with precision 13 and scale 2, the company counterpart of
        /// CreateField(string). It is used for company amounts, aging buckets and every monthly
        /// total.
        /// </summary>
        public void CreateCompField(string Name)
        {
            try
            {
                FieldDescriptor f = new FieldDescriptor(Name, RecordType.Company, FieldDataType.Decimal)
                {
                    AllowEmpty = true,
                    IsTracked = false
                };
                f.Attributes[FieldProperty.DecimalPrecisionAttribute] = new DecimalPrecisionAttribute(13, 2);

                ActFwk.Fields.Save(f);
            }
            catch (Exception ex)
            {
                Log("Error -- " + ex.Message);
            }
        }

        /// <summary>
        /// Company Character field without a length attribute.
        /// </summary>
        public void CreateCompCharField(string Name)
        {
            try
            {
                FieldDescriptor f = new FieldDescriptor(Name, RecordType.Company, FieldDataType.Character)
                {
                    AllowEmpty = true,
                    IsTracked = false
                };
                ActFwk.Fields.Save(f);
            }
            catch (Exception ex)
            {
                Log("Error -- " + ex.Message);
            }
        }

        /// <summary>
        /// Company Character field with a length. Properties are set after construction instead of
        /// in an initializer, with the same result as the contact overload.
        /// </summary>
        public void CreateCompCharField(string Name, int len)
        {
            try
            {
                FieldDescriptor f = new FieldDescriptor(Name, RecordType.Company, FieldDataType.Character);
                f.Attributes[FieldProperty.FieldDescriptorAttribute] = new LengthAttribute(len);
                f.AllowEmpty = true;
                f.IsTracked = false;
                ActFwk.Fields.Save(f);
            }
            catch (Exception ex)
            {
                Log("Error -- " + ex.Message);
            }
        }

        /// <summary>
        /// Contact Date field, used for invoice, payment and job dates.
        /// </summary>
        public void CreateFieldDate(string Name)
        {
            try
            {
                FieldDescriptor f = new FieldDescriptor(Name, RecordType.Contact, FieldDataType.Date)
                {
                    AllowEmpty = true,
                    IsTracked = false
                };
                ActFwk.Fields.Save(f);
            }
            catch (Exception ex)
            {
                Log("Error -- " + ex.Message);
            }
        }

        /// <summary>
        /// Company Date counterpart of CreateFieldDate.
        /// </summary>
        public void CreateCompFieldDate(string Name)
        {
            try
            {
                FieldDescriptor f = new FieldDescriptor(Name, RecordType.Company, FieldDataType.Date)
                {
                    AllowEmpty = true,
                    IsTracked = false
                };
                ActFwk.Fields.Save(f);
            }
            catch (Exception ex)
            {
                Log("Error -- " + ex.Message);
            }
        }

        /// <summary>
        /// Opportunity Character field whose single name serves as both names. Unlike the contact
        /// and company helpers, it does not set IsTracked, so the descriptor's default applies.
        /// </summary>
        public void CreateOppCharField(string Name)
        {
            try
            {
                FieldDescriptor f = new FieldDescriptor(Name, RecordType.Opportunity, FieldDataType.Character)
                {
                    AllowEmpty = true
                };
                ActFwk.Fields.Save(f);
            }
            catch (Exception ex)
            {
                Log("Error -- " + ex.Message);
            }
        }

        /// <summary>
        /// The arguments swap here: DisplayName goes first into the descriptor and Name second. For
        /// example, CreateProdServCharField("QB_Sort Order", "Sort Order") shows as Sort Order. The
        /// record type is OpportunityProduct, and IsTracked is left at its default.
        /// </summary>
        public void CreateProdServCharField(string Name, string DisplayName)
        {
            try
            {
                FieldDescriptor f = new FieldDescriptor(DisplayName, Name, RecordType.OpportunityProduct, FieldDataType.Character)
                {
                    AllowEmpty = true
                };
                ActFwk.Fields.Save(f);
            }
            catch (Exception ex)
            {
                Log("Error -- " + ex.Message);
            }
        }

        /// <summary>
        /// Overload that matches the display name exactly, case included, against ActFwk's
        /// opportunity fields, and returns the internal Name or null.
        /// </summary>
        public string OppFed(string OppAlias, Act.Framework.ActFramework fwk)
        {
            foreach (MutableEntityFieldDescriptor field in ActFwk.Opportunities.GetMutableEntityFieldDescriptors())
            {
                if (field.DisplayName == OppAlias)
                {
                    return field.Name;
                }
            }
            return null;
        }

        /// <summary>
        /// Lists the opportunity product field descriptors and returns the internal Name of the
        /// first one whose display name matches ignoring case, or null when none does.
        /// </summary>
        public string ProdServFed(string OppAlias)
        {
            // The as cast yields null if the returned array is not a
            // CustomEntityFieldDescriptor[], and foreach over null throws. BuildOp's try blocks
            // catch that, and the field is not created.
            foreach (CustomEntityFieldDescriptor field in (ActFwk.Products.OpportunityProductManager.GetFieldDescriptors() as CustomEntityFieldDescriptor[]))
            {
                if (field.DisplayName.ToLower() == OppAlias.ToLower())
                {
                    return field.Name;
                }
            }
            return null;
        }

        #endregion Custom Methods

        #region Logging
        /// <summary>
        /// Appends "[hh:mm:ss]: text" and a newline. hh is the 12-hour clock, so 2:05:09 PM prints
        /// as "[02:05:09]".
        /// </summary>
        private void Log(string text)
        {
            tbLog.AppendText("[" + DateTime.Now.ToString("hh:mm:ss") + "]: " + text + Environment.NewLine);
            // Processes pending window messages so the log repaints during the long synchronous
            // import. It also lets clicks and close requests through, which the disabled buttons
            // and FieldBuilderForm_FormClosing hold off.
            Application.DoEvents();
        }

        #endregion Logging

        /// <summary>
        /// Blocks every close attempt while an import runs, detected by btnClose being disabled.
        /// That includes a title-bar close delivered mid-run through DoEvents in Log. Otherwise the
        /// form closes and the session is logged off if the constructor asked for it.
        /// </summary>
        private void FieldBuilderForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!btnClose.Enabled)
            {
                e.Cancel = true;
                return;
            }
            // Runs only when the close goes ahead, so a cancelled close never logs the session
            // off.
            LogOffFromAct();
        }

        #endregion Build Schema


    }
}
