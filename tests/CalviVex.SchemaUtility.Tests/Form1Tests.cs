/*
 * Tests the older Form1 both through its log-on boxes and build button and by calling
 * BuildSchemaFields and CreateField directly. Form1 keeps its Act! session in a static non-public
 * field, actFramework, which is read here after each build and overwritten by LoggedOn before a
 * form is made, so its state outlives any one form. Every check reads the stub database file or
 * the messages that a Ui timer answers with OK.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Act.Framework;
using Act.Framework.Database;
using Xunit;

namespace CalviVex.SchemaUtility.Tests
{
    public class Form1Tests
    {
        /// <summary>
        /// Static and shared by every Form1 and every test; the assembly attribute in Ui.cs runs
        /// tests one at a time, so two tests never use it at once.
        /// </summary>
        private static readonly FieldInfo Session = typeof(Form1).GetField("actFramework", BindingFlags.Static | BindingFlags.NonPublic);

        // Fills in the log-on boxes, unticks the given boxes and presses the lower-left button; gives the messages shown.
        // statusChanged runs at each change of the status line.
        private static string[] Build(string path, EventHandler statusChanged = null, params string[] untick)
        {
            using (var form = new Form1())
            using (var ui = new Ui(f => false))
            {
                form.Show();
                Ui.Get<TextBox>(form, "filePathTextBox").Text = path;
                Ui.Get<TextBox>(form, "userNameTextBox").Text = "Admin";
                foreach (string box in untick)
                    ((CheckBox)typeof(Form1).GetField(box).GetValue(form)).Checked = false;
                // Hooked before the click so it sees the build's status changes; a null handler
                // adds nothing.
                form.lbl_status.TextChanged += statusChanged;
                Ui.Get<Button>(form, "buildButton").PerformClick();
                // Whether the build succeeds or not, it must leave the shared session logged off.
                Assert.False(((ActFramework)Session.GetValue(null)).IsLoggedOn);
                // The status line reads Complete exactly when the last message does: a clean build
                // gives the one message Complete and that status, while a refused field ends on
                // its error and on another status.
                Assert.Equal(ui.Messages.Last() == "Complete", form.lbl_status.Text == "Complete");
                return ui.Messages.ToArray();
            }
        }

        // A Form1 whose session is logged on to path, as the build leaves it.
        private static Form1 LoggedOn(string path)
        {
            var fwk = new ActFramework();
            fwk.LogOn(path, "Admin", "");
            Session.SetValue(null, fwk);
            return new Form1();
        }

        [Fact]
        public void BuildWritesEveryGroupIntoTheDatabaseOnce()
        {
            string path = Ui.NewDatabase();
            Assert.Equal(new[] { "Complete" }, Build(path));

            // The third column is the field name and the fourth its display name: the stub's Save
            // looks fields up by Name, and the refused-field test below seeds OciCustom15 with
            // display name Custom 15 and is refused on OciCustom15.
            string[] schema = File.ReadAllLines(path);
            foreach (string line in new[] {
                "table\tQBSALESDATA\tQBSALESDATA\tContact", "table\tQBSALESITEMS\tQBSALESITEMS\tContact",
                "field\tQBSALESITEMS\tQB_TxnLineId\tTxnLineId\tCharacter\tlength=25",
                "field\tQBSALESDATA\tQB_SALESTAX\tSales Tax\tCurrency\tprecision=16,2",
                "field\tQBSALESDATA\tQB_Type\tType\tCharacter\tlength=50",
                "field\tQBSALESDATA\tQB_REP\tRep\tCharacter\tlength=50",
                "field\tContact\tOciCustom15\tOciCustom15\tCharacter\tlength=255",
                "field\tContact\tOciCellPhone1Country\tOciCellPhone1Country\tCharacter",
                "field\tCompany\tUcolHead8\tUcolHead8\tCurrency\tprecision=13,2",
                "field\tContact\tCustomField3\tCustomField3\tCurrency\tprecision=13,2",
                "field\tCompany\tQuoteCategory_10\tQuoteCategory_10\tCurrency\tprecision=13,2",
                "field\tOpportunity\tact_text_02_spc\tact_text_02_spc\tCharacter",
                "field\tOpportunityProduct\tproduct_model\tproduct_ean\tCharacter",
                "field\tContact\tst_ctext1_18_datetime\tst_ctext1_18_datetime\tDate",
                "field\tOpportunity\tMaster Opportunity\tMaster Opportunity\tCharacter\tlength=100",
                "field\tOpportunityProduct\tTax Code\tTax Code\tBoolean" })
                Assert.Contains(line, schema);
            // QB_CLASS must be written once into QBSALESDATA.
            Assert.Single(schema, l => l.StartsWith("field\tQBSALESDATA\tQB_CLASS\t"));

            // A rebuild still reports Complete and must change no line, so fields and tables that
            // exist are not added again.
            Assert.Equal(new[] { "Complete" }, Build(path));
            Assert.Equal(schema, File.ReadAllLines(path));
        }

        [Fact]
        public void AFieldThatActRefusesIsReportedAndTheRestIsStillBuilt()
        {
            // Seeds a Contact field that the build would also make: Find matches on name alone, so
            // the stub's Save throws for OciCustom15 although its display name differs.
            string path = Ui.NewDatabase("field\tContact\tOciCustom15\tCustom 15\tCharacter\n");

            // The exception's own text is the only message, and OciCustom16 still being written
            // shows the build goes on past a field that fails.
            Assert.Equal(new[] { "The field OciCustom15 already exists in Contact." }, Build(path));
            Assert.Contains("field\tContact\tOciCustom16\tOciCustom16\tCharacter", File.ReadAllLines(path));
        }

        [Fact]
        public void ALockThatAnotherSessionTakesBeforeTheSchemaFieldsIsReported()
        {
            string path = Ui.NewDatabase();
            var other = new ActFramework();
            other.LogOn(path, "Admin", "");
            // With every group named here unticked, the other session takes the lock at each
            // status change; as a holder may retake its own lock, only the first call takes
            // effect, and the one message must name that lock.
            string message = Assert.Single(Build(path, (s, e) => other.Database.LockDatabase(DatabaseLockReason.Scripting),
                "chk_ContactFields", "chk_CompanyFields", "chk_CustomTables", "chk_Op", "chk_5year", "chkQuotingFields"));

            Assert.Contains("is locked by another session", message);
            other.LogOff();
        }

        [Fact]
        public void SchemaFieldsReleaseTheLockWithoutTheActionTable()
        {
            string path = Ui.NewDatabase();
            // The test's only check is that a fresh LogOn at the end returns without throwing
            // after BuildSchemaFields has run on a database with no Action custom table.
            using (Form1 form = LoggedOn(path))
                form.BuildSchemaFields();

            new ActFramework().LogOn(path, "Admin", "");
        }

        [Fact]
        public void AFieldTakesAPickListThatAlreadyExists()
        {
            string path = Ui.NewDatabase("picklist\tQuote Status\tCombo\tOpen\n");
            using (Form1 form = LoggedOn(path))
                form.CreateField("Quote Outcome", FieldDataType.Char, RecordType.Opportunity, 50, true, "quote status", new List<string> { "Open" });

            Assert.Contains("field\tOpportunity\tQuote Outcome\tQuote Outcome\tCharacter\tlength=50\tpicklist=Quote Status", File.ReadAllLines(path));
        }

        [Fact]
        public void UntickedGroupsAreNotBuiltAndSchemaFieldsReachTheActionTable()
        {
            // The seeded Task_Ref_01 table has Action as parent, which lets the schema fields
            // write My Customer Field into it.
            string path = Ui.NewDatabase("table\tTask_Ref_01\tTask_Ref_01\tAction\n");
            // Company fields stay ticked while the contact, custom table and quoting groups are
            // unticked; the assertions below expect QuoteCategory_10 and none of the named lines.
            Build(path, null, "chk_ContactFields", "chk_CustomTables", "chkQuotingFields");
            string[] schema = File.ReadAllLines(path);

            Assert.Contains("field\tTask_Ref_01\tMy Customer Field\tMyCustomerField\tCaseReference", schema);
            Assert.Contains("field\tCompany\tQuoteCategory_10\tQuoteCategory_10\tCurrency\tprecision=13,2", schema);
            Assert.DoesNotContain(schema, l => l.Contains("\tOciCustom15\t") || l.Contains("\tCustomField3\t") || l.StartsWith("table\tQBSALES") || l.Contains("\tMaster Opportunity\t"));
        }

        [Fact]
        public void AMissingDatabaseShowsTheLogOnErrorAndBuildsNothing()
        {
            // A random name under the temp folder that is never created.
            string path = Path.Combine(Path.GetTempPath(), "missing-" + Path.GetRandomFileName());
            string message = Assert.Single(Build(path));

            // The log-on error must name the path, and the failed log-on must not create the file.
            Assert.Contains(path, message);
            Assert.False(File.Exists(path));
        }
    }
}
