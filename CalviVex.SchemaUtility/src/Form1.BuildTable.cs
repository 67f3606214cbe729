/*
 * Creates or extends two contact-linked custom tables through the Act framework and adds their
 * fields, all while the database is locked for a schema change. BuildTable first searches the
 * existing contact custom-entity descriptors for the two table names and creates whichever is
 * missing. It then drops two stale fields from the items table and adds columns to each table
 * through the local AddField helper. Field names, display names and status messages all come from
 * GetString lookups by integer id, and the status label is updated as each field is attempted. The
 * lock is released and retaken partway through the data table's fields, and released again at the
 * end.
 */
using Act.Framework;
using Act.Framework.CustomEntities;
using Act.Framework.Database;
using System;
using System.Windows.Forms;
using FieldDescriptor = Act.Framework.Database.FieldDescriptor;

namespace CalviVex.SchemaUtility {

    public partial class Form1 : Form {

        #region Tables & Fields Generation

        public void BuildTable()
        {
            // Both stay null until found or created, and each table's field work runs only inside
            // a null check on its descriptor.
            CustomEntityDescriptor tblD = null;
            CustomEntityDescriptor tblI = null;

            lbl_status.Text = GetString(8316);
            // The first unlock is the release-and-relock pair after the first batch of data-table
            // fields; the last is at the end of the method.
            actFramework.Database.LockDatabase(DatabaseLockReason.SchemaChange);

            try
            {
                // Any failure in the lookup is swallowed, leaving any descriptor not yet matched
                // null so the steps below try to create it.
                CustomEntityDescriptor[] elem =
                    (CustomEntityDescriptor[])actFramework.CustomEntities.GetCustomEntityDescriptors(RecordType.Contact);
                // If several descriptors share a name, the last match wins.
                for (int i = 0; i < elem.Length; i++)
                {
                    if (elem[i].Name == QBSALESDATA_TABLE_NAME)
                    {
                        tblD = elem[i];
                    }
                    else if (elem[i].Name == QBSALESITEMS_TABLE_NAME)
                    {
                        tblI = elem[i];
                    }
                }
            }
            catch { }

            // A creation failure is only written to the console; the descriptor stays null and
            // that table's field additions are skipped.
            if (tblD == null)
            {
                try
                {
                    // The table is parented to Contact, which matches the RecordType.Contact
                    // lookup above, so a later run finds it instead of creating it again.
                    tblD = (CustomEntityDescriptor)actFramework.CustomEntities.CreateCustomEntity(
                        QBSALESDATA_TABLE_NAME, QBSALESDATA_TABLE_NAME, ParentEntity.Contact, true, QBSALESDATA_TABLE_NAME);
                }
                catch (Exception e)
                {
                    WriteLine(e.ToString());
                }
            }

            if (tblI == null)
            {
                try
                {
                    tblI = (CustomEntityDescriptor)actFramework.CustomEntities.CreateCustomEntity(
                        QBSALESITEMS_TABLE_NAME, QBSALESITEMS_TABLE_NAME, ParentEntity.Contact, true, QBSALESITEMS_TABLE_NAME);
                }
                catch (Exception e)
                {
                    WriteLine(e.ToString());
                }
            }

            if (tblI != null)
            {
                // Obsolete item fields ..................................
                try
                {
                    // A field is deleted only when both its upper-cased name and its data type
                    // match, so a same-named field of another type is kept. Any exception ends the
                    // scan quietly, and the remaining fields are not examined.
                    foreach (FieldDescriptor field in actFramework.Fields.GetFields(tblI))
                    {
                        if ((field.Name.ToUpper() == GetString(8368) && field.DataType == FieldDataType.Currency)
                            || (field.Name.ToUpper() == GetString(8382) && field.DataType == FieldDataType.Date))
                        {
                            actFramework.Fields.Delete(field);
                            actFramework.Fields.Refresh(false);
                        }
                    }
                }
                catch (Exception) { }

                // Arguments are the status, name and display-name string ids, then the table, the
                // type and an optional character length.
                AddField(8402, 8444, 8466, tblI, FieldDataType.Character, 25);
                AddField(8494, 8530, 8542, tblI, FieldDataType.Character, 50);
                AddField(8560, 8606, 8632, tblI, FieldDataType.Character, 36);
                AddField(8664, 8694, 8704, tblI, FieldDataType.Character, 10);
                AddField(8720, 8766, 8792, tblI, FieldDataType.Number);
                AddField(8824, 8858, 8872, tblI, FieldDataType.Date);
                AddField(8892, 8932, 8952, tblI, FieldDataType.Character, 10);
                AddField(8976, 9016, 9036, tblI, FieldDataType.DateTime);
                AddField(9062, 9096, 9110, tblI, FieldDataType.Character, 25);
                AddField(9130, 9168, 9186, tblI, FieldDataType.Currency);
                AddField(9210, 9246, 9262, tblI, FieldDataType.Currency);
            }

            if (tblD != null)
            {
                AddField(9284, 9314, 9324, tblD, FieldDataType.Character, 50);
                AddField(9340, 9392, 9424, tblD, FieldDataType.Character, 50);
                AddField(9460, 9516, 9552, tblD, FieldDataType.Character, 100);
                // Same id triple as an items-table field, so both tables get a field built from
                // the same resource strings.
                AddField(8892, 8932, 8952, tblD, FieldDataType.Character, 10);
                AddField(9592, 9642, 9672, tblD, FieldDataType.Character, 250);
                AddField(9698, 9734, 9750, tblD, FieldDataType.Character, 50);
                AddField(9772, 9806, 9820, tblD, FieldDataType.Character, 50);
                AddField(9840, 9878, 9896, tblD, FieldDataType.YesNo);
                AddField(9920, 9952, 9964, tblD, FieldDataType.YesNo);
                AddField(9982, 10024, 10046, tblD, FieldDataType.Currency);
                AddField(10072, 10130, 10168, tblD, FieldDataType.Currency);
                AddField(10210, 10250, 10270, tblD, FieldDataType.Memo);
                AddField(9210, 9246, 9262, tblD, FieldDataType.Currency);
                AddField(10294, 10334, 10354, tblD, FieldDataType.Currency);
                // Reuses the ids of the Character field added at 105 with a Number type, so it
                // targets the same field name; any exception from that add is swallowed inside
                // AddField.
                AddField(9772, 9806, 9820, tblD, FieldDataType.Number);
                AddField(10380, 10416, 10432, tblD, FieldDataType.Number);
                AddField(10454, 10494, 10514, tblD, FieldDataType.Number);
                AddField(10540, 10582, 10604, tblD, FieldDataType.Number);
                AddField(10632, 10674, 10696, tblD, FieldDataType.Number);
                AddField(10724, 10766, 10788, tblD, FieldDataType.Number);
                AddField(10816, 10858, 10880, tblD, FieldDataType.Number);
                AddField(10908, 10950, 10972, tblD, FieldDataType.Number);
                AddField(11000, 11046, 11072, tblD, FieldDataType.Number);
                AddField(11102, 11146, 11170, tblD, FieldDataType.Number);
                AddField(11198, 11236, 11254, tblD, FieldDataType.Number);
                AddField(11278, 11312, 11326, tblD, FieldDataType.Number);
                AddField(11346, 11378, 11390, tblD, FieldDataType.Number);
                AddField(11408, 11440, 11452, tblD, FieldDataType.Memo);

                // Releasing and retaking the lock, then re-reading the descriptors, gives the
                // second batch a descriptor fetched after the first batch was added.
                actFramework.Database.UnlockDatabase();
                actFramework.Database.LockDatabase(DatabaseLockReason.SchemaChange);

                try
                {
                    CustomEntityDescriptor[] elem =
                        (CustomEntityDescriptor[])actFramework.CustomEntities.GetCustomEntityDescriptors(RecordType.Contact);
                    for (int i = 0; i < elem.Length; i++)
                    {
                        // Matches against the resource string for id 8606, not the data-table
                        // constant; when nothing matches, tblD keeps the descriptor it already
                        // had.
                        if (elem[i].Name == GetString(8606))
                        {
                            tblD = elem[i];
                        }
                    }
                }
                catch { }

                AddField(11470, 11520, 11550, tblD, FieldDataType.Memo);
                AddField(8494, 11584, 11600, tblD, FieldDataType.Character, 50);
                AddField(11622, 11650, 11658, tblD, FieldDataType.Character, 50);
                // Repeats the exact triple from the first data-table batch, so this add targets a
                // name that batch already tried to create.
                AddField(9284, 9314, 9324, tblD, FieldDataType.Character, 50);
                AddField(11672, 11712, 11732, tblD, FieldDataType.Character, 50);
                AddField(11756, 11790, 11804, tblD, FieldDataType.Character, 50);
                AddField(11824, 11856, 3754, tblD, FieldDataType.Character, 50);
                AddField(11868, 11912, 11936, tblD, FieldDataType.Character, 50);
                AddField(11964, 12000, 12012, tblD, FieldDataType.Number);
                AddField(12034, 12070, 12082, tblD, FieldDataType.Number);
                AddField(12104, 12136, 12148, tblD, FieldDataType.Number);
            }

            // The unlock here pairs with the relock after the first batch when tblD existed, or
            // with the initial lock otherwise.
            lbl_status.Text = GetString(12166);
            actFramework.Database.UnlockDatabase();

            // Local helper sharing the form's label and framework instance. Fields are always
            // created with AllowEmpty set. A length of 0 or less adds no Length attribute.
            // Currency fields also get precision 16 with 2 decimal places. Every exception is
            // swallowed, so one failed field never stops the rest.
            void AddField(int statusId, int nameId, int displayNameId, CustomEntityDescriptor table,
                FieldDataType dataType, int length = 0)
            {
                try
                {
                    // Set before construction, so the label shows which field was being attempted
                    // even when adding it fails.
                    lbl_status.Text = GetString(statusId);
                    FieldDescriptor fld = new FieldDescriptor(GetString(nameId), GetString(displayNameId), table, dataType);
                    fld.AllowEmpty = true;
                    if (length > 0)
                    {
                        fld.Attributes.Add(FieldProperty.Length, new LengthAttribute(length));
                    }
                    if (dataType == FieldDataType.Currency)
                    {
                        fld.Attributes.Add(FieldProperty.DecimalPrecision, new DecimalPrecisionAttribute(16, 2));
                    }
                    actFramework.Fields.Add(fld);
                }
                catch { }
            }
        }
        #endregion

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetString(int offset)
        {
            // Every label text and field name in this file passes through this lookup on the
            // shared resource reader.
            return ResourceStrings.Reader.GetString(offset);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteLine(string text)
        {
            // BuildTable reports table-creation errors here.
            System.Console.WriteLine(text);
        }
    }
}
