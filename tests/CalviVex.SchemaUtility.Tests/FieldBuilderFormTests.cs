/*
 * Drives FieldBuilderForm against a fresh stub database file from Ui.NewDatabase and judges it by
 * three outputs: the tbLog text, the message boxes that a Ui timer records and answers, and the
 * tab-separated lines the stub writes to the file. Group checkboxes are unticked through public
 * fields before Import Fields is pressed, and every run must end with the session logged off. The
 * tests cover a full import and its rerun, unticked groups, a close pressed mid-import, and a
 * picklist that already exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Act.Framework;
using Act.Framework.Database;
using CalviVex.Schema;
using DevExpress.XtraEditors;
using Xunit;

namespace CalviVex.SchemaUtility.Tests
{
    public class FieldBuilderFormTests
    {
        // Logs on, presses Import Fields, answers Yes and OK, closes the window; gives the log and the messages.
        // closeDuringImport presses the title bar's close once the database is locked.
        private static (string log, string[] messages) Import(string path, bool closeDuringImport = false, params string[] untick)
        {
            var fwk = new ActFramework();
            fwk.LogOn(path, "Admin", "");
            // The close predicate stays false unless closeDuringImport is set, the window is this
            // form and its log already holds Database locked., so the close arrives while the
            // import is under way; the queued answers go to the first two message boxes in order,
            // and any further box gets OK.
            using (var form = new FieldBuilderForm(fwk, true))
            using (var ui = new Ui(f => closeDuringImport && f == form && Ui.Get<MemoEdit>(form, "tbLog").Text.Contains("Database locked."), DialogResult.Yes, DialogResult.OK))
            {
                form.Show();
                foreach (string box in untick)
                    ((CheckBox)typeof(FieldBuilderForm).GetField(box).GetValue(form)).Checked = false;
                Ui.Get<SimpleButton>(form, "btnImport").PerformClick();
                // The log is read straight after the click, so the import, with its modal boxes
                // answered by the timer, must have run to its end by the time PerformClick
                // returns.
                string log = Ui.Get<MemoEdit>(form, "tbLog").Text;
                form.Close();
                // Closing the form, not this helper, is expected to log the session off.
                Assert.False(fwk.IsLoggedOn);
                return (log, ui.Messages.ToArray());
            }
        }

        [Fact]
        public void ImportFieldsWritesEveryGroupOnceAndClosingUnlocks()
        {
            string path = Ui.NewDatabase();
            var (log, messages) = Import(path);

            // The first box is the confirmation answered Yes; the second carries the result.
            Assert.Equal("Fields have been created successfully.", messages[1]);
            // Each step is matched as a whole log entry, between the "]: " that ends an entry's
            // prefix and a line break; the spacing around the colon differs between groups and
            // must stay as written.
            foreach (string step in new[] { "Database locked.", "Creating : QB_Type", "Creating : STcur-YTD", "Creating: TxnLineId", "Creating: Renewal Interval",
                "Table Creation Complete!", "Opportunity fields complete!", "Creating : STprev3-01", "Quoting fields completed!", "Creating : QB_ResaleNum",
                "Field creation complete!", "Database unlocked." })
                Assert.Contains("]: " + step + Environment.NewLine, log);
            // Field lines are tab-separated: owner (a record type or custom table), field name,
            // display name, data type, then optional length=, precision= and picklist= parts;
            // table lines end with the parent record type.
            string[] schema = File.ReadAllLines(path);
            foreach (string line in new[] {
                "table\tQBSALESRECUR\tQBSALESRECUR\tCompany", "table\tQBSALESDATA\tQBSALESDATA\tCompany", "table\tQBSALESITEMS\tQBSALESITEMS\tCompany",
                "field\tQBSALESITEMS\tQB_TxnLineId\tTxnLineId\tCharacter\tlength=25",
                "field\tQBSALESITEMS\tQB_AMOUNT\tAmount\tCurrency\tprecision=16,2",
                "field\tQBSALESRECUR\tQB_RENEWALINTERVAL\tRenewal Interval\tCharacter\tlength=50",
                "field\tQBSALESRECUR\tQB_Memo\tMemo\tMemo",
                "field\tQBSALESDATA\tQB_CUSTNAME\tCustomer Name\tCharacter\tlength=250",
                "field\tQBSALESDATA\tQB_REP\tRep\tCharacter\tlength=50",
                "field\tQBSALESDATA\tQB_SHIPDATE\tShip Date\tDate",
                "field\tContact\tQB_Customer Name\tQB_Customer Name\tCharacter\tlength=255",
                "field\tCompany\tQB_Last Payment Amount\tQB_Last Payment Amount\tDecimal\tprecision=13,2",
                "field\tOpportunity\tQB_QBID\tQB_QBID\tCharacter",
                "field\tOpportunityProduct\tQB_Description\tDescription\tCharacter",
                "field\tContact\tSTprev3-01\tSTprev3-01\tDecimal\tprecision=13,2",
                "field\tCompany\tSTprev3-01\tSTprev3-01\tDecimal\tprecision=13,2",
                "field\tOpportunity\tQuote Number\tQuote Number\tCharacter\tlength=50",
                "field\tOpportunityProduct\tDeposit Override\tDeposit Override\tBoolean",
                "field\tCompany\tQB_JobDesc\tQB_JobDesc\tCharacter\tlength=253" })
                Assert.Contains(line, schema);
            // Exactly one QB_REP line may name QBSALESRECUR, so a field written twice into one
            // table fails here.
            Assert.Single(schema, l => l.StartsWith("field\tQBSALESRECUR\tQB_REP\t"));

            // A second import on the same file must leave every line as it was; the stub's Save
            // refuses a name its owner already has, so equality shows that nothing new was added,
            // table and picklist lines included.
            Import(path);
            Assert.Equal(schema, File.ReadAllLines(path));
        }

        [Fact]
        public void AnUntickedGroupIsNotBuilt()
        {
            string path = Ui.NewDatabase();
            Import(path, false, "chk_CustomTables", "chk_5year", "chk_Op");
            string[] schema = File.ReadAllLines(path);

            Assert.Contains("field\tContact\tQB_Type\tQB_Type\tCharacter", schema);
            // QB_Type shows the rest of the import still ran, while no table line and no
            // STprev3-01 or QB_QBID field may appear.
            Assert.DoesNotContain(schema, l => l.StartsWith("table\t") || l.Contains("\tSTprev3-01\t") || l.Contains("\tQB_QBID\t"));
        }

        [Fact]
        public void ClosingTheWindowDuringTheImportWaitsForIt()
        {
            string path = Ui.NewDatabase();
            var (log, messages) = Import(path, closeDuringImport: true);

            // Despite the close pressed once the database locked, the success message, the unlock
            // entry and QB_JobDesc, which the full run also writes, must all be there, so the
            // close cannot cut the import short.
            Assert.Equal("Fields have been created successfully.", messages[1]);
            Assert.Contains("]: Database unlocked." + Environment.NewLine, log);
            Assert.Contains("field\tCompany\tQB_JobDesc\tQB_JobDesc\tCharacter\tlength=253", File.ReadAllLines(path));
        }

        [Fact]
        public void AFieldTakesAPickListThatAlreadyExists()
        {
            // Seeds a Standard picklist named Quote Status with the one item Open.
            string path = Ui.NewDatabase("picklist\tQuote Status\tStandard\tOpen\n");
            var fwk = new ActFramework();
            fwk.LogOn(path, "Admin", "");
            using (var form = new FieldBuilderForm(fwk, true))
                form.CreateField("Quote Outcome", FieldDataType.Character, RecordType.Opportunity, 50, true, "Quote Status", new List<string> { "Open" });

            string[] schema = File.ReadAllLines(path);
            // Only the seeded picklist line may exist, so CreateField must reuse the picklist by
            // name instead of saving a second one, and the field line names it in a picklist=
            // part.
            Assert.Single(schema, l => l.StartsWith("picklist\t"));
            Assert.Contains("field\tOpportunity\tQuote Outcome\tQuote Outcome\tCharacter\tlength=50\tpicklist=Quote Status", schema);
        }
    }
}
