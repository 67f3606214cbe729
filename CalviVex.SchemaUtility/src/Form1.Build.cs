/*
 * Adds custom fields, pick lists and tables to an Act database schema, according to which
 * checkboxes on the form are ticked. buildButton_Click runs the whole job: it logs on with the
 * path, user name and password from the text boxes, calls the selected build steps in a fixed
 * order, unlocks the database, and logs off in its finally block. The field helpers each create a
 * FieldDescriptor and save it through the shared static actFramework. Instead of throwing, they
 * store any exception in buildError, so later steps still run. The click handler rethrows the last
 * recorded failure only after the unlock attempt.
 */
using Act.Framework;
using Act.Framework.CustomEntities;
using Act.Framework.Database;
using Act.Framework.MutableEntities;
using Act.Framework.PickLists;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CalviVex.SchemaUtility
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Static, so it is shared by every Form1 instance. It is replaced with a new ActFramework
		/// on each build click, and all helpers without an ActFramework parameter use it.
		/// </summary>
		private static ActFramework actFramework;
		/// <summary>
		/// Set by the catch blocks of the helpers and of BuildSchemaFields in place of throwing.
		/// Each new build resets it, and it is rethrown only after the unlock step.
		/// </summary>
		private Exception buildError;

        /// <summary>
        /// Both table names are read from FieldBuilderForm, so the two forms share one value for
        /// each name.
        /// </summary>
        public static readonly string QBSALESDATA_TABLE_NAME = CalviVex.Schema.FieldBuilderForm.QBSALESDATA_TABLE_NAME;
        public static readonly string QBSALESITEMS_TABLE_NAME = CalviVex.Schema.FieldBuilderForm.QBSALESITEMS_TABLE_NAME;
        /// <summary>
        /// These four names are passed to CreateField by CreateRequiredFields for opportunity
        /// fields.
        /// </summary>
        public static readonly string MasterOppTotalFieldName = "Master Opportunity Total";
        public static readonly string MasterOppFieldName = "Master Opportunity";
        public static readonly string MasterOppDateFieldName = "Master Opportunity Date";
        public static readonly string QuotedOppFieldName = "Quoted Opportunity Date";

		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.GroupBox groupBox1;
		public System.Windows.Forms.CheckBox chk_5year;
		public System.Windows.Forms.CheckBox chk_Op;
		public System.Windows.Forms.Label label1;
		public System.Windows.Forms.CheckBox chk_CustomTables;
		public System.Windows.Forms.CheckBox chk_CompanyFields;
		public System.Windows.Forms.CheckBox chk_ContactFields;
		public System.Windows.Forms.Label lbl_status;
		private System.Windows.Forms.TextBox filePathTextBox;
		private System.Windows.Forms.Label filePathLabel;
		private System.Windows.Forms.TextBox userNameTextBox;
		private System.Windows.Forms.Label userNameLabel;
		private System.Windows.Forms.TextBox passwordTextBox;
		private System.Windows.Forms.Label passwordLabel;
		private System.Windows.Forms.Button buildButton;
		private System.Windows.Forms.Button connectButton;
		private System.Windows.Forms.Button browseButton;
		public System.Windows.Forms.CheckBox chkQuotingFields;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// Lets the user pick an .mdf file and puts its full path in filePathTextBox for the later
		/// LogOn call.
		/// </summary>
		private void BrowseFileClick(object sender, System.EventArgs e)
		{
			using (OpenFileDialog openDialog = new OpenFileDialog())
			{
				openDialog.Filter = "Act Database (*.mdf)|*.mdf";
				openDialog.Title = "Select Database";
				openDialog.FilterIndex = 2;
				// The dialog will not accept a file name that does not exist on disk.
				openDialog.CheckFileExists = true;

				// On cancel the text box keeps whatever path it held before.
				if (openDialog.ShowDialog() == DialogResult.OK)
					filePathTextBox.Text = openDialog.FileName;
			}
		}
		
		public void buildButton_Click(object sender, System.EventArgs e)
		{
			// A fresh framework each click means a logoff from an earlier run does not carry over.
			actFramework = new ActFramework();	
			// Cleared so a failure from a previous click is not reported again.
			buildError = null;
            try
            {

                // If logon throws, none of the build steps run; the outer catch shows the message,
                // and the finally block skips LogOff because IsLoggedOn is false.
                actFramework.LogOn(filePathTextBox.Text, userNameTextBox.Text, passwordTextBox.Text);

                if (this.chk_ContactFields.Checked == true)
                { BuildContact(); }
                if (this.chk_CompanyFields.Checked == true)
                { BuildCompany(); }
                if (this.chk_CustomTables.Checked == true)
                {
                    //create tables
                    BuildTable();
                }
                if (chk_Op.Checked == true)
                { BuildOp(); }
                // The five-year builds run only together with their matching contact or company
                // checkbox. With 5-year and Company ticked but Contact unticked, only
                // Build5Company is called.
                if (this.chk_5year.Checked == true)
                {
                    if (this.chk_ContactFields.Checked == true) { Build5Contact(); }
                    if (this.chk_CompanyFields.Checked == true) { Build5Company(); }
                }

                // Catching here keeps a schema-field failure from skipping the quoting fields and
                // the unlock that follow.
                try
                {
                    BuildSchemaFields();
                }
                catch (Exception ex)
                {
                    buildError = ex;
                }
                if (this.chkQuotingFields.Checked == true)
                {
                    CreateRequiredFields();
                }

                // The unlock is tried even when no lock was taken in this run, and any error from
                // it is ignored so it cannot hide buildError.
                try
                {
                    actFramework.Database.UnlockDatabase();
                }
                catch
                {

                }

                // Throwing here lands in the outer catch, so the user sees the recorded error
                // message and neither "Complete" nor DialogResult.OK is set.
                if (buildError != null)
                    throw buildError;
                this.lbl_status.Text = "Complete";
                MessageBox.Show("Complete");
                this.DialogResult = DialogResult.OK;
            }
            catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // LogOff is called only when LogOn succeeded, so a failed logon is not followed by
                // a second error.
                if (actFramework.IsLoggedOn)
                    actFramework.LogOff();
            }
		}
		
		/// <summary>
		/// For opportunity and product/service fields, returns without doing anything if a field of
		/// that name already exists. Other record types get no existence check. Errors are stored
		/// in buildError rather than thrown.
		/// </summary>
		public void CreateField(string fieldName, FieldDataType fieldType, RecordType recType, int fieldLength, bool usePickList, string pickListName, List<string> pickListValues)
		{
			 try
			 {
				 //check if field exists, are we doing it for opp?
				 
				 if (recType == RecordType.Opportunity)
				 {
				 	MutableEntityFieldDescriptor[] fd = actFramework.Opportunities.GetMutableEntityFieldDescriptors();

					// The comparison lowercases both sides, so an existing "quote outcome" field
					// stops a new "Quote Outcome" from being created.
					var field = fd.FirstOrDefault(f => f.FieldName.ToLower() == fieldName.ToLower());
					if (field != null)
					{
					       return;
					}
				 }
				 else if (recType == RecordType.ProductServices)
				 {
				 	FieldDescriptorCollection ServFields = actFramework.Fields.GetFields(RecordType.ProductServices);
				 	if (ServFields.Find(fieldName) != null)
				 	{
				 		return;
				 	}
				 }
					
				 //if it does skip it
				 FieldDescriptor newFieldD = new FieldDescriptor(fieldName, fieldName, recType, fieldType);
				 
				 // Zero or a negative length leaves the length attribute unset; callers pass 0 for
				 // the date, currency and boolean fields.
				 if (fieldLength > 0)
				 {
				 	newFieldD.Attributes[FieldProperty.Length] = new LengthAttribute(fieldLength);
				 }

				if (usePickList)
				{
					var pickLists = actFramework.PickLists.GetPickLists();
					var exists = false;
					// Every existing pick list is scanned, ignoring case. If several names match,
					// the last match becomes the field's pick list.
					foreach (PickList fieldPickList in pickLists)
					{
						if (string.Equals(fieldPickList.Name, pickListName, StringComparison.OrdinalIgnoreCase))
						{
							exists = true;
							newFieldD.Attributes[FieldProperty.PickList] = new PickListAttribute(fieldPickList, true, false, false, true);
						}
					}

					// This branch walks pickListValues, so the value list must not be null
					// whenever no pick list of that name exists.
					if (exists == false)
					{
						var pickList = actFramework.PickLists.CreatePickList(PickListType.Combo, pickListName);
						foreach (var item in pickListValues)
						{
							// Each item gets an empty second argument.
							pickList.Items.Add(new PickListItem(item, ""));
						}

						newFieldD.Attributes[FieldProperty.PickList] = new PickListAttribute(pickList, true, false, false, true);

						actFramework.PickLists.UpdatePickList(pickList);
					}
				}
				
				// Reached only when no matching existing field was found above.
				actFramework.Fields.Save(newFieldD);
			}
			catch (Exception ex)
			{
				buildError = ex;
			}
		}
		
		/// <summary>
		/// Locks the database for schema modification and clears the field cache, so the existence
		/// checks in CreateField read the current schema. It then asks for seven opportunity fields
		/// and three product/service fields. Each CreateField call catches its own errors, so one
		/// failure does not stop the rest. The lock is released later by buildButton_Click.
		/// </summary>
		private void CreateRequiredFields()
		{
			try
			{
				actFramework.Database.LockDatabase(DatabaseLockReason.SchemaModification);
				actFramework.Fields.ClearCache();

				CreateField("Quote Outcome", FieldDataType.Char, RecordType.Opportunity, 50, false, "", null);
				CreateField("Quote Email Date", FieldDataType.Date, RecordType.Opportunity, 0, false, "", null);
				CreateField(MasterOppTotalFieldName, FieldDataType.Currency, RecordType.Opportunity, 0, false, "", null);
				CreateField(MasterOppFieldName, FieldDataType.Char, RecordType.Opportunity, 100, false, "", null);
				CreateField("Contact Phone3", FieldDataType.Char, RecordType.Opportunity, 25, false, "", null);
				CreateField(MasterOppDateFieldName, FieldDataType.DateTime, RecordType.Opportunity, 0, false, "", null);
				CreateField(QuotedOppFieldName, FieldDataType.DateTime, RecordType.Opportunity, 0, false, "", null);
				CreateField("Quote Item Line", FieldDataType.Boolean, RecordType.ProductServices, 0, false, "", null);
				CreateField("Opportunity Total Line", FieldDataType.Boolean, RecordType.ProductServices, 0, false, "", null);
				CreateField("Tax Code", FieldDataType.Boolean, RecordType.ProductServices, 0, false, "", null);
			}
			catch (Exception ex)
			{
				buildError = ex;
			}
		}
		
		
		/// <summary>
		/// Each of these three methods sets one property on the descriptor, and the attribute keeps
		/// the JIT from inlining the call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetAllowEmpty(FieldDescriptor field, bool allowEmpty)
		{
			field.AllowEmpty = allowEmpty;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetIsTracked(FieldDescriptor field, bool isTracked)
		{
			field.IsTracked = isTracked;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetIsPrimary(FieldDescriptor field, bool isPrimary)
		{
			field.IsPrimary = isPrimary;
		}

		/// <summary>
		/// Creates a contact currency field with a decimal precision attribute of 13 and 2. Unlike
		/// the other CreateField overload, it does not check whether the field already exists.
		/// </summary>
		public void CreateField(string Name)
		{
			try
			{
				FieldDescriptor fd = new FieldDescriptor(Name, RecordType.Contact, FieldDataType.Currency);
				SetAllowEmpty(fd, true);
				SetIsTracked(fd, false);
				fd.Attributes[FieldProperty.DecimalPrecision] = new DecimalPrecisionAttribute(13, 2);

				actFramework.Fields.Save(fd);
			}
			catch (Exception ex)
			{
				buildError = ex;
			}
		}
		
		// create yesno field
		public void CreateYesNoField(string Name)
			{
				try
				{
					FieldDescriptor fd = new FieldDescriptor(Name, RecordType.Contact, FieldDataType.Boolean);
					SetAllowEmpty(fd, true);
					SetIsTracked(fd, false);

					actFramework.Fields.Save(fd);
				}
				catch (Exception ex)
				{
					buildError = ex;
				}
			}
		
		/// <summary>
		/// Contact text field with no length attribute, so any length comes from the framework's
		/// default.
		/// </summary>
		public void CreateCharField(string Name)
		{
			try
			{
				FieldDescriptor fd = new FieldDescriptor(Name, RecordType.Contact, FieldDataType.Char);
				SetAllowEmpty(fd, true);
				SetIsTracked(fd, false);
				
				actFramework.Fields.Save(fd);
			}
			catch (Exception ex)
			{
				buildError = ex;
			}
		}
		
		/// <summary>
		/// Same as the one-argument version, but it sets the given length with no check on its
		/// range.
		/// </summary>
		public void CreateCharField(string Name, int length)
		{
			try
			{
				FieldDescriptor fd = new FieldDescriptor(Name, RecordType.Contact, FieldDataType.Char);
				SetAllowEmpty(fd, true);
					SetIsTracked(fd, false);
					fd.Attributes[FieldProperty.Length] = new LengthAttribute(length);
				
				actFramework.Fields.Save(fd);
			}
			catch (Exception ex)
			{
				buildError = ex;
			}
		}
		
		/// <summary>
		/// Contact memo field; like the other helpers it allows empty values and is not tracked.
		/// </summary>
		public void CreateMemoField(string Name)
		{
			try
			{
				FieldDescriptor fd = new FieldDescriptor(Name, RecordType.Contact, FieldDataType.Memo);
				SetAllowEmpty(fd, true);
				SetIsTracked(fd, false);

				actFramework.Fields.Save(fd);
			}
			catch (Exception ex)
			{
				buildError = ex;
			}
		}
		
		/// <summary>
		/// Company counterpart of CreateMemoField.
		/// </summary>
		public void CreateCompMemoField(string Name)
		{
			try
			{
				FieldDescriptor fd = new FieldDescriptor(Name, RecordType.Company, FieldDataType.Memo);
				SetAllowEmpty(fd, true);
				SetIsTracked(fd, false);

				actFramework.Fields.Save(fd);
			}
			catch (Exception ex)
			{
				buildError = ex;
			}
		}
		
		/// <summary>
		/// Contact text field with IsPrimary set to true. Otherwise it is built the same way as
		/// CreateCharField.
		/// </summary>
		public void CreatePriCharField(string Name)
		{
			try
			{
				FieldDescriptor fd = new FieldDescriptor(Name, RecordType.Contact, FieldDataType.Char);
				SetAllowEmpty(fd, true);
				SetIsTracked(fd, false);
				SetIsPrimary(fd, true);

				actFramework.Fields.Save(fd);
			}
			catch (Exception ex)
			{
				buildError = ex;
			}
		}

			
		/// <summary>
		/// Company counterpart of the contact currency CreateField, with the same precision
		/// attribute.
		/// </summary>
		public void CreateCompField(string Name)
		{
			try
			{
				FieldDescriptor fd = new FieldDescriptor(Name, RecordType.Company, FieldDataType.Currency);
				SetAllowEmpty(fd, true);
				SetIsTracked(fd, false);
				fd.Attributes[FieldProperty.DecimalPrecision] = new DecimalPrecisionAttribute(13, 2);

				actFramework.Fields.Save(fd);
			}
			catch (Exception ex)
			{
				buildError = ex;
			}
		}
		

		/// <summary>
		/// Company text field with no length attribute.
		/// </summary>
		public void CreateCompCharField(string Name)
		{
			try
			{
				FieldDescriptor fd = new FieldDescriptor(Name, RecordType.Company, FieldDataType.Char);
				SetAllowEmpty(fd, true);
				SetIsTracked(fd, false);

				actFramework.Fields.Save(fd);
			}
			catch (Exception ex)
			{
				buildError = ex;
			}
		}
		
		/// <summary>
		/// Company text field with the given length. The setters run in a different order than in
		/// CreateCharField, but the result has the same settings.
		/// </summary>
		public void CreateCompCharField(string Name, int len)
		{
			try
			{
				FieldDescriptor fd = new FieldDescriptor(Name, RecordType.Company, FieldDataType.Char);
					SetIsTracked(fd, false);
					fd.Attributes[FieldProperty.Length] = new LengthAttribute(len);
					SetAllowEmpty(fd, true);

				actFramework.Fields.Save(fd);
			}
			catch (Exception ex)
			{
				buildError = ex;
			}
		}
		
		
		
		/// <summary>
		/// Contact date-only field.
		/// </summary>
		public void CreateFieldDate(string Name)
		{
			try
			{
				FieldDescriptor fd = new FieldDescriptor(Name, RecordType.Contact, FieldDataType.Date);
				SetAllowEmpty(fd, true);
				SetIsTracked(fd, false);

				actFramework.Fields.Save(fd);
			}
			catch (Exception ex)
			{
				buildError = ex;
			}
		}
		
		
		/// <summary>
		/// Company date-only field.
		/// </summary>
		public void CreateCompFieldDate(string Name)
		{
			try
			{
				FieldDescriptor fd = new FieldDescriptor(Name, RecordType.Company, FieldDataType.Date);
				SetAllowEmpty(fd, true);
				SetIsTracked(fd, false);

				actFramework.Fields.Save(fd);
			}
			catch (Exception ex)
			{
				buildError = ex;
			}
		}
		
		/// <summary>
		/// Saves through the passed framework instead of the static one. Only AllowEmpty is set;
		/// IsTracked is left at its default.
		/// </summary>
		public void CreateOppCharField(string Name, ActFramework fwk)
		{
			try
			{
				FieldDescriptor fd = new FieldDescriptor(Name, RecordType.Opportunity, FieldDataType.Char);
				SetAllowEmpty(fd, true);

				fwk.Fields.Save(fd);
			}
			catch (Exception ex)
			{
				buildError = ex;
			}
		}

		/// <summary>
		/// DisplayName is passed as the first constructor argument and Name as the second. There is
		/// no existence check here, unlike in CreateField.
		/// </summary>
		public void CreateProdServCharField(string Name, string DisplayName, ActFramework fwk)
		{
			try
			{
				FieldDescriptor fd = new FieldDescriptor(DisplayName, Name, RecordType.ProductServices, FieldDataType.Char);
				SetAllowEmpty(fd, true);

				fwk.Fields.Save(fd);
			}
			catch (Exception ex)
			{
				buildError = ex;
			}
		}

		

		/// <summary>
		/// Scans opportunity fields in order and returns the FieldID of the first one whose
		/// FieldName exactly equals OppAlias. The match is case-sensitive, unlike the lookup in
		/// CreateField. Returns null when nothing matches.
		/// </summary>
		public string FindOpportunityFieldName(string OppAlias, ActFramework fwk)
		{
		    
            MutableEntityFieldDescriptor[] fields = fwk.Opportunities.GetMutableEntityFieldDescriptors();
            for (int i = 0; i < fields.Length; i++)
            {
                if (fields[i].FieldName.Equals(OppAlias))
                {
                    return (string)fields[i].FieldID;
                }
            }
            return null;
		}
		
		public string ProdServFed(string OppAlias, ActFramework fwk)
		{
		    
		    // Requires the opportunity product manager to return a CustomEntityFieldDescriptor
		    // array. Otherwise the as cast gives null and reading Length throws.
		    CustomEntityFieldDescriptor[] fields = fwk.Products.OpportunityProductManager.GetCustomEntityFieldDescriptors() as CustomEntityFieldDescriptor[];
            for (int i = 0; i < fields.Length; i++)
            {
                // An exact, case-sensitive match, as in FindOpportunityFieldName. The method
                // returns null if no field matches.
                if (fields[i].FieldName.Equals(OppAlias))
                {
                    return (string)fields[i].FieldID;
                }
            }
            return null;
		}
	}
}
